/*
 * Tests the menu screens. Each test builds GameObjects, adds a menu component, wires its UI fields
 * by hand, activates it and advances frames before it asserts. The tests read and set shared
 * static state: GamePlayManager.mode, AdConstants.currentState, MenuManager.state,
 * ControllerScript teams and PlayerPrefs. That state must be set before a component is activated.
 * Button handlers are called directly, and their effects are checked through the loaded level
 * name, Time.timeScale, destroyed objects, or clones found by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : Host {

	[Fact]
	public void AlertDialogShowsTextOkFiresOnceAndCloseDropsSubscribers() {
		int fired = 0;
		// The handler is added to a static event, so it outlives the dialog that first raises it.
		AlertDialogManager.OnClickEvent handler = () => fired++;
		AlertDialogManager.AlertDialogConfirmButtonClicked += handler;
		var dialog = Dialog("Quit?", false);
		Assert.Equal("Quit?", dialog.descriptionLabel.text);
		// Unity's overloaded == treats a destroyed object as null, so this holds whether the close
		// button was removed or never wired.
		Assert.True(dialog.closeButton == null);
		dialog.okButtonClicked();
		Assert.Equal(1, fired);
		Assert.Null(GameObject.Find("AlertDialog"));

		var closable = Dialog("Sure?", true);
		Assert.True(closable.closeButton != null);
		closable.closeButtonClicked();
		Assert.Null(GameObject.Find("AlertDialog"));
		// The count stays at 1, so closing a dialog takes the handler off the static event and
		// later dialogs no longer call it.
		Dialog("Again", true).okButtonClicked();
		Assert.Equal(1, fired);
	}

	[Fact]
	public void LoadingShowsOneOfTheTips() {
		var go = Make("Loading");
		var loading = go.AddComponent<LoadingMenuManager>();
		loading.hints = Child<UILabel>(go);
		go.SetActive(true);
		// Which tip is shown is not pinned, so only the shared prefix is checked.
		Frames(1);
		Assert.StartsWith("Match tips: ", loading.hints.text);
	}

	[Fact]
	public void MenuManagerShowsTheMenuForItsStateAndSetsTheAdState() {
		UiPanel();
		// The test starts from OnPlaying so the next assertion proves the menu manager itself
		// switches the ad state to OnMainMenu.
		AdConstants.currentState = AdConstants.States.OnPlaying;
		Make("Menus").AddComponent<MenuManager>().gameObject.SetActive(true);
		Frames(1);
		Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
		Assert.Equal(AdConstants.States.OnMainMenu, AdConstants.currentState);

		// A second manager built with the static state set to VERSUS_MENU instantiates the
		// tournament levels menu instead of the main menu.
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Make("Menus").AddComponent<MenuManager>().gameObject.SetActive(true);
		Frames(1);
		Assert.NotNull(GameObject.Find("TorunamentLevelsMenu(Clone)"));
	}

	[Theory]
	[InlineData(GamePlayManager.Mode.QUICK_MATCH, true)]
	[InlineData(GamePlayManager.Mode.TOURNAMENT, false)]
	public void ModeSelectionShowsThePanelOfTheMode(GamePlayManager.Mode mode, bool quick) {
		// The mode is static and is read when the component starts, so it is set before
		// activation; exactly one of the two panels stays active.
		GamePlayManager.mode = mode;
		var go = Make("ModeSelection");
		var selection = go.AddComponent<ModeSelection>();
		selection.quickMode = Make("Quick");
		selection.tournamentMode = Make("Tournament");
		go.SetActive(true);
		Frames(1);
		Assert.Equal(quick, selection.quickMode.activeSelf);
		Assert.Equal(!quick, selection.tournamentMode.activeSelf);
	}

	/// <summary>
	/// Builds a pause menu whose body is a child sprite; activating it and running one frame
	/// freezes time, as the test below checks.
	/// </summary>
	PauseMenuListener Pause() {
		var root = Make("PauseMenu");
		var pause = root.AddComponent<PauseMenuListener>();
		pause.pauseBody = Child<UISprite>(root).gameObject;
		root.SetActive(true);
		Frames(1);
		return pause;
	}

	[Fact]
	public void PauseMenuFreezesResumesAndEndsTheMatch() {
		UiPanel();
		var pause = Pause();
		Assert.Equal(0f, Time.timeScale);
		pause.MoreGamesButtonCLicked();
		Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
		// Resume restores time scale 1 and destroys the pause menu, which the overloaded null
		// check detects.
		pause.ResumeButtonClicked();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pause == null);

		// Outside a tournament, ending the match goes straight to MainMenuScene, and restart
		// reloads GamePlayScene.
		Pause().EndMatchButtonClicked();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Pause().RestartButtonClicked();
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMenuInATournamentAsksBeforeQuitting() {
		GamePlayManager.mode = GamePlayManager.Mode.TOURNAMENT;
		GameModeManager.tornamentPlayingTeams.Add("ARG");
		Application.LoadLevel("GamePlayScene");
		// In a tournament, ending the match keeps the scene and opens a confirmation dialog; only
		// confirming loads the main menu and empties the team list.
		Pause().EndMatchButtonClicked();
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("AlertDialog(Clone)"));
		Dialog("Are you sure?", true).okButtonClicked();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Empty(GameModeManager.tornamentPlayingTeams);
	}

	/// <summary>
	/// The pointer sprite is named Pointer; its x position shows the chosen difficulty.
	/// </summary>
	PlayModeSetting Settings() {
		var root = Make("PlayModeSettings");
		var setting = root.AddComponent<PlayModeSetting>();
		setting.roundLabel = Child<UILabel>(root);
		setting.pointer = Child<UISprite>(root, "Pointer").gameObject;
		root.SetActive(true);
		Frames(1);
		return setting;
	}

	[Fact]
	public void MatchSettingsSetDifficultyRoundsAndPlay() {
		UiPanel();
		// With NORMAL stored beforehand, the pointer starts at x 0.
		PlayerPrefs.SetString("Difficulty", "NORMAL");
		var setting = Settings();
		Assert.Equal(0f, setting.pointer.transform.localPosition.x);
		setting.ProfessionalMode();
		Assert.Equal(197.96f, setting.pointer.transform.localPosition.x);
		Assert.Equal("PROFFESIONAL", PlayerPrefs.GetString("Difficulty"));
		setting.RoundIncButtonClicked();
		setting.RoundIncButtonClicked();
		Frames(1);
		Assert.Equal("5", setting.roundLabel.text);
		// Three decrements from 5 end at 1, so the count never drops below 1; with a step of two
		// the trace is 5, 3, 1, 1.
		for (int i = 0; i < 3; i++) setting.RoundDecButtonClicked();
		Frames(1);
		Assert.Equal("1", setting.roundLabel.text);
		// Play resets the win counter, sets the ad state to playing and loads the gameplay scene.
		GamePlayManager.player1Wins = 2;
		setting.PlayButtonClicked();
		Assert.Equal(0, GamePlayManager.player1Wins);
		Assert.Equal(AdConstants.States.OnPlaying, AdConstants.currentState);
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Settings().backButtonClicked();
		Assert.NotNull(GameObject.Find("VersusMenu(Clone)"));
	}

	[Theory]
	[InlineData(0, GamePlayManager.GameDifficulty.EASY, -196.97f)]
	[InlineData(2, GamePlayManager.GameDifficulty.NORMAL, 0f)]
	[InlineData(3, GamePlayManager.GameDifficulty.PROFFESIONAL, 197.96f)]
	public void TournamentMatchForcesAndSavesTheDifficulty(int match, GamePlayManager.GameDifficulty forced, float pointerX) {
		GamePlayManager.mode = GamePlayManager.Mode.TOURNAMENT;
		GameModeManager.tournamentMatchNumber = match;
		var setting = Settings();
		Assert.Equal(forced, GamePlayManager.gameDifficulty);
		Assert.Equal(forced.ToString(), PlayerPrefs.GetString("Difficulty"));
		Assert.Equal(pointerX, setting.pointer.transform.localPosition.x);
		setting.EasyMode();
		Assert.Equal(forced, GamePlayManager.gameDifficulty);
		Assert.NotNull(GameObject.Find("AlertDialog(Clone)"));
		Assert.False(AlertDialogManager.enableCloseButton);
	}

	[Fact]
	public void RateUsOpensTheStorePageAndCloses() {
		GameConstants.ratepopubUrl = "123456";
		var root = Make("RateUs");
		// The listener is on a child, yet the root is destroyed, so each handler removes the whole
		// popup.
		var rate = Child<RateUsMenuListener>(root);
		root.SetActive(true);
		rate.RateNowButtonClicked();
		// The store link ends with "id" plus GameConstants.ratepopubUrl, so 123456 appears as
		// id123456.
		Assert.EndsWith("id123456", Application.lastOpenedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("APP_RATED"));
		Assert.True(root == null);
		var later = Make("RateUs");
		Child<RateUsMenuListener>(later).LaterButtonClicked();
		Assert.True(later == null);
	}

	VersusMenuListener Versus() {
		var root = Make("VersusMenu");
		// The AudioSource is added before the listener, which plays its clips through it.
		root.AddComponent<AudioSource>();
		var versus = root.AddComponent<VersusMenuListener>();
		versus.team1Name = Child<UILabel>(root);
		versus.team2Name = Child<UILabel>(root);
		versus.team1Flag = Child<UISprite>(root);
		versus.team2Flag = Child<UISprite>(root);
		versus.nextButton = Child<UISprite>(root, "Next").gameObject;
		root.SetActive(true);
		return versus;
	}

	[Fact]
	public void QuickVersusDrawsAnOpponentOtherThanTeam1() {
		Levels();
		string[] teams = ControllerScript.getArrayOfTeams();
		UnityEngine.Random.InitState(3);
		ControllerScript.team1 = teams[UnityEngine.Random.Range(0, teams.Length)];
		// Reseeding with 3 lets the menu's draws repeat the sequence that chose team1, yet the
		// opponent must still differ from team1.
		UnityEngine.Random.InitState(3);
		var versus = Versus();
		Assert.NotEqual(ControllerScript.team1, versus.team2Name.text);
		Assert.False(versus.nextButton.activeSelf);
		// After 300 frames the draw has finished: the next button is shown and 30 clips have
		// played.
		Frames(300);
		Assert.True(versus.nextButton.activeSelf);
		Assert.Equal(30, versus.GetComponent<AudioSource>().playedClips.Count);
		Assert.NotEqual(ControllerScript.team1, ControllerScript.team2);
		Assert.Contains(ControllerScript.team2, teams);
		Assert.Equal(ControllerScript.team2, versus.team2Name.text);
		Assert.Matches("^[A-Z]{3}$", ControllerScript.player2);
		// With no PLAYER_NAME stored, starting opens EditUser; once a name is stored, it opens the
		// play settings.
		versus.startMatchButtonClicked();
		Assert.NotNull(GameObject.Find("EditUser(Clone)"));
		PlayerPrefs.SetString("PLAYER_NAME", "Ann");
		Versus().startMatchButtonClicked();
		Assert.NotNull(GameObject.Find("PlayModeSettings(Clone)"));
		Versus().backButtonClicked();
		Assert.NotNull(GameObject.Find("TeamSelectMenu(Clone)"));
	}

	[Fact]
	public void TournamentVersusShowsTheSetOpponentWithARandomName() {
		GamePlayManager.mode = GamePlayManager.Mode.TOURNAMENT;
		HashSet<char> middle = new HashSet<char>();
		// For every seed the opponent is ARG; the middle letter of player2 varies across seeds, so
		// the name is drawn at random.
		for (int seed = 0; seed < 8; seed++) {
			UnityEngine.Random.InitState(seed);
			var versus = Versus();
			Assert.Equal("ARG", versus.team2Name.text);
			Assert.Equal("ARG", versus.team2Flag.spriteName);
			middle.Add(ControllerScript.player2[1]);
		}
		Assert.True(middle.Count > 1);
	}
}
