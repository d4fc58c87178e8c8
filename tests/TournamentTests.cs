/*
 * Tests the tournament rules, level progress that persists across scene loads, and the
 * end-of-match screens. Tests set static fields of GameModeManager, GamePlayManager and
 * ControllerScript, then build a screen with hand-wired labels and sprites and run a frame. They
 * then call button handlers and check the match number, PlayerPrefs counters, Time.timeScale and
 * the loaded scene. The static tournament match number is what the screens advance, reset to 0 on
 * quit, and read to pick titles and whether a next-match button survives.
 */
using UnityEngine;
using Xunit;

public class TournamentTests : Host {

	[Fact]
	public void TournamentRulesDrawFourOpponentsAndQuitResets() {
		Levels();
		// Match 0 is titled Qualifying and 3 Final, while skill levels read Normal for match 2 and
		// Hard for match 3.
		Assert.Equal("Qualifying", GameModeManager.tournamentMatchTitle(0));
		Assert.Equal("Final", GameModeManager.tournamentMatchTitle(3));
		Assert.Equal("Normal", GameModeManager.tournamentTeamsSkillLevelPercentage(2));
		Assert.Equal("Hard", GameModeManager.tournamentTeamsSkillLevelPercentage(3));
		ControllerScript.team1 = "USA";
		// The draw yields four distinct teams, none of them team1.
		GameModeManager.tournamentRandomTeamSelection();
		Assert.Equal(4, GameModeManager.tornamentPlayingTeams.Count);
		Assert.Equal(4, new System.Collections.Generic.HashSet<object>(GameModeManager.tornamentPlayingTeams.ToArray()).Count);
		Assert.DoesNotContain("USA", GameModeManager.tornamentPlayingTeams.ToArray());
		GameModeManager.tournamentMatchNumber = 2;
		// Quitting empties the team list and resets the match number from 2 to 0.
		GameModeManager.tournamentQuitAndResetStaticVariables();
		Assert.Empty(GameModeManager.tornamentPlayingTeams);
		Assert.Equal(0, GameModeManager.tournamentMatchNumber);
	}

	[Fact]
	public void LevelProgressSurvivesSceneLoadsAndStarsOnlyRise() {
		// Two level managers and two tournament managers are built. After a scene load only the
		// first of each survives as instance, and the second copy is destroyed.
		var levels = Levels();
		var copy = Levels();
		var tournament = Make("Tournament");
		tournament.AddComponent<TorunametManagerScript>().tournamentProgressStatus = 2;
		tournament.SetActive(true);
		Make("Tournament").AddComponent<TorunametManagerScript>().gameObject.SetActive(true);
		Application.LoadLevel("GamePlayScene");
		Assert.Same(levels, LevelSelectionManager.instance);
		Assert.True(levels != null && copy == null);
		// Unity's implicit bool conversion is true only while the object is alive.
		Assert.True(TorunametManagerScript.instance);
		Assert.Equal(2, TorunametManagerScript.instance.tournamentProgressStatus);

		Assert.Equal(8, levels.teamsForContinent(1).Length);
		PlayerPrefs.SetString("SELECTED_OWN_TEAM", "ENG");
		// The selected own country is picked up from PlayerPrefs after a frame, not when the key
		// is set.
		Frames(1);
		Assert.Equal("ENG", levels.selectedOwnCountry);
		levels.setHighestUnlockedMap(2);
		levels.setHighestUnlockedCountryForMap(2, 3);
		levels.setStarsForCountry("ENG", 2);
		// Stars only rise: storing 1 after 2 leaves 2.
		levels.setStarsForCountry("ENG", 1);
		Assert.Equal(2, levels.getStarsForCountry("ENG"));
		// The reset clears the unlocked map, the stars and the selected team, which reads back as
		// an empty string.
		levels.resetLevelData();
		Assert.Equal(0, levels.highestUnlockedMap() + levels.getStarsForCountry("ENG"));
		Assert.Equal("", levels.selectedOwnTeam());
		// Unlock all sets map 5, country 7 for map 1, and 3 stars for every country checked, here
		// GRE.
		levels.unlockAllItems();
		Assert.Equal(5, levels.highestUnlockedMap());
		Assert.Equal(7, levels.highestUnlockedCountryForMap(1));
		Assert.Equal(3, levels.getStarsForCountry("GRE"));
	}

	/// <summary>
	/// Every widget pairs a sprite with a MatchSummaryMenuListener; the object's name decides what
	/// the listener does with it.
	/// </summary>
	static UISprite Widget(string name) {
		var go = Make(name);
		var sprite = go.AddComponent<UISprite>();
		go.AddComponent<MatchSummaryMenuListener>();
		go.SetActive(true);
		return sprite;
	}

	[Fact]
	public void MatchSummaryShowsTheResultAndItsButtonsAct() {
		GamePlayManager.mode = GamePlayManager.Mode.TOURNAMENT;
		Make("Tournament").AddComponent<TorunametManagerScript>().gameObject.SetActive(true);
		ControllerScript.winningTeam = "BRA";
		// After a tournament win by BRA, the won logo shows BRA and the lost logo ARG. WonOrLost
		// stays, MatchDraw is destroyed, the labels read next match and quit tournament, and time
		// freezes.
		UISprite won = Widget("WonLogo"), lost = Widget("LostLogo"), rematch = Widget("RematchLabel"), menu = Widget("MainMenuButtonLabel");
		UISprite wonOrLost = Widget("WonOrLost"), draw = Widget("MatchDraw");
		Frames(1);
		Assert.Equal("BRA", won.spriteName);
		Assert.Equal("ARG", lost.spriteName);
		Assert.True(wonOrLost != null && draw == null);
		Assert.Equal("nextMatchButtonTitle", rematch.spriteName);
		Assert.Equal("quitTournament", menu.spriteName);
		Assert.Equal(0f, Time.timeScale);
		// Rematch after a tournament win advances progress to 1, loads TeamSelectionScene and
		// restores time scale 1.
		Widget("RematchButton").gameObject.SendMessage("OnClick");
		Assert.Equal(1, TorunametManagerScript.instance.tournamentProgressStatus);
		Assert.Equal("TeamSelectionScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);

		ControllerScript.winningTeam = "ARG";
		// With a draw, the logos are set as soon as the widgets activate, before any frame runs;
		// now WonOrLost is destroyed and MatchDraw stays.
		ControllerScript.matchDraw = true;
		won = Widget("WonLogo");
		lost = Widget("LostLogo");
		Assert.Equal("BRA", won.spriteName);
		Assert.Equal("ARG", lost.spriteName);
		Assert.True(Widget("WonOrLost") == null && Widget("MatchDraw") != null);
		Frames(1);
		Assert.Equal(0f, Time.timeScale);
		// Rematch after a draw replays the match by reloading GamePlayScene.
		Widget("RematchButton").gameObject.SendMessage("OnClick");
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Widget("LostLogo");
		Frames(1);
		// The main menu button loads MainMenuScene and also restores time scale 1.
		Widget("MainMenuButton").gameObject.SendMessage("OnClick");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	TournamentMatchEndMenuManager MatchEnd() {
		var root = Make("MatchEnd");
		var end = root.AddComponent<TournamentMatchEndMenuManager>();
		end.goalsLabel = Child<UILabel>(root);
		end.team1Label = Child<UILabel>(root);
		end.team2Label = Child<UILabel>(root);
		end.team1Sprite = Child<UISprite>(root);
		end.team2Sprite = Child<UISprite>(root);
		end.menuTitleLabel = Child<UILabel>(root);
		// The next button is a sprite named Next with its own label child.
		end.nextMatchButton = Child<UISprite>(root, "Next").gameObject;
		Child<UILabel>(end.nextMatchButton);
		root.SetActive(true);
		Frames(1);
		return end;
	}

	[Fact]
	public void TournamentMatchEndShowsTheMatchAndMovesOn() {
		ControllerScript.winningTeam = "BRA";
		GamePlayManager.player1Wins = 2;
		GamePlayManager.player2Wins = 1;
		GameModeManager.tournamentMatchNumber = 1;
		// Match 1 is titled First Round, and the score is built from player1Wins and player2Wins
		// as "2 - 1".
		var end = MatchEnd();
		Assert.Equal("First Round", end.menuTitleLabel.text);
		Assert.Equal("BRA", end.team1Label.text);
		Assert.Equal("ARG", end.team2Sprite.spriteName);
		Assert.Equal("2 - 1", end.goalsLabel.text);
		Assert.True(end.nextMatchButton != null);
		// Next match raises the match number to 2 and sets the menu state so the versus menu
		// opens.
		end.nextMatchButtonClicked();
		Assert.Equal(2, GameModeManager.tournamentMatchNumber);
		Assert.Equal(MenuManager.MenuState.VERSUS_MENU, MenuManager.state);
		MatchEnd().restartButtonClicked();
		Assert.Equal("GamePlayScene", Application.loadedLevelName);

		end = MatchEnd();
		// Quitting only opens a confirmation dialog, so two quits leave the number at 2;
		// confirming resets it to 0 and loads the main menu.
		end.QuitMatchButtonClicked();
		end.QuitMatchButtonClicked();
		Assert.Equal(2, GameModeManager.tournamentMatchNumber);
		Dialog("Quit?", true).okButtonClicked();
		Assert.Equal(0, GameModeManager.tournamentMatchNumber);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);

		GameModeManager.tournamentMatchNumber = 3;
		Dialog("", false).okButtonClicked();
		// At match 3 the next button is destroyed, and quitting resets the match number at once,
		// with no dialog.
		end = MatchEnd();
		Assert.True(end.nextMatchButton == null);
		end.QuitMatchButtonClicked();
		Assert.Equal(0, GameModeManager.tournamentMatchNumber);
		ControllerScript.winningTeam = "ARG";
		// A loss, with ARG as winner, also removes the next button.
		Assert.True(MatchEnd().nextMatchButton == null);
	}

	TournamentPostMatchSummary Summary() {
		var root = Make("Summary");
		var summary = root.AddComponent<TournamentPostMatchSummary>();
		summary.results = Child<UILabel>(root);
		summary.sets = Child<UILabel>(root);
		summary.p1Name = Child<UILabel>(root);
		summary.p2Name = Child<UILabel>(root);
		summary.p1TotalWins = Child<UILabel>(root);
		summary.p2TotalWins = Child<UILabel>(root);
		// Each player has two point labels, one per set.
		summary.p1Points = new[] { Child<UILabel>(root), Child<UILabel>(root) };
		summary.p2Points = new[] { Child<UILabel>(root), Child<UILabel>(root) };
		summary.nextMatchButton = Child<UISprite>(root, "Next").gameObject;
		Child<UILabel>(summary.nextMatchButton);
		root.SetActive(true);
		Frames(1);
		return summary;
	}

	[Fact]
	public void TournamentSummaryShowsTheMatchAndRecordsItOnce() {
		PlayerPrefs.SetString("PLAYER_NAME", "Alexander");
		ControllerScript.player2 = "QZX";
		GamePlayManager.shotState = GamePlayManager.ShotState.PLAYER;
		GamePlayManager.player1Wins = 2;
		GamePlayManager.p1SetPoints.AddRange(new[] { 40, 40 });
		GamePlayManager.p2SetPoints.AddRange(new[] { 15, 30 });
		var summary = Summary();
		// The player name is cut to its first three letters, so Alexander gives Ale. With
		// shotState PLAYER the result names the player as the winner.
		Assert.Equal("Result: Ale Win", summary.results.text);
		Assert.Equal("Total Sets: 3", summary.sets.text);
		Assert.Equal("QZX", summary.p2Name.text);
		Assert.Equal("2", summary.p1TotalWins.text);
		Assert.Equal("40-30", summary.p1Points[1].text + "-" + summary.p2Points[1].text);
		// Building the summary records the match: completed and won both reach 1.
		Assert.Equal(1, PlayerPrefs.GetInt("MATCHES_COMPLETED"));
		Assert.Equal(1, PlayerPrefs.GetInt("MATCHES_WON"));
		Assert.True(summary.nextMatchButton != null);
		// Next match raises the match number to 1 and clears the stored set points.
		summary.nextMatchButtonClicked();
		Assert.Equal(1, GameModeManager.tournamentMatchNumber);
		Assert.Empty(GamePlayManager.p1SetPoints);

		GameModeManager.tournamentMatchNumber = 3;
		summary = Summary();
		// At match 3 a win reads as winning the tournament, and the next button is destroyed.
		Assert.Equal("Result: You won the Tournament", summary.results.text);
		Assert.True(summary.nextMatchButton == null);
		GamePlayManager.shotState = GamePlayManager.ShotState.AI;
		summary = Summary();
		Assert.Equal("Result: QZX Wins", summary.results.text);
		// Every summary built counts one completed match, and only PLAYER results count a win:
		// 1/1, then 2/2, then 3/2 after the AI win.
		Assert.Equal(3, PlayerPrefs.GetInt("MATCHES_COMPLETED"));
		Assert.Equal(2, PlayerPrefs.GetInt("MATCHES_WON"));
		// Quitting here resets the match number and loads the main menu directly.
		summary.QuitMatchButtonClicked();
		Assert.Equal(0, GameModeManager.tournamentMatchNumber);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Summary().restartButtonClicked();
		Assert.Equal("GamePlayScene", Application.loadedLevelName);
	}
}
