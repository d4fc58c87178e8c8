/*
 * Holds match state as statics shared across scripts and drives tennis-style scoring. Start loads
 * the saved difficulty and copies speed and force ranges, plus the shot time limit, into the
 * launchers. Each LateUpdate checks whether the match has ended and loads the results scene. When
 * a foul is flagged, LateUpdate awards the point by shotState, resets the shot counters and starts
 * resetAll. player1ScoreHandling and player2ScoreHandling mirror each other: points go 0, 15, 30,
 * 40, then deuce and advantage, then the round closes.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Text;
public class GamePlayManager : MonoBehaviour {
    public enum GameDifficulty
    {
        EASY,
        NORMAL,
        PROFFESIONAL
    };

    public enum GameMode
    {
        SERVICE,
        WIN,
        LOSS,
        FOUL,
        IN_PROGRESS,
        NONE
    };
    public enum Mode
    {
        QUICK_MATCH,
        TOURNAMENT,
        LEAGUE,
        LOCAL_MATCH
    };
    public enum ShotState
    {
        AI,
        PLAYER
    };
    public enum FoulType
    {
        NET,
        OUTSIDE,
        WRONG_SERVE,
        INVALID_SHOT,
        NOT_PLAY,
        NONE
    };

    public GameObject[] gameTutorial;
    public GameObject tutorialPopUp;
    public UILabel tutorPopUp;


    /// <summary>
    /// Final points of each side per round, appended when a round ends and emptied by
    /// resetAllMatchVariables.
    /// </summary>
    public static List<int> p1SetPoints = new List<int>();
    public static List<int> p2SetPoints = new List<int>();
    public static int player1Wins = 0;
    public static int player2Wins = 0;
    public static int totalRounds = 3;
    /// <summary>
    /// currentRound is the shown round and stops rising at totalRounds; tempRound keeps counting,
    /// and reaching totalRounds + 1 is what LateUpdate treats as all rounds played.
    /// </summary>
    public static int currentRound = 1;
    public static int tempRound = 1;

    public static GameMode gameMode = GameMode.SERVICE;
    public static FoulType foulType;
    public static GameDifficulty gameDifficulty = GameDifficulty.EASY;
    public static Mode mode = Mode.QUICK_MATCH;
    public static ShotState shotState;
    public static int shotNo = 0, FoulNo = 0, bounce = 0, ServeNo = 0, clickCount = 0;
    public static string prevMenu;

    /// <summary>
    /// AdvToP1 and AdvToAI mark who holds advantage at 40-40; the scoring methods set one only when
    /// both are false.
    /// </summary>
    public static bool AdvToP1 = false, AdvToAI = false, tutorial = true;
    public static int player1Points = 0, player2Points = 0;
    public static string AdvantageStatus;

    public static float initialTime;
    public static float finalTime;
    public static float resultantTime;
    public static float maxTime;
    public AudioClip applause;
    public static bool enableTime = false;

    // Resetting all Match variables 
    public static void resetAllMatchVariables() {
        player1Wins = 0;
        player2Wins = 0;
        player1Points = 0;
        player2Points = 0;
        currentRound = 1;
        tempRound = 1;
        clickCount = 0;
        ServeNo = 0;
        WallTrigger.ballBounceCount = 0;
        p1SetPoints.Clear();
        p2SetPoints.Clear();
         foulType = FoulType.NONE;
        AdvToP1 = false;
        AdvToAI = false;
        AdvantageStatus = string.Empty;
    }

    private void Start() {
        if (ControllerScript.isSoundOn()) {
            GetComponent<AudioSource>().mute = false;
        } else {
            GetComponent<AudioSource>().mute = true;
        }

            // Difficulty must be loaded before the branches below read it.
            getMode();
            tutorPopUp.text = ">Donot hit on yellow area";
            gameTutorial[0].SetActive(true);
            print("Mode: " + gameDifficulty);
            // Each harder level raises player1MaxSpeed and the AI speed and force ranges, and
            // shortens maxTime from 0.5 to 0.4 to 0.3.
            if (gameDifficulty == GameDifficulty.EASY) {
                Launcher.player1MinSpeed = 500;
                Launcher.player1MaxSpeed = 600;
                Launcher.player1MaxProjection = 162;
                enemyLauncher.aiMinSpeed = 3f;
                enemyLauncher.aiMaxSpeed = 8f;
                enemyLauncher.AIMinForce = 530;
                enemyLauncher.AIMaxForce = 570;
                enemyLauncher.AIMaxRun = 3f;
                maxTime = 0.5f;
            } else if (gameDifficulty == GameDifficulty.NORMAL) {
                Launcher.player1MinSpeed = 500;
                Launcher.player1MaxSpeed = 610;
                Launcher.player1MaxProjection = 163;
                enemyLauncher.aiMinSpeed = 5f;
                enemyLauncher.aiMaxSpeed = 8f;
                enemyLauncher.AIMinForce = 570;
                enemyLauncher.AIMaxForce = 600;
                enemyLauncher.AIMaxRun = 4f;
                maxTime = 0.4f;
            } else if (gameDifficulty == GameDifficulty.PROFFESIONAL) {
                Launcher.player1MinSpeed = 500;
                Launcher.player1MaxSpeed = 620;
                Launcher.player1MaxProjection = 168;
                enemyLauncher.aiMinSpeed = 7f;
                enemyLauncher.aiMaxSpeed = 15f;
                enemyLauncher.AIMinForce = 600;
                enemyLauncher.AIMaxForce = 640;
                enemyLauncher.AIMaxRun = 4f;
                maxTime = 0.3f;
            }
    }

    private void Update() {
    }
    /// <summary>
    /// Counts the tap, then steps through the hints by clickCount: 1 shows the second hint, 2 hides
    /// the popup, and any other value does nothing. gameTutorial needs at least two entries.
    /// </summary>
    public void tutorialOff() {
        clickCount++;
        if (clickCount == 1) {
            gameTutorial[0].SetActive(false);
            gameTutorial[1].SetActive(true);
            tutorPopUp.text = ">Swipe down to slower down shot speed.";
        } else if (clickCount == 2) {
            gameTutorial[1].SetActive(false);
            tutorialPopUp.SetActive(false);
        }
    }
    /// <summary>
    /// With totalRounds 3, (3 / 2) + 1 = 2 round wins end the match. If neither side reaches that
    /// but tempRound passes totalRounds, the side with more wins is chosen, and a tie goes to the
    /// AI.
    /// </summary>
    private void LateUpdate() {
        if (player1Wins >= ((totalRounds / 2) + 1)) {
            GamePlayManager.shotState = GamePlayManager.ShotState.PLAYER;
            ControllerScript.winningTeam = ControllerScript.team1;
            Application.LoadLevel("results");
        } else if (player2Wins >= ((totalRounds / 2) + 1)) {
            GamePlayManager.shotState = GamePlayManager.ShotState.AI;
            ControllerScript.winningTeam = ControllerScript.team2;
            Application.LoadLevel("results");
        } else if (tempRound == totalRounds + 1) {
            if (player1Wins > player2Wins) {
                shotState = ShotState.PLAYER;
            } else
                shotState = ShotState.AI;
            ControllerScript.winningTeam = (shotState == ShotState.PLAYER) ? ControllerScript.team1 : ControllerScript.team2;
            Application.LoadLevel("results");
        }
        // Player 1 scores when shotState is PLAYER, otherwise player 2 does. Switching back to
        // SERVICE keeps this block from running again for the same foul. A FOUL with foulType NONE
        // skips scoring but still resets.
        if(gameMode == GameMode.FOUL){
            if(foulType == FoulType.WRONG_SERVE || foulType == FoulType.INVALID_SHOT||foulType == FoulType.OUTSIDE ||foulType == FoulType.NOT_PLAY||foulType == FoulType.NET){
                HUDMenu.foulPop = true;
                if (shotState == ShotState.PLAYER) {
                    player1ScoreHandling();
                    GetComponent<AudioSource>().PlayOneShot(applause);
                } else {
                    player2ScoreHandling();
                }
                shotNo = 0;
                FoulNo = 0;
                ServeNo = 0;
                if (foulType == FoulType.INVALID_SHOT) {
                    GetComponent<AudioSource>().PlayOneShot(applause);
                }
            }
            gameMode = GameMode.SERVICE;
            StartCoroutine(resetAll());
        }
    }
    /// <summary>
    /// The zero-second wait defers the reset to a later frame. The ball is repositioned through the
    /// Launcher on the object tagged Player, and the HUD foul popup and status are cleared 1.5 s
    /// later.
    /// </summary>
    IEnumerator resetAll() {
        yield return new WaitForSeconds(0.0f);
        foulType = FoulType.NONE;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Launcher>().ResetBallPosition();
        yield return new WaitForSeconds(1.5f);
        HUDMenu.foulPop = false;
        HUDMenu.gameStatus = string.Empty;
    }
    /// <summary>
    /// Points go 0, 15, 30, then +10 to 40. Example: with player 1 at 30 and player 2 at 40, player
    /// 1 reaches 40, and equal scores with no advantage show DEUCE.
    /// </summary>
    public static void player1ScoreHandling() {
        if (player1Points < 30) {
            player1Points += 15;
            HUDMenu.gameStatus = "Your Point";
        } else if (player1Points == 30) {
            player1Points += 10;
            if (player2Points != player1Points) {
                HUDMenu.gameStatus = "GamePoint";
            } else if (player1Points == player2Points && AdvToAI == false && AdvToP1 == false) {
                HUDMenu.gameStatus = "DEUCE";
            }
        } else if (player1Points == 40 && player2Points == 40) {
            if (AdvToAI && AdvToP1 == false) {
                AdvToAI = false;
                AdvantageStatus = string.Empty;
                HUDMenu.gameStatus = "DEUCE!!!";
            } else if (AdvToP1 == false && AdvToAI == false) {
                AdvToP1 = true;
                AdvantageStatus = "A";
                HUDMenu.gameStatus = "GamePoint";
            } else {if (currentRound != totalRounds)
                    currentRound++;
                p1SetPoints.Add(player1Points);
                p2SetPoints.Add(player2Points);
                player1Wins++;
                tempRound++;
                AdvantageStatus = string.Empty;
                AdvToP1 = false;
                AdvToAI = false;
                player1Points = 0;
                player2Points = 0;
            }
        } else {
            if (currentRound != totalRounds)
                currentRound++;
            p1SetPoints.Add(player1Points);
            p2SetPoints.Add(player2Points);
            player1Wins++;
            tempRound++;
            AdvantageStatus = string.Empty;
            player1Points = 0;
            player2Points = 0;
        }
    }

    /// <summary>
    /// Mirror of player1ScoreHandling with the sides swapped; here a player 1 advantage is what
    /// gets cancelled, and round wins go to player2Wins.
    /// </summary>
    public static void player2ScoreHandling() {
        if (player2Points < 30) {
            player2Points += 15;
            HUDMenu.gameStatus = "Opponent Point";
        } else if (player2Points == 30) {
            player2Points += 10;
            if (player2Points != player1Points) {
                HUDMenu.gameStatus = "GamePoint";
            } else if (player1Points == player2Points && AdvToAI == false && AdvToP1 == false) {
                HUDMenu.gameStatus = "DEUCE";
            }
        } else if (player1Points == 40 && player2Points == 40) {
            if (AdvToP1 && AdvToAI == false) {
                AdvToP1 = false;
                AdvantageStatus = string.Empty;
                HUDMenu.gameStatus = "DEUCE!!!";
            } else if (AdvToP1 == false && AdvToAI == false) {
                AdvToAI = true;
                AdvantageStatus = "A";
                HUDMenu.gameStatus = "GamePoint";
            } else {if (currentRound != totalRounds)
                    currentRound++;
                p1SetPoints.Add(player1Points);
                p2SetPoints.Add(player2Points);
                player2Wins++;
                tempRound++;
                AdvantageStatus = string.Empty;
                AdvToP1 = false;
                AdvToAI = false;
                player1Points = 0;
                player2Points = 0;
            }
        }else {
            if (currentRound != totalRounds)
                currentRound++;
            p1SetPoints.Add(player1Points);
            p2SetPoints.Add(player2Points);
            player2Wins++;
            tempRound++;
            AdvantageStatus = string.Empty;
            player1Points = 0;
            player2Points = 0;
	    }
    }


    /// <summary>
    /// Reads the stored difficulty name, defaulting to EASY; Enum.Parse throws if the text is not a
    /// GameDifficulty name.
    /// </summary>
    public static void getMode() {
        string modeStr = PlayerPrefs.GetString("Difficulty", "EASY");
        gameDifficulty = (GameDifficulty)Enum.Parse(typeof(GameDifficulty), modeStr);
    }

    /// <summary>
    /// Stores the enum name so getMode can parse it back.
    /// </summary>
    public static void saveMode() {
        PlayerPrefs.SetString("Difficulty", gameDifficulty.ToString());
    }
}
