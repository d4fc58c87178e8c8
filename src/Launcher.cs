/*
 * Turns a swipe on the ball into a shot and resets the ball for each serve. The ball's tag holds
 * the state: Update arms a BallDisable ball into BallMove while a return is allowed, PlayCode
 * records the first touch's points until it ends, and TouchEndPart turns start, end and elapsed
 * time into an angle and power that reach Launch through a coroutine. Launch either pushes the
 * rigidbody directly or stores the force in ForceLimitations, depending on mode and round.
 * ResetBallPosition picks the serve side, places ball and players, and clears the stored swipe.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Launcher : MonoBehaviour {

    public Transform projectileSpawn;
    public static float addForceValue = 0;
    /// <summary>
    /// Screen points of the current swipe, from touch begin to end; calculateAddForce reads its
    /// first, middle and last entries.
    /// </summary>
    public List<Vector3> storePoints;
    private float swipePowerScale = 0.5f;
    public float minSwipeTime = 0.23f;
    public float maxSwipeTime = 1.1f;
    public int maxVerticalLaunchForce = 250;
    public Vector2 throwVelocity = new Vector2(150, 5);
    /// <summary>
    /// Shared gate: set after a reset or when the ball leaves the net, cleared once a shot is
    /// launched; Update only arms the ball while it is true.
    /// </summary>
    public static bool canReturn = false;
    private Vector3 ballInitialPosition;

    // getter All game object
    public GameObject forceOptimizer,
                      myPlayer,
                      serveArrow,
                      aiPlayer;

    /** Racket Eff **/
    public AudioClip racketHit;

    private static Launcher myInstance;
    
    private float ballXpos;
    /// <summary>
    /// Side of the last serve, "right" or "left"; ResetBallPosition reads it to choose the next
    /// side.
    /// </summary>
    private string serve;
    
    public static int xPlayerPosition;
    
    public GameObject currentProjectile;
    public GameObject ball;
    public GameObject checkPosition;

    private float screenWitdh
        , reflectAngle
        
        /** Hit Settings **/ 
        , startTouchTime
        , difference

        /** Racket Configuration **/
        , minSwipeDistance
        , maxSwipeDistance
        , minPossibleSwipe
        , maxPossibleSwipe
        , slowThrow;

    private Vector2 touchStartPosition;

    /// <summary>
    /// Shared limits: min and max speed clamp the stored forward force in Launch, and max
    /// projection is the lower bound of its random lift.
    /// </summary>
    public static int 
        player1MinSpeed
        , player1MaxSpeed
        , player1MaxProjection;

    public static bool hit;
    private int tooSlowSwipes;

    public bool keepLaunching;

    private Ray ray;
    private RaycastHit[] hits;
    
    private float swipeScaleFactor;
    
    private float lastThrowAngle;
    /// <summary>
    /// Swipe power clamped to 0.03–0.11; Launch multiplies it by 50, giving a 1.5–5.5 factor on the
    /// forward force.
    /// </summary>
    private float lastOverallSwipe;
    private Vector2 lastThrowVelocity;
        
    private bool isMousePressed;

    public static Launcher GetInstance {
        get {
            return myInstance;
        }
    }

	// Use this for initialization
	void Start () {
        serve = "right";
        if (ControllerScript.isSoundOn())
                GetComponent<AudioSource>().mute = false;
        else
            GetComponent<AudioSource>().mute = true;

        canReturn = false;
        serveArrow.SetActive(false);
        GamePlayManager.shotState = GamePlayManager.ShotState.PLAYER;
        GamePlayManager.foulType = GamePlayManager.FoulType.NONE;

        ball.gameObject.GetComponent<ConstantForce>().enabled = false;

        
        screenWitdh = Screen.width;
        throwVelocity = new Vector2(150f, 5f);

        // For a 1920-pixel-wide screen this gives a 96-pixel minimum swipe and about 1477 pixels
        // maximum.
        minSwipeDistance = screenWitdh / 20;
        maxSwipeDistance = screenWitdh / 1.3f;

        minPossibleSwipe = minSwipeTime / maxSwipeTime;
        maxPossibleSwipe = maxSwipeDistance / swipeScaleFactor / minSwipeTime;

        minSwipeTime = 0.23f;
        maxSwipeTime = 1.1f;
        
        swipeScaleFactor = 75f;
        // Final power cap used by TouchEndPart; it replaces the value computed above.
        maxPossibleSwipe = 15f;

        storePoints = new List<Vector3>();
        // Kept so ResetBallPosition can return the ball here before serveSet moves it to a serve
        // spot.
        ballInitialPosition = ball.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	    
        // Launch clears canReturn, so a ball already in flight cannot be armed again.
        if (canReturn && Input.GetMouseButton(0) && ball.gameObject.tag.Equals("BallDisable"))
        {
            serveArrow.SetActive(false);
            if (GamePlayManager.enableTime)
                GamePlayManager.initialTime = Time.time;

            castRay();
        }

        // Runs every frame but does nothing unless the ball is in BallMove.
        PlayCode();
	}

    void castRay()
    {
        Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit1;
        // Whether or not the ray hits the ball's collider, the tag becomes BallMove, so a press
        // anywhere arms the shot.
        if (ball.gameObject.GetComponent<Collider>().Raycast(ray1, out hit1, 1000.0f))
            ball.gameObject.tag = "BallMove";
        else
            ball.gameObject.tag = "BallMove";
    }

    private void PlayCode()
    {
        if (ball.gameObject.tag.Equals("BallMove")) {

            // Gets touch count on the screen
            int count = Input.touchCount;

            if (count > 0) { // if grater than 0, execute the switch
                // Only the first touch is tracked; Stationary and Canceled phases add nothing, and
                // a canceled touch leaves the ball in BallMove.
                Touch touch = Input.GetTouch(0);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        storePoints.Add(Input.mousePosition);
                        touchStartPosition = touch.position;
                        startTouchTime = Time.time;

                        ray = Camera.main.ScreenPointToRay(touch.position);

                        break;

                    case TouchPhase.Moved:
                        storePoints.Add(Input.mousePosition);
                        break;
                    case TouchPhase.Ended:
                        storePoints.Add(Input.mousePosition);
                        // The ball leaves BallMove there, so later phases are ignored until the
                        // next arming.
                        TouchEndPart();
                        break;

                }
            
            }

        }
    }

    /// <summary>
    /// Example: a 300-pixel upward swipe in 0.5 s gives 300 / (0.5 × 100) = 6, divided by 75 is
    /// 0.08, under the cap of 15 and inside the 0.03–0.11 band kept for Launch.
    /// </summary>
    public void TouchEndPart()
    {
        isMousePressed = false;

        Vector2 touchEndPosition = Input.mousePosition;

        float swipeTime = Time.time - startTouchTime;
        // A flick faster than 0.23 s is scored as 0.23 s, and a drag longer than 1.1 s as 1.1 s.
        float _swipeTime = Mathf.Clamp(swipeTime, minSwipeTime, maxSwipeTime);

        float angle = ThrowAngle(touchStartPosition, touchEndPosition);

        float swipeDistance = Vector2.Distance(touchStartPosition, touchEndPosition);

        // Screen y grows upward, so this is a downward swipe of more than 10 pixels: it takes 80
        // off the stored forward force, flips the angle in Launch and sends the enemy forward.
        if (touchStartPosition.y - touchEndPosition.y > 10) {

            slowThrow = 80f;
            reflectAngle = - 1.0f;

            // Move the Enemy player
            enemyLauncher.isEnemyMoveForward = true;
        }
        else {
            slowThrow = 0f;
            reflectAngle = 1.0f;
        }

        float overallSwipe = (swipeDistance / (_swipeTime * 100));
        overallSwipe /= swipeScaleFactor;
        // sxcaleFactor is 75

        if (overallSwipe > maxPossibleSwipe) // MaxPossibleSwipe is limited to 15
            overallSwipe = maxPossibleSwipe;

        // Short swipes launch nothing and only count as too slow; either way the ball returns to
        // BallDisable below.
        if (swipeDistance >= minSwipeDistance)
        {
            // Launch runs one coroutine yield later, always with the throwVelocity field.
            ball.GetComponent<SphereCollider>().radius = 0.5f;
            // Launch the ball with angle, overallSwipe, trowVelocity
            StartCoroutine(AdjustedLaunch(angle, overallSwipe, throwVelocity));

            lastThrowAngle = angle; // the angle of the throw either +, -

            // store the last overall swipe before the penalities are applied
            lastOverallSwipe = overallSwipe;

            lastOverallSwipe = Mathf.Clamp(lastOverallSwipe, 0.03f, 0.11f);
            
            lastThrowVelocity = throwVelocity;
            keepLaunching = true;
        }
        else {
            print("slow swipe");
            tooSlowSwipes++;
        }

        ball.gameObject.tag = "BallDisable";
    }

    /// <summary>
    /// Sets addForceValue from how far the swipe's middle point strays sideways from its first, if
    /// the last point does not swing back past that plus half a segment. On a 1080-pixel screen:
    /// segment 108, threshold 54, factor 27/108 = 0.25, so a 100-pixel leftward drift gives -25 and
    /// a rightward one +25. Otherwise the value is left unchanged; at least one stored point is
    /// needed.
    /// </summary>
    public void calculateAddForce()
    {

        Vector3 midPos = storePoints[storePoints.Count / 2];
        Vector3 firstPos = storePoints[0];
        Vector3 lastPos = storePoints[storePoints.Count - 1];

        int segment = Screen.width / 10;

        if ((firstPos.x - midPos.x >= segment / 2) && ((lastPos.x - midPos.x) < (firstPos.x 
                    - midPos.x  + (segment / 2)))){

             float numerator = firstPos.x - midPos.x;
             float denominator = segment / 4;

             addForceValue =  ((denominator / segment) * numerator);
             addForceValue = -addForceValue;
        }
        else if (((midPos.x - firstPos.x) >= segment / 2) && ((lastPos.x - midPos.x) < (midPos.x 
                    - firstPos.x  + (segment / 2)))) {

             float numerator = midPos.x - firstPos.x;
             float denominator = segment / 4;
             addForceValue =  ((denominator / segment) * numerator);
        }
    }

    IEnumerator AdjustedLaunch(float angle, float swipePower, Vector2 swipeVelocity){
        yield return new WaitForSeconds(0f);
        
        Launch(angle, swipePower, swipeVelocity);
    }

    public void Launch(float angle, float swipePower) {
        Launch(angle, swipePower, throwVelocity);
    }

    private void Launch(float angle, float swipePower, Vector2 swipeVelocity) {

        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        // Integer overload, so the lift runs from player1MaxProjection up to 169.
        int tempProjection = Random.Range(player1MaxProjection, 170);
		
        // Without a current projectile nothing is launched and no state changes.
        if (currentProjectile){ 
            
            // Local match, odd round: force goes straight onto the rigidbody. With throwVelocity
            // 150 that is forward.x × 150 sideways, forward.y + 170 up and forward.z × 555
            // forward, plus a sideways impulse of a tenth of the angle.
            if ((GamePlayManager.mode == GamePlayManager.Mode.LOCAL_MATCH) && (GamePlayManager.currentRound % 2) == 1) {

                forceOptimizer.SetActive(false);
                currentProjectile.GetComponent<Rigidbody>().AddForce(projectileSpawn.forward.x * swipeVelocity.x
                    , projectileSpawn.forward.y + 170, projectileSpawn.forward.z * swipeVelocity.x * 3.7f, ForceMode.Force);
                
                currentProjectile.GetComponent<Rigidbody>().AddForce(new Vector3(angle, 0, 0) * 0.1f, ForceMode.Impulse);

                
                // Add Hit Sound on Racket
                GetComponent<AudioSource>().PlayOneShot(racketHit);
                
                // add ServeNo one for identity
                GamePlayManager.ServeNo++;
                GamePlayManager.shotState = GamePlayManager.ShotState.PLAYER;

                ForceLimitations.isSwiped = false;
            
            }
            else {
                // Otherwise the force is only stored in ForceLimitations with isSwiped set. Its
                // forward part is |forward.z × 150 × power × 50| clamped to the player speed
                // limits, minus slowThrow; forward.z 1 and power 0.08 give 600 before clamping.
                ForceLimitations.isSwiped = true;
                ForceLimitations.TotalForce = new Vector3(projectileSpawn.forward.x * swipeVelocity.x,
                                                          projectileSpawn.forward.y + tempProjection, 
                                                          Mathf.Clamp(Mathf.Abs(projectileSpawn.forward.z * 
                                                          swipeVelocity.x * (lastOverallSwipe * 50)), player1MinSpeed, player1MaxSpeed) - slowThrow);

                ForceLimitations.angle = angle * reflectAngle;
            }

            // Both branches then disarm the ball, turn gravity on, mark play in progress, count
            // the shot and reset bounces.
            canReturn = false;
            ball.gameObject.tag = "BallDisable";
            ball.gameObject.GetComponent<Rigidbody>().useGravity = true;
            GamePlayManager.gameMode = GamePlayManager.GameMode.IN_PROGRESS;
            
            // Shot No Control
            GamePlayManager.shotNo ++;
            

            GamePlayManager.bounce = 0;
        }
        
    }
    
    /// <summary>
    /// Swipe angle from vertical in degrees, positive when the swipe moves right and negative when
    /// left: 100 pixels right and 100 up give atan(1) = 45, 100 left gives -45. With no vertical
    /// movement the ratio is infinite and the angle is 90.
    /// </summary>
    private float ThrowAngle(Vector2 Point1, Vector2 Point2) {
        float maxAngle = 90f;
        float minAngle = -maxAngle;

        float horizontalDistance;
        if (Point1.x < Point2.x)
        {
            horizontalDistance = Mathf.Abs(Point1.x - Point2.x);
        }
        else
        {
            horizontalDistance = Mathf.Abs(Point2.x - Point1.x);
        }

        float verticalDistance = Mathf.Abs(Point1.y - Point2.y);
        float angle = Mathf.Atan(horizontalDistance / verticalDistance);
        
        angle *= Mathf.Rad2Deg;
        
        if (Point1.x > Point2.x)
        {
            angle *= -1f;
        }

        if (angle < minAngle)
        {
            angle = minAngle;
        }
        else if (angle > maxAngle)
        {
            angle = maxAngle;
        }

        return angle;
    }

    // Serve arrow and setup control functions
    private void serveLeft() {
        // Moves the serve spot, check marker and arrow to the left; serveRight mirrors every x and
        // the arrow's yaw.
        serve = "left";
        ballXpos = -0.5f;
        checkPosition.transform.position = new Vector3(-3.24f, checkPosition.transform.position.y, checkPosition.transform.position.z);
        serveArrow.transform.position = new Vector3(-0.6f, serveArrow.transform.position.y, serveArrow.transform.position.z);
        serveArrow.gameObject.GetComponent<TweenPosition>().from.x = -0.5f;
        serveArrow.gameObject.GetComponent<TweenPosition>().to.x = 0.27f;
        serveArrow.gameObject.GetComponent<TweenPosition>().from.y = 0.5f;
        serveArrow.gameObject.GetComponent<TweenPosition>().to.y = 1.14f;

        serveArrow.GetComponent<Transform>().rotation = Quaternion.Euler(85f, 28f, 180f);
    }

    private void serveRight() {
        serve = "right";
        ballXpos = 0.5f;
        checkPosition.transform.position = new Vector3(3.24f, checkPosition.transform.position.y, checkPosition.transform.position.z);
        serveArrow.transform.position = new Vector3(0.6f, serveArrow.transform.position.y, serveArrow.transform.position.z);
        serveArrow.gameObject.GetComponent<TweenPosition>().from.x = 0.5f;
        serveArrow.gameObject.GetComponent<TweenPosition>().to.x = -0.27f;
        serveArrow.gameObject.GetComponent<TweenPosition>().from.y = 0.5f;
        serveArrow.gameObject.GetComponent<TweenPosition>().to.y = 1.14f;

        serveArrow.GetComponent<Transform>().rotation = Quaternion.Euler(85f, -28f, 180f);
    }

    /// <summary>
    /// Local match, even round: the AI serves from z 6, standing at the ball's x with the player
    /// mirrored and input closed. Otherwise the player serves from z -6.3 with the AI diagonally
    /// opposite at -ballXpos.
    /// </summary>
    private void serveSet() {

        // Check if the second round is being played
        if ((GamePlayManager.mode == GamePlayManager.Mode.LOCAL_MATCH) && (GamePlayManager.currentRound % 2) == 0)
        {
            ball.transform.position = new Vector3(ballXpos, 1, 6);
            aiPlayer.transform.position = new Vector3(ball.transform.position.x, 0.15f, 6.88f);
            GamePlayManager.shotState = GamePlayManager.ShotState.AI;

            myPlayer.transform.position = new Vector3(-ball.transform.position.x, myPlayer.transform.position.y
                    , myPlayer.transform.position.z);

            enemyLauncher.isAIServe = true; 
            serveArrow.SetActive(false);
            Launcher.canReturn = false;
        }
        else
        {
            serveArrow.SetActive(true);
            aiPlayer.transform.position = new Vector3(-ballXpos, 0.15f, 6.88f);
            ball.transform.position = new Vector3(ballXpos, 0.8f, -6.3f);
            GamePlayManager.shotState = GamePlayManager.ShotState.PLAYER;
        }
    }

    /// <summary>
    /// The side is picked before foulType is cleared: with no foul it alternates, after a foul the
    /// same side repeats. serveSet then uses the ballXpos set there, so this order matters.
    /// </summary>
    public void ResetBallPosition() {

        forceOptimizer.SetActive(false);
        GamePlayManager.bounce = 0;

        // Lets Update arm the ball again, unless serveSet turns it off for an AI serve.
        canReturn = true;
        GamePlayManager.gameMode = GamePlayManager.GameMode.SERVICE;
        Debug.Log("Reset");
        ball.gameObject.GetComponent<Rigidbody>().useGravity = false;
        ball.transform.position = ballInitialPosition;

        if (GamePlayManager.foulType == GamePlayManager.FoulType.NONE)
        {
            if (serve.Equals("right"))
                this.serveLeft();
            else
                this.serveRight();
        }
        else
        {
            if (serve.Equals("right"))
                this.serveRight();
            else
                this.serveLeft();
        }

        GamePlayManager.foulType = GamePlayManager.FoulType.NONE;

        serveSet();

        ball.gameObject.GetComponent<ConstantForce>().enabled = false;

        addForceValue = 0f;
        

        // Drops the last swipe so calculateAddForce only sees the next one.
        storePoints.Clear();
        ball.gameObject.tag = "BallDisable";
        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        ball.transform.rotation = Quaternion.Euler(Vector3.zero);

        enemyLauncher.isEnemyMoveForward = false;
    }
}
