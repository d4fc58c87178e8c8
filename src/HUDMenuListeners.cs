/*
 * Copies GamePlayManager's static score state into the HUD labels every frame, and its exit button
 * loads the main menu scene.
 */
using UnityEngine;

public class HUDMenuListeners : MonoBehaviour
{
    public UILabel p1Points, aiPoints, p1Wins, aiWins, rounds;

    private void Start()
    {

    }
    void onMouseDown()
    {
    }
    private void Update()
    {
        // The advantage marker is appended only to the side whose flag is set; for example, 40
        // with AdvantageStatus "A" shows 40A.
        if (GamePlayManager.AdvToP1)
        {
            p1Points.text = string.Empty + GamePlayManager.player1Points + GamePlayManager.AdvantageStatus;
        }
        else
        {
            p1Points.text = string.Empty + GamePlayManager.player1Points;
        }
        if (GamePlayManager.AdvToAI)
        {
            aiPoints.text = string.Empty + GamePlayManager.player2Points + GamePlayManager.AdvantageStatus;
        }
        else
        {
            aiPoints.text = string.Empty + GamePlayManager.player2Points;
        }

        p1Wins.text = string.Empty + GamePlayManager.player1Wins;
        aiWins.text = string.Empty + GamePlayManager.player2Wins;
        rounds.text = string.Empty + GamePlayManager.currentRound;
    }
    public void ExitBtn()
    {
        Application.LoadLevel("MainMenuScene");
    }
}
