/*
 * Drives the match scripts through frames and direct calls: the racket hit, difficulty setup, the
 * tutorial, tennis scoring, fouls, the end of a match, the HUD, swipes and the serve, the net, the
 * racket's turn and the following camera. Scoring is read from the static counters that
 * player1ScoreHandling and player2ScoreHandling change, and each test starts from the values the
 * Host constructor sets, such as three rounds and service mode.
 */
using UnityEngine;
using Xunit;

public class MatchTests : Host {
	static GamePlayManager.ShotState PLAYER = GamePlayManager.ShotState.PLAYER, AI = GamePlayManager.ShotState.AI;

	/// <summary>
	/// 'P' scores a point for player 1 and any other letter for player 2; the tests write 'A' for
	/// the AI.
	/// </summary>
	static void Points(string sides) {
		foreach (char side in sides) {
			if (side == 'P') GamePlayManager.player1ScoreHandling();
			else GamePlayManager.player2ScoreHandling();
		}
	}

	[Fact]
	public void RacketHitAppliesTheSwipeAfterClearingTheBall() {
		var court = new Court(false);
		var racket = Make("Racket");
		var audio = racket.AddComponent<AudioSource>();
		var hit = racket.AddComponent<ForceLimitations>();
		hit.ball = court.ball;
		hit.shotStatus = new GameObject("Status");
		hit.shotStatus.SetActive(false);
		racket.SetActive(true);
		court.body.velocity = new Vector3(5f, 5f, 5f);
		GamePlayManager.shotState = AI;
		GamePlayManager.bounce = 2;

		// The ball's collider goes in as the trigger's argument; the first calls come with no
		// swipe, then under each of two fouls, then with the ball untagged, and none of them shows
		// the shot status.
		System.Action trigger = () => racket.SendMessage("OnTriggerEnter", court.ball.GetComponent<Collider>());
		trigger();
		ForceLimitations.isSwiped = true;
		ForceLimitations.TotalForce = new Vector3(0f, 100f, 500f);
		ForceLimitations.angle = 20f;
		foreach (GamePlayManager.FoulType foul in new[] { GamePlayManager.FoulType.WRONG_SERVE, GamePlayManager.FoulType.INVALID_SHOT }) {
			GamePlayManager.foulType = foul;
			trigger();
		}
		court.ball.tag = "Untagged";
		trigger();
		Assert.False(hit.shotStatus.activeSelf);

		court.ball.tag = "BallDisable";
		GamePlayManager.foulType = GamePlayManager.FoulType.NONE;
		// With the tag BallDisable and no foul the hit stops the ball at once, and its new
		// velocity is applied one frame later.
		trigger();
		Assert.Equal(Vector3.zero, court.body.velocity);
		Assert.True(hit.shotStatus.activeSelf);
		Frames(1);
		Assert.True(hit.shotStatus.activeSelf);
		Assert.Equal(new Vector3(2f, 2f, 10f), court.body.velocity);
		Assert.Single(audio.playedClips);
		Assert.Equal(0, GamePlayManager.bounce);
		Assert.Equal(PLAYER, GamePlayManager.shotState);
		Assert.False(ForceLimitations.isSwiped);
		// One more second of frames and the shot status is hidden again.
		Frames(10, 0.1f);
		Assert.False(hit.shotStatus.activeSelf);
	}

	[Fact]
	public void MatchSetupReadsTheStoredDifficulty() {
		// The Host constructor deletes the stored prefs, so this first court reads the default
		// difficulty: player speed 600, AI speed 8 and 0.5 for maxTime.
		var court = new Court(true);
		Assert.Equal(600, Launcher.player1MaxSpeed);
		Assert.Equal(8f, enemyLauncher.aiMaxSpeed);
		Assert.Equal(0.5f, GamePlayManager.maxTime);
		Assert.True(court.game.gameTutorial[0].activeSelf);
		Assert.Equal(">Donot hit on yellow area", court.game.tutorPopUp.text);

		// Once the professional difficulty is saved, a fresh court reads it back on setup as 620
		// and 0.3.
		GamePlayManager.gameDifficulty = GamePlayManager.GameDifficulty.PROFFESIONAL;
		GamePlayManager.saveMode();
		court = new Court(true);
		Assert.Equal(620, Launcher.player1MaxSpeed);
		Assert.Equal(0.3f, GamePlayManager.maxTime);
	}

	[Fact]
	public void TutorialStepsOnEachTap() {
		var game = new Court(true).game;
		// Each call moves the tutorial on by one hint; the call after the last hint also hides the
		// popup.
		game.tutorialOff();
		Assert.True(game.gameTutorial[1].activeSelf);
		Assert.Equal(">Swipe down to slower down shot speed.", game.tutorPopUp.text);
		game.tutorialOff();
		Assert.False(game.gameTutorial[1].activeSelf);
		Assert.False(game.tutorialPopUp.activeSelf);
	}

	[Fact]
	public void ScoringGoesThroughDeuceAndAdvantage() {
		// 15, 30, 40 for player 1, then three AI points reach 40-40, which is deuce.
		Points("PPP");
		Assert.Equal(40, GamePlayManager.player1Points);
		Assert.Equal("GamePoint", HUDMenu.gameStatus);
		Points("AAA");
		Assert.Equal("DEUCE", HUDMenu.gameStatus);
		// The AI's advantage is lost on the next player point and deuce returns, shown this time
		// as DEUCE!!!.
		Points("A");
		Assert.True(GamePlayManager.AdvToAI);
		Assert.Equal("A", GamePlayManager.AdvantageStatus);
		Points("P");
		Assert.False(GamePlayManager.AdvToAI);
		Assert.Equal("DEUCE!!!", HUDMenu.gameStatus);
		// Advantage then game: the win is counted, both sides' 40 is stored for the first game,
		// the points go back to zero and round 2 begins.
		Points("PP");
		Assert.Equal(1, GamePlayManager.player1Wins);
		Assert.Equal(new[] { 40 }, GamePlayManager.p1SetPoints);
		Assert.Equal(new[] { 40 }, GamePlayManager.p2SetPoints);
		Assert.Equal(0, GamePlayManager.player1Points + GamePlayManager.player2Points);
		Assert.Equal(2, GamePlayManager.currentRound);
	}

	[Fact]
	public void GameIsWonFromFortyAndRoundsStopAtTheLast() {
		// The AI wins the first game from 15-40 with player 1 on 15; in the second, 40-0 becomes
		// 40-30 before player 1 wins, which stores 30 for the AI.
		Points("PAAAA");
		Assert.Equal(1, GamePlayManager.player2Wins);
		Assert.Equal(new[] { 15 }, GamePlayManager.p1SetPoints);
		Points("PPPAAP");
		Assert.Equal(1, GamePlayManager.player1Wins);
		Assert.Equal(30, GamePlayManager.p2SetPoints[1]);
		// The third game is the last of three rounds: currentRound stays at 3 while tempRound
		// counts on to 4.
		Points("PPPP");
		Assert.Equal(3, GamePlayManager.currentRound);
		Assert.Equal(4, GamePlayManager.tempRound);
	}

	[Fact]
	public void FoulScoresForTheShotSideAndResetsTheBallLater() {
		// The foul is the player's shot going outside, so player 1 scores 15 on the first frame;
		// the ball stays put until the second frame moves it to the serve at x = -0.5.
		var court = new Court(true);
		court.ball.transform.position = new Vector3(3f, 3f, 3f);
		GamePlayManager.shotState = PLAYER;
		GamePlayManager.foulType = GamePlayManager.FoulType.OUTSIDE;
		GamePlayManager.gameMode = GamePlayManager.GameMode.FOUL;
		Frames(1);
		Assert.Equal(15, GamePlayManager.player1Points);
		Assert.True(HUDMenu.foulPop);
		Assert.Single(court.game.GetComponent<AudioSource>().playedClips);
		Assert.Equal(3f, court.ball.transform.position.x);
		Frames(1);
		Assert.Equal(-0.5f, court.ball.transform.position.x);
		Assert.True(Launcher.canReturn);
		// The foul popup still shows 1.44 seconds after the foul, two frames of 0.02 and fourteen
		// of 0.1, and is gone by 1.64 seconds, with the status text cleared.
		Frames(14, 0.1f);
		Assert.True(HUDMenu.foulPop);
		Frames(2, 0.1f);
		Assert.False(HUDMenu.foulPop);
		Assert.Equal(string.Empty, HUDMenu.gameStatus);
	}

	[Theory]
	[InlineData(GamePlayManager.FoulType.NET, 0)]
	[InlineData(GamePlayManager.FoulType.INVALID_SHOT, 1)]
	[InlineData(GamePlayManager.FoulType.NONE, 0)]
	public void FoulOnTheOpponentsShot(GamePlayManager.FoulType foul, int applause) {
		var court = new Court(true);
		GamePlayManager.shotState = AI;
		GamePlayManager.foulType = foul;
		GamePlayManager.shotNo = 3;
		GamePlayManager.gameMode = GamePlayManager.GameMode.FOUL;
		Frames(2);
		bool scored = foul != GamePlayManager.FoulType.NONE;
		Assert.Equal(scored ? 15 : 0, GamePlayManager.player2Points);
		Assert.Equal(scored ? 0 : 3, GamePlayManager.shotNo);
		Assert.Equal(applause, court.game.GetComponent<AudioSource>().playedClips.Count);
	}

	[Theory]
	[InlineData(2, 0, 2, "results", "BRA")]
	[InlineData(0, 2, 2, "results", "ARG")]
	[InlineData(1, 1, 4, "results", "ARG")]
	[InlineData(1, 1, 3, "GamePlayScene", "")]
	public void MatchEndsOnAMajorityOrWhenAllRoundsArePlayed(int p1, int p2, int tempRound, string scene, string winner) {
		// The scene is loaded first, so the case where the match goes on shows as the scene name
		// staying unchanged.
		Application.LoadLevel("GamePlayScene");
		new Court(true);
		GamePlayManager.player1Wins = p1;
		GamePlayManager.player2Wins = p2;
		GamePlayManager.tempRound = tempRound;
		Frames(1);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(winner, ControllerScript.winningTeam);
		if (winner != "") Assert.Equal(winner == "BRA" ? PLAYER : AI, GamePlayManager.shotState);
	}

	[Fact]
	public void HudShowsPointsAdvantageGamesAndRound() {
		var go = Make("HUD");
		var hud = go.AddComponent<HUDMenuListeners>();
		hud.p1Points = Child<UILabel>(go);
		hud.aiPoints = Child<UILabel>(go);
		hud.p1Wins = Child<UILabel>(go);
		hud.aiWins = Child<UILabel>(go);
		hud.rounds = Child<UILabel>(go);
		go.SetActive(true);
		// Player 1 takes the first game, then AAA, PPP and P give 40-40 and player 1's advantage,
		// shown as 40A beside 40, with one game to none in round 2.
		Points("PPPPAAAPPPP");
		Frames(1);
		Assert.Equal("40A", hud.p1Points.text);
		Assert.Equal("40", hud.aiPoints.text);
		Assert.Equal("1", hud.p1Wins.text);
		Assert.Equal("0", hud.aiWins.text);
		Assert.Equal("2", hud.rounds.text);
		// Two AI points undo that advantage and give one to the AI.
		Points("AA");
		Frames(1);
		Assert.Equal("40A", hud.aiPoints.text);
		hud.ExitBtn();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void SwipeHandsTheShotOnNextFrame() {
		var court = new Court(true);
		// The swipe goes 120 right and 800 up; the ball is tagged BallDisable at once but the shot
		// is handed over on the next frame. 8.53 degrees is the angle whose tangent is 120/800,
		// and the forward force of 600 equals the default player speed.
		court.Swipe(540f, 300f, 660f, 1100f);
		Assert.Equal("BallDisable", court.ball.tag);
		Assert.False(ForceLimitations.isSwiped);
		Frames(1);
		Assert.True(ForceLimitations.isSwiped);
		Assert.Equal(8.53f, ForceLimitations.angle, 2);
		Assert.Equal(600f, ForceLimitations.TotalForce.z);
		Assert.Equal(1, GamePlayManager.shotNo);
		Assert.Equal(GamePlayManager.GameMode.IN_PROGRESS, GamePlayManager.gameMode);
	}

	[Fact]
	public void SwipeRules() {
		var court = new Court(true);
		// A swipe of 20 by 20 makes no shot, so the count stays at 0.
		court.Swipe(540f, 300f, 560f, 320f);
		Frames(1);
		Assert.Equal(0, GamePlayManager.shotNo);
		Assert.Equal("BallDisable", court.ball.tag);

		court.ball.tag = "BallMove";
		// A downward swipe of 200 left and 800 down gives 14.04 degrees, whose tangent is 200/800,
		// a forward force of 520 and the AI moving forward.
		court.Swipe(700f, 1100f, 500f, 300f);
		Frames(1);
		Assert.Equal(520f, ForceLimitations.TotalForce.z);
		Assert.Equal(14.04f, ForceLimitations.angle, 2);
		Assert.True(enemyLauncher.isEnemyMoveForward);
	}

	[Fact]
	public void SwipeCurveFromStoredPoints() {
		var launcher = new Court(false).launcher;
		// Each case stores three points that differ only in x: falling x and x rising from 500 to
		// 900 both give -25, while 500 to 720 gives 50.
		Assert.Equal(-25f, Curve(launcher, 600f, 500f, 480f));
		Assert.Equal(-25f, Curve(launcher, 500f, 540f, 900f));
		Assert.Equal(50f, Curve(launcher, 500f, 700f, 720f));
	}

	static float Curve(Launcher launcher, params float[] xs) {
		// The stored points are cleared first, so each case is computed from its own three points
		// alone, and the result is read back from the static field.
		launcher.storePoints.Clear();
		foreach (float x in xs) launcher.storePoints.Add(new Vector3(x, 0f, 0f));
		launcher.calculateAddForce();
		return Launcher.addForceValue;
	}

	[Fact]
	public void ServeResetSwitchesSidesAfterACleanPointOnly() {
		var court = new Court(false);
		// The first reset follows a clean point: the ball moves from x 0.5 to the other serve side
		// at -0.5, stops, and waits under BallDisable with the serve arrow shown.
		court.body.velocity = new Vector3(1f, 2f, 3f);
		court.launcher.ResetBallPosition();
		Assert.Equal(new Vector3(-0.5f, 0.8f, -6.3f), court.ball.transform.position);
		Assert.Equal(Vector3.zero, court.body.velocity);
		Assert.True(court.launcher.serveArrow.activeSelf);
		Assert.True(Launcher.canReturn);
		Assert.Equal("BallDisable", court.ball.tag);
		// With the outside foul set, the next reset leaves the ball at -0.5 and the one after
		// moves it back to 0.5.
		GamePlayManager.foulType = GamePlayManager.FoulType.OUTSIDE;
		court.launcher.ResetBallPosition();
		Assert.Equal(-0.5f, court.ball.transform.position.x);
		court.launcher.ResetBallPosition();
		Assert.Equal(0.5f, court.ball.transform.position.x);

		// A left button held for one frame retags the ball BallMove.
		Input.mouseButtons[0] = true;
		Frames(1);
		Assert.Equal("BallMove", court.ball.tag);
		// In a local match the reset in round 2 gives the shot to the AI.
		GamePlayManager.mode = GamePlayManager.Mode.LOCAL_MATCH;
		GamePlayManager.currentRound = 2;
		court.launcher.ResetBallPosition();
		Assert.Equal(GamePlayManager.ShotState.AI, GamePlayManager.shotState);
	}

	[Fact]
	public void NetStartsTheAIAndMarksTouches() {
		var net = Make("net");
		net.AddComponent<Collider>();
		var trigger = net.AddComponent<NetTrigger>();
		trigger.foulStrip = new GameObject("Strip");
		var strip = trigger.foulStrip.AddComponent<Renderer>().material;
		net.SetActive(true);
		enemyLauncher.aiMinSpeed = 3f;
		enemyLauncher.aiMaxSpeed = 8f;
		GamePlayManager.shotState = PLAYER;
		// A trigger with no collider still starts the AI, at a speed between the given 3 and 8.
		net.SendMessage("OnTriggerEnter", null);
		Assert.True(enemyLauncher.isEnemyMove);
		Assert.InRange(enemyLauncher.aiSpeed, 3f, 8f);
		Assert.Equal(GamePlayManager.GameMode.IN_PROGRESS, GamePlayManager.gameMode);

		var touch = new Collision { gameObject = Make("Ball", null, "BallMove") };
		// A ball touch on the first shot counts a foul but leaves the strip white; on the second
		// shot it turns the strip red and records a net foul.
		GamePlayManager.shotNo = 1;
		net.SendMessage("OnCollisionExit", touch);
		Assert.Equal(1, GamePlayManager.FoulNo);
		Assert.Equal(Color.white, strip.color);
		GamePlayManager.shotNo = 2;
		net.SendMessage("OnCollisionExit", touch);
		Assert.Equal(Color.red, strip.color);
		Assert.Equal(GamePlayManager.FoulType.NET, GamePlayManager.foulType);
		Assert.True(Launcher.canReturn);
		// After 0.6 seconds the strip is white again and the foul count has not grown.
		Frames(6, 0.1f);
		Assert.Equal(Color.white, strip.color);
		Assert.Equal(1, GamePlayManager.FoulNo);
	}

	[Theory]
	[InlineData(6f, GamePlayManager.GameMode.IN_PROGRESS, 40f)]
	[InlineData(2f, GamePlayManager.GameMode.SERVICE, 320f)]
	[InlineData(12.5f, GamePlayManager.GameMode.IN_PROGRESS, 0f)]
	[InlineData(2f, GamePlayManager.GameMode.FOUL, 0f)]
	public void RacketTurnsByBallDistance(float distance, GamePlayManager.GameMode mode, float yaw) {
		// The racket starts at yaw 10 and gets three one-second frames with the ball 2, 6 or 12.5
		// ahead along z. Play in progress at 6 turns it to 40 and service at 2 to 320, that is 40
		// the other way; the far ball and foul mode leave it at 0.
		var racket = Make("Racket");
		racket.transform.eulerAngles = new Vector3(0f, 10f, 0f);
		var swing = racket.AddComponent<RacketAnimation>();
		swing.ball = new GameObject("Ball");
		swing.ball.transform.position = new Vector3(0f, 0f, distance);
		racket.SetActive(true);
		GamePlayManager.gameMode = mode;
		Frames(3, 1f);
		Assert.Equal(yaw, racket.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void CameraEasesBehindAndAboveTheTarget() {
		var target = new GameObject("Player");
		target.transform.position = new Vector3(1f, 0f, 2f);
		var cam = Make("Camera");
		cam.AddComponent<SmoothFollow>().target = target.transform;
		cam.SetActive(true);
		// One frame of 0.02 seconds lifts the camera to 0.2; 300 more, 6 seconds, bring it to 5
		// above and 10 behind the target at (1, 0, 2).
		Frames(1);
		Assert.Equal(0.2f, cam.transform.position.y, 3);
		Frames(300);
		// Vectors are compared as printed, so they need only agree to the printed precision; the
		// last check has the camera facing the target.
		Assert.Equal(new Vector3(1f, 5f, -8f).ToString(), cam.transform.position.ToString());
		Vector3 toTarget = (target.transform.position - cam.transform.position).normalized;
		Assert.Equal(toTarget.ToString(), cam.transform.forward.ToString());
	}
}
