// The project's start: one quick match played through the game's scripts. Unity isn't here, so
// this does the host's part and no more: it builds the objects that the scenes and prefabs would
// hold, sets PlayerPrefs and the input as a player's device would, delivers the physics triggers,
// runs frames through the engine stand-in and prints what the scripts show.
using System;
using UnityEngine;

static class Program {

	// A scene object as Unity loads it: scripts added while inactive, fields filled, then activated.
	static GameObject Make(string name, string tag = "Untagged", Transform parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent);
		return go;
	}

	static T Label<T>(string name, Transform parent) where T : Component, new() {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		return go.AddComponent<T>();
	}

	static void Frames(int count, float seconds) {
		for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
	}

	static void Main() {
		// Main menu scene.
		Application.LoadLevel("MainMenuScene");
		// These objects are made after LoadLevel because LoadLevel destroys every root object not
		// kept with DontDestroyOnLoad, so anything built before it would be gone.
		GameObject levels = Make("LevelSelectionManager");
		levels.AddComponent<LevelSelectionManager>();
		levels.SetActive(true);
		GameObject ui = Make("UI Root", "UI");
		ui.AddComponent<AdManager>();
		ui.SetActive(true);
		GameObject menus = Make("MenuManager");
		menus.AddComponent<MenuManager>();
		menus.SetActive(true);
		// One frame runs Start, then Update, for the three menu scripts; the printout looks the
		// shown menu up by its clone name.
		Engine.RunFrame(0.02f);
		Console.WriteLine("1. Main menu: " + (GameObject.Find("MainMenu(Clone)") != null ? "MainMenu shown" : "no menu") + ", ad state " + AdConstants.currentState);

		// The team-select screen's part, then the versus screen's draw.
		ControllerScript.team1 = "BRA";
		// This stands in for the name a player typed; GameConstants.getPlayerName reads it back
		// and gives an empty string while the key is unset.
		PlayerPrefs.SetString("PLAYER_NAME", "Alexander");
		GameObject versus = Make("VersusMenu");
		// The AudioSource keeps every clip it is asked to play, and the versus printout counts
		// that list as the draws heard.
		versus.AddComponent<AudioSource>();
		VersusMenuListener vs = versus.AddComponent<VersusMenuListener>();
		vs.team1Name = Label<UILabel>("Team1Name", versus.transform);
		vs.team2Name = Label<UILabel>("Team2Name", versus.transform);
		vs.team1Flag = Label<UISprite>("Team1Flag", versus.transform);
		vs.team2Flag = Label<UISprite>("Team2Flag", versus.transform);
		// The Next button is a plain object: its activeSelf is the signal that ends the frame loop
		// below.
		vs.nextButton = new GameObject("NextButton");
		vs.nextButton.transform.SetParent(versus.transform);
		vs.swipeSound = new AudioClip { name = "swipe" };
		versus.SetActive(true);
		// This runs at most 300 frames of 0.02 s, which is 6 s of game time, and stops on the
		// first frame the Next button is active; if the button never turns on, the printout shows
		// false.
		for (int i = 0; i < 300 && !vs.nextButton.activeSelf; i++) Engine.RunFrame(0.02f);
		Console.WriteLine("2. Versus: " + vs.team1Name.text + " vs " + vs.team2Name.text + " (flag " + vs.team2Flag.spriteName + "), opponent "
			+ ControllerScript.player2 + ", draws heard " + versus.GetComponent<AudioSource>().playedClips.Count + ", Next shown: " + vs.nextButton.activeSelf);
		// The handler is called directly, as the button's click would call it.
		vs.startMatchButtonClicked();
		Console.WriteLine("   Start -> " + (GameObject.Find("PlayModeSettings(Clone)") != null ? "PlayModeSettings opened" : "nothing"));

		// The settings prefab's content.
		GameObject settings = Make("PlayModeSettings");
		PlayModeSetting setting = settings.AddComponent<PlayModeSetting>();
		setting.roundLabel = Label<UILabel>("RoundLabel", settings.transform);
		setting.pointer = new GameObject("Pointer");
		setting.pointer.transform.SetParent(settings.transform);
		settings.SetActive(true);
		// This frame runs the new settings script's Start before its handlers are called.
		Engine.RunFrame(0.02f);
		setting.NormalMode();
		setting.RoundIncButtonClicked();
		// This frame gives the scripts' Update a turn between the click and the reading of the
		// labels.
		Engine.RunFrame(0.02f);
		Console.WriteLine("3. Settings: difficulty " + GamePlayManager.gameDifficulty + ", pointer at " + setting.pointer.transform.localPosition + ", rounds " + setting.roundLabel.text);
		setting.RoundDecButtonClicked();
		Engine.RunFrame(0.02f);
		Console.WriteLine("   rounds " + setting.roundLabel.text);
		// The printout shows the ad state and the scene name as the Play handler left them.
		setting.PlayButtonClicked();
		Console.WriteLine("   Play -> ad state " + AdConstants.currentState + ", scene " + Application.loadedLevelName);

		// GamePlayScene.
		GameObject ball = Make("Ball", "BallMove");
		ball.transform.position = new Vector3(0.5f, 0.8f, -6.3f);
		// The stub Rigidbody only changes velocity when a force is added, so the velocity printed
		// after the racket hit is the whole effect of the shot.
		Rigidbody body = ball.AddComponent<Rigidbody>();
		SphereCollider ballCollider = ball.AddComponent<SphereCollider>();
		ball.AddComponent<ConstantForce>();
		ball.SetActive(true);

		GameObject player = Make("Player", "Player");
		player.transform.position = new Vector3(0.5f, 0.15f, -7f);
		player.AddComponent<AudioSource>();
		Launcher launcher = player.AddComponent<Launcher>();
		launcher.ball = ball;
		// The same ball serves as both the launcher's ball and its current projectile.
		launcher.currentProjectile = ball;
		launcher.myPlayer = player;
		launcher.projectileSpawn = new GameObject("ProjectileSpawn").transform;
		launcher.projectileSpawn.SetParent(player.transform);
		launcher.forceOptimizer = new GameObject("ForceOptimizer");
		launcher.serveArrow = new GameObject("ServeArrow");
		// The serve arrow needs a TweenPosition because Launcher sets the tween's two ends.
		launcher.serveArrow.AddComponent<TweenPosition>();
		launcher.aiPlayer = new GameObject("AIPlayer");
		launcher.checkPosition = new GameObject("CheckPosition");
		// The racket's ForceLimitations is handed this same clip.
		launcher.racketHit = new AudioClip { name = "racketHit" };
		player.SetActive(true);

		GameObject racket = Make("Racket");
		racket.transform.SetParent(player.transform);
		// The racket is a child of the player, offset by (0.4, 1, 0.5) from it, so it moves with
		// the player.
		racket.transform.localPosition = new Vector3(0.4f, 1f, 0.5f);
		racket.AddComponent<AudioSource>();
		ForceLimitations limits = racket.AddComponent<ForceLimitations>();
		limits.ball = ball;
		limits.myPlayer = player;
		limits.shotStatus = new GameObject("ShotStatus");
		limits.racketHit = launcher.racketHit;
		racket.AddComponent<RacketAnimation>().ball = ball;
		racket.SetActive(true);

		GameObject net = Make("net");
		net.AddComponent<Collider>();
		NetTrigger netTrigger = net.AddComponent<NetTrigger>();
		netTrigger.foulStrip = new GameObject("FoulStrip");
		// The foul strip gets a Renderer so that its material colour can be changed; the colour
		// starts white.
		netTrigger.foulStrip.AddComponent<Renderer>();
		net.SetActive(true);

		// Camera.main finds only an active object tagged MainCamera whose Camera component is
		// enabled, so this tag is what makes it the main camera.
		GameObject cam = Make("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>().target = player.transform;
		cam.SetActive(true);

		GameObject manager = Make("GamePlayManager");
		manager.AddComponent<AudioSource>();
		GamePlayManager game = manager.AddComponent<GamePlayManager>();
		game.gameTutorial = new GameObject[] { new GameObject("Hint1"), new GameObject("Hint2") };
		game.tutorialPopUp = new GameObject("TutorialPopUp");
		game.tutorPopUp = Label<UILabel>("TutorText", game.tutorialPopUp.transform);
		game.applause = new AudioClip { name = "applause" };
		manager.SetActive(true);

		GameObject hud = Make("HUD");
		HUDMenuListeners hudLabels = hud.AddComponent<HUDMenuListeners>();
		hudLabels.p1Points = Label<UILabel>("P1Points", hud.transform);
		hudLabels.aiPoints = Label<UILabel>("AIPoints", hud.transform);
		hudLabels.p1Wins = Label<UILabel>("P1Wins", hud.transform);
		hudLabels.aiWins = Label<UILabel>("AIWins", hud.transform);
		hudLabels.rounds = Label<UILabel>("Rounds", hud.transform);
		hud.SetActive(true);

		// One frame runs Start for every gameplay script; the printout then reads the difficulty
		// and speed ranges set so far.
		Engine.RunFrame(0.02f);
		Console.WriteLine("4. Match: " + GamePlayManager.gameDifficulty + ", player speed " + Launcher.player1MinSpeed + "-" + Launcher.player1MaxSpeed
			+ ", AI speed " + enemyLauncher.aiMinSpeed + "-" + enemyLauncher.aiMaxSpeed + ", hint \"" + game.tutorPopUp.text + "\"");
		// tutorialOff is called twice, as two taps would call it, and there is a printout after
		// each call.
		game.tutorialOff();
		Console.WriteLine("   tap: \"" + game.tutorPopUp.text + "\"");
		game.tutorialOff();
		Console.WriteLine("   tap: popup shown " + game.tutorialPopUp.activeSelf);

		// A swipe up and to the right on the armed ball.
		Swipe(TouchPhase.Began, 540f, 300f);
		// The three steps make one swipe from (540, 300) to (660, 1100) in pixels on the 1080 by
		// 1920 screen, 0.05 s apart, so 0.15 s in all; a rising y means the finger moved up.
		Swipe(TouchPhase.Moved, 600f, 700f);
		Swipe(TouchPhase.Ended, 660f, 1100f);
		// Clearing the touches keeps the Ended touch from being seen again on later frames.
		Input.touches = new Touch[0];
		Engine.RunFrame(0.02f);
		Console.WriteLine("   swipe: angle " + ForceLimitations.angle.ToString("F1") + ", force handed on " + ForceLimitations.TotalForce
			+ ", shot " + GamePlayManager.shotNo + ", " + GamePlayManager.gameMode);
		// This hands the racket the trigger that physics would deliver, with the ball's collider
		// as the argument.
		racket.SendMessage("OnTriggerEnter", ballCollider);
		Engine.RunFrame(0.02f);
		Console.WriteLine("   racket hit: ball velocity " + body.velocity + ", sounds " + racket.GetComponent<AudioSource>().playedClips.Count + ", shot by " + GamePlayManager.shotState);
		// 60 frames of 0.02 s give the camera 1.2 s to follow the player.
		Frames(60, 0.02f);
		Console.WriteLine("   camera at " + cam.transform.position + " behind the player");

		// Points end as the court's triggers end them: the side in shotState takes the point.
		string points = "PAPAPAPAPPPPPP";
		// Each character ends one point, P for the player and A for the opponent. A player's point
		// is recorded as an OUTSIDE foul by the AI's shot, and an opponent's point as a NET foul
		// by the player's shot. Two frames of 0.1 s follow before the printout.
		foreach (char point in points) {
			GamePlayManager.shotState = point == 'P' ? GamePlayManager.ShotState.PLAYER : GamePlayManager.ShotState.AI;
			GamePlayManager.foulType = point == 'P' ? GamePlayManager.FoulType.OUTSIDE : GamePlayManager.FoulType.NET;
			GamePlayManager.gameMode = GamePlayManager.GameMode.FOUL;
			Frames(2, 0.1f);
			Console.WriteLine("   point " + (point == 'P' ? "player  " : "opponent") + ": " + hudLabels.p1Points.text + " - " + hudLabels.aiPoints.text
				+ " | games " + hudLabels.p1Wins.text + "-" + hudLabels.aiWins.text + " | round " + hudLabels.rounds.text + " | " + HUDMenu.gameStatus);
			// The loop stops once the match has loaded the results scene, so any characters left
			// in the string go unplayed.
			if (Application.loadedLevelName == "results") break;
			// This 1.6 s pause gives timed calls the time to come due before the next point
			// starts.
			Frames(16, 0.1f);
		}
		Console.WriteLine("   scene " + Application.loadedLevelName + ", winner " + ControllerScript.winningTeam);

		// Results scene.
		GameObject results = Make("Results");
		// There is no LoadLevel here because the match itself has already switched to the results
		// scene.
		TournamentPostMatchSummary summary = results.AddComponent<TournamentPostMatchSummary>();
		summary.results = Label<UILabel>("Result", results.transform);
		summary.sets = Label<UILabel>("Sets", results.transform);
		summary.p1Name = Label<UILabel>("P1Name", results.transform);
		summary.p2Name = Label<UILabel>("P2Name", results.transform);
		summary.p1TotalWins = Label<UILabel>("P1Wins", results.transform);
		summary.p2TotalWins = Label<UILabel>("P2Wins", results.transform);
		// There are five labels per side, one for each game's points, so the per-game printout
		// below can read at most five games.
		summary.p1Points = new UILabel[5];
		summary.p2Points = new UILabel[5];
		for (int i = 0; i < 5; i++) {
			summary.p1Points[i] = Label<UILabel>("P1Game" + i, results.transform);
			summary.p2Points[i] = Label<UILabel>("P2Game" + i, results.transform);
		}
		summary.nextMatchButton = new GameObject("NextMatchButton");
		summary.nextMatchButton.transform.SetParent(results.transform);
		// The Next Match button gets a child named Label.
		new GameObject("Label").transform.SetParent(summary.nextMatchButton.transform);
		GameObject wonLogo = Make("WonLogo", "Untagged", results.transform);
		wonLogo.AddComponent<UISprite>();
		wonLogo.AddComponent<MatchSummaryMenuListener>();
		results.SetActive(true);
		// The winner's logo is activated after its parent, so the object it sits under is already
		// active when it wakes.
		wonLogo.SetActive(true);
		Engine.RunFrame(0.02f);
		Console.WriteLine("5. " + summary.results.text + ", " + summary.sets.text + ", " + summary.p1Name.text + " " + summary.p1TotalWins.text
			+ " - " + summary.p2TotalWins.text + " " + summary.p2Name.text);
		// The loop runs once for each game recorded in p1SetPoints.
		for (int i = 0; i < GamePlayManager.p1SetPoints.Count; i++)
			Console.WriteLine("   game " + (i + 1) + ": " + summary.p1Points[i].text + " - " + summary.p2Points[i].text);
		Console.WriteLine("   winner's flag " + wonLogo.GetComponent<UISprite>().spriteName + ", matches recorded " + PlayerPrefs.GetInt("MATCHES_COMPLETED") + ", won " + PlayerPrefs.GetInt("MATCHES_WON"));
	}

	// The finger and the pointer move together, one frame a step.
	static void Swipe(TouchPhase phase, float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0f);
		// The touch sits at the same point as the mouse pointer, so touch input and mouse input
		// agree; a new array each call replaces the previous touch.
		Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Engine.RunFrame(0.05f);
	}
}
