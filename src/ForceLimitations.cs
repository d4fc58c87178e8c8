/*
 * Handles the player's racket hitting the ball. A hit happens when a collider tagged BallDisable
 * or BallMove enters this trigger after a swipe, and the current foul is neither WRONG_SERVE nor
 * INVALID_SHOT. On a hit it stops the shot timer, clears the ball's motion, then applies the swipe
 * force and sideways angle from the static fields. Clearing isSwiped at the end means each swipe
 * produces at most one hit.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public class ForceLimitations : MonoBehaviour {
    public GameObject ball, shotStatus, myPlayer;
    public static bool isSwiped = false;
    public static Vector3 TotalForce;
    public static float angle;
    public AudioClip racketHit;

    private void Start() {
        if (ControllerScript.isSoundOn()) {
            GetComponent<AudioSource>().mute = false;
        } else {
            GetComponent<AudioSource>().mute = true;
        }

    }
    /// <summary>
    /// Returning IEnumerator makes Unity run this as a coroutine, so it can wait between clearing
    /// the ball's motion and pushing it, and later hide the status.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider col) {

        if (col.gameObject.tag.Equals("BallDisable") || col.gameObject.tag.Equals("BallMove")) {
            if ((GamePlayManager.foulType != GamePlayManager.FoulType.WRONG_SERVE) && (GamePlayManager.foulType != GamePlayManager.FoulType.INVALID_SHOT) && (isSwiped)) {
                GamePlayManager.enableTime = false;
                GamePlayManager.finalTime = Time.time;
                // Shot duration is the time from the moment initialTime was set until contact.
                GamePlayManager.resultantTime = GamePlayManager.finalTime - GamePlayManager.initialTime;
                shotStatus.SetActive(true);
                ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
                ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                ball.GetComponent<Transform>().rotation = Quaternion.identity;
                ball.gameObject.GetComponent<Rigidbody>().useGravity = false;
                ball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                // Pauses briefly after zeroing velocity and releasing constraints, before any new
                // force is applied.
                yield return new WaitForSeconds(0.005f);
                ball.GetComponent<Rigidbody>().AddForce(TotalForce, ForceMode.Force);
                // angle becomes a sideways x-axis impulse scaled by 0.1; for example, an angle of
                // 20 gives an impulse of 2 along x.
                ball.GetComponent<Rigidbody>().AddForce(new Vector3(angle, 0, 0) * 0.1f, ForceMode.Impulse);
                GetComponent<AudioSource>().PlayOneShot(racketHit);
                GamePlayManager.bounce = 0;
                GamePlayManager.shotState = GamePlayManager.ShotState.PLAYER;
                ball.gameObject.GetComponent<Rigidbody>().useGravity = true;
                isSwiped = false;
                yield return new WaitForSeconds(1.0f);
                shotStatus.SetActive(false);
            }
        }
    }
}
