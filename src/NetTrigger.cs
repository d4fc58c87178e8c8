/*
 * Reacts to the ball at the net. Entering the trigger during a player shot starts the AI moving at
 * a random speed and marks play in progress. Leaving the net's collision allows a return and
 * flashes the foul strip red: on the first shot it counts a foul, on later shots it records a net
 * foul and holds the red for 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class NetTrigger : MonoBehaviour {

    public GameObject foulStrip;
	
	public void OnTriggerEnter(Collider coll) {

        if ((GamePlayManager.shotState == GamePlayManager.ShotState.PLAYER)) {

            // AI movement control
            enemyLauncher.isEnemyMove = true;
            enemyLauncher.aiSpeed = Random.Range(enemyLauncher.aiMinSpeed, enemyLauncher.aiMaxSpeed);
            
            GamePlayManager.gameMode = GamePlayManager.GameMode.IN_PROGRESS;
        }
    }

    public IEnumerator OnCollisionExit(Collision col)
    {
        if (GetComponent<Collider>().name == "net")
        {
            if ((col.gameObject.tag.Equals("BallDisable")) || col.gameObject.tag.Equals("BallMove"))
            {
                Launcher.canReturn = true;
                
                foulStrip.gameObject.GetComponent<Renderer>().material.color = Color.red;
                
                // For shot 1 or below there is no wait, so the strip turns white again in the same
                // frame.
                if (GamePlayManager.shotNo == 1)
                {
                    GamePlayManager.FoulNo++;
                }
                else if (GamePlayManager.shotNo > 1)
                {
                    GamePlayManager.foulType = GamePlayManager.FoulType.NET;
                    yield return new WaitForSeconds(0.5f);
                }
                foulStrip.gameObject.GetComponent<Renderer>().material.color = Color.white;
            }

        }
    }

}
