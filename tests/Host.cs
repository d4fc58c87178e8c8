/*
 * Base for the test classes: xUnit builds a new instance for each test, so the constructor brings
 * the level, the input and the game's statics back to a known start before each test body runs.
 * Objects are built inactive by Make, wired, then activated, so their scripts wake with their
 * fields already set. Frames and the Court's Swipe move time forward through Engine.RunFrame, and
 * Court assembles the gameplay objects the match tests act on.
 */
using UnityEngine;
using Xunit;

// The game keeps its match state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Does the host's part for the tests: a fresh scene and statics, objects built as a scene or prefab
// holds them, and frames.
public abstract class Host {
	protected Host() {
		// The level is loaded first, so the managers checked next are only those still alive after
		// the load, and destroying them makes a test that needs one build its own.
		Application.LoadLevel("Test");
		if (LevelSelectionManager.instance) UnityEngine.Object.Destroy(LevelSelectionManager.instance.gameObject);
		if (TorunametManagerScript.instance) UnityEngine.Object.Destroy(TorunametManagerScript.instance.gameObject);
		Time.timeScale = 1f;
		PlayerPrefs.DeleteAll();
		// Touches and mouse buttons left by an earlier test, such as a held left button, would
		// otherwise be read in this test's first frame.
		Input.touches = new Touch[0];
		Input.mouseButtons = new bool[3];
		// The match statics are reset before the single values below are set, so these values win
		// over whatever the reset leaves.
		GamePlayManager.resetAllMatchVariables();
		GamePlayManager.mode = GamePlayManager.Mode.QUICK_MATCH;
		GamePlayManager.gameMode = GamePlayManager.GameMode.SERVICE;
		GamePlayManager.totalRounds = 3;
		GamePlayManager.shotNo = GamePlayManager.FoulNo = 0;
		GameModeManager.tournamentQuitAndResetStaticVariables();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.team1 = "BRA";
		ControllerScript.team2 = "ARG";
		ControllerScript.winningTeam = ControllerScript.player2 = string.Empty;
		ControllerScript.matchDraw = false;
		ForceLimitations.isSwiped = false;
		HUDMenu.gameStatus = string.Empty;
		UIItemSlot.heldItem = null;
	}

	// An inactive object, as a scene holds it before it is loaded.
	protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		var go = new GameObject(name);
		go.tag = tag;
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// Unlike Make, the child stays active, so its component wakes inside AddComponent when the
	/// parent is already active in the hierarchy, and otherwise when the parent is activated.
	/// </summary>
	protected static T Child<T>(GameObject parent, string name = "Widget") where T : Component, new() {
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Each frame hands the given seconds to the engine; Frames(14, 0.1f) advances 1.4 seconds over
	/// 14 frames.
	/// </summary>
	protected static void Frames(int count, float seconds = 0.02f) {
		for (int i = 0; i < count; i++) Engine.RunFrame(seconds);
	}

	protected static LevelSelectionManager Levels() {
		var go = Make("LevelSelectionManager");
		var levels = go.AddComponent<LevelSelectionManager>();
		go.SetActive(true);
		return levels;
	}

	protected static AdManager UiPanel() {
		var go = Make("UI Root", null, "UI");
		var ads = go.AddComponent<AdManager>();
		go.SetActive(true);
		return ads;
	}

	/// <summary>
	/// The statics are set before any object exists, and the panel is switched on while its root is
	/// still inactive, so the dialog wakes only at root.SetActive(true), with its label, close
	/// button and body already wired.
	/// </summary>
	protected static AlertDialogManager Dialog(string text, bool closable) {
		AlertDialogManager.descriptionText = text;
		AlertDialogManager.enableCloseButton = closable;
		var root = Make("AlertDialog");
		var panel = Make("Panel", root);
		var dialog = panel.AddComponent<AlertDialogManager>();
		dialog.descriptionLabel = Child<UILabel>(panel);
		dialog.closeButton = Child<UISprite>(panel, "Close").gameObject;
		dialog.alertBoxBody = Child<UISprite>(panel, "Body").gameObject;
		panel.SetActive(true);
		root.SetActive(true);
		return dialog;
	}

	// The court of GamePlayScene: the ball, the player with its Launcher, the camera and, when asked,
	// the GamePlayManager with its tutorial.
	protected sealed class Court {
		public GameObject ball;
		public Rigidbody body;
		public Launcher launcher;
		public GamePlayManager game;

		/// <summary>
		/// Every scripted part is built inactive and switched on once wired; one frame of 0.02
		/// seconds is then run, so each test starts from a court that has had its first frame.
		/// </summary>
		public Court(bool withManager) {
			ball = Make("Ball", null, "BallMove");
			ball.transform.position = new Vector3(0.5f, 0.8f, -6.3f);
			body = ball.AddComponent<Rigidbody>();
			ball.AddComponent<SphereCollider>();
			ball.AddComponent<ConstantForce>();
			ball.SetActive(true);
			var player = Make("Player", null, "Player");
			player.AddComponent<AudioSource>();
			launcher = player.AddComponent<Launcher>();
			launcher.ball = launcher.currentProjectile = ball;
			// These plain objects carry no scripts, so they are left active and need no wiring.
			launcher.projectileSpawn = new GameObject("Spawn").transform;
			launcher.forceOptimizer = new GameObject("ForceOptimizer");
			launcher.serveArrow = new GameObject("ServeArrow");
			launcher.serveArrow.AddComponent<TweenPosition>();
			launcher.aiPlayer = new GameObject("AI");
			launcher.myPlayer = player;
			launcher.checkPosition = new GameObject("Check");
			player.SetActive(true);
			var cam = Make("Camera", null, "MainCamera");
			cam.AddComponent<Camera>();
			cam.SetActive(true);
			if (withManager) {
				var manager = Make("GamePlayManager");
				manager.AddComponent<AudioSource>();
				game = manager.AddComponent<GamePlayManager>();
				// The hints are made inactive; the tutorial tests find the first one active after
				// the court's first frame.
				game.gameTutorial = new GameObject[] { Make("Hint1"), Make("Hint2") };
				game.tutorialPopUp = new GameObject("Popup");
				game.tutorPopUp = Child<UILabel>(game.tutorialPopUp);
				manager.SetActive(true);
			}
			Engine.RunFrame(0.02f);
		}

		// One touch step a frame; the pointer moves with the finger.
		public void Swipe(float x0, float y0, float x1, float y1) {
			Step(TouchPhase.Began, x0, y0);
			Step(TouchPhase.Moved, (x0 + x1) / 2, (y0 + y1) / 2);
			Step(TouchPhase.Ended, x1, y1);
			Input.touches = new Touch[0];
		}

		static void Step(TouchPhase phase, float x, float y) {
			// The mouse position moves with the touch, so code that reads either sees the same
			// point.
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2(x, y) } };
			Engine.RunFrame(0.05f);
		}
	}
}
