/*
 * Moves the player character to a clicked target and back. Other scripts set the static
 * targetObjectName, targetAction, targetClicked and moveForward. Update then steps toward the
 * target, applies the action on arrival, and returns to the position taken on the first frame.
 * Arrival is detected when one frame's step would reach or pass the remaining distance. A "slap"
 * slows the character and the pedestrian, and two overlapping coroutines cost 10 health and shake
 * the sprite. render and shake are static switches, and game.pauseGame clears shake.
 */
using UnityEngine;
using System.Collections;

public class hobo : MonoBehaviour
{
    private float preSetSpeed;
    public static bool targetSlap;
    public static string targetAction;
    public static bool targetFood;
    public static bool shake;
    public static bool weFought;
    private Vector3 start;
	/// <summary>
	/// Copied once at creation. Later changes to game.hoboSpeed reach it only when a slap coroutine
	/// reassigns it.
	/// </summary>
	private float speed = game.hoboSpeed;
	public static string targetObjectName = string.Empty;
	public string thisType = "hobo";
	public static bool targetClicked = false;
	private Vector3 targetPosition;
	private bool haveMoved = false;
	public static bool moveForward = true;
	private bool startSet = false;
    public AudioClip slapAudio;
    public AudioClip coinAudio;
    public AudioClip foodAudio;
    public AudioClip hotdogAudio;
    public static bool render = true;
    private bool animationStateSet = false;
    private Animator animator;

    // Use this for initialization
    void Start()
    { 
        animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update()
	{
        // The animator stays off until a target is clicked and is switched off again on the return
        // home, so the walk animation plays only during a trip.
        if(animationStateSet == false)
        {
        animator.enabled = false;
        animationStateSet = true;
        }
		if(render == false)
		{
			renderer.enabled = false;
		}
		
		if(render == true)
		{
			renderer.enabled = true;
		}
	
        if(shake == true && game.gameOver == false)
        {
		transform.position += Random.insideUnitSphere/10;
        }
	
		// The home position is captured on the first Update; the return leg walks back to it.
		if(startSet == false)
		{
            start = transform.position;
            startSet = true;
		}
		
		if(targetClicked == true)
		{
			animator.enabled = true;
			if(moveForward == true)
			{
				// The target is looked up by name every frame on the outbound leg, so a moving
				// target is followed.
				targetPosition = GameObject.Find(targetObjectName).transform.position; 
			}
			
			if(moveForward == false)
			{
				targetPosition = start;
			}
		}
		
		if(targetClicked == true)
		{
            Vector3 dir = (targetPosition-transform.position); //direction vector3
            float dist = dir.magnitude; //distance float
            dir = dir.normalized; //calculating direction
            float distThisFrame = speed*Time.deltaTime; //size of step as coordinates
         
            // Example: speed 5 at 0.02 s per frame is a 0.1 step, so arrival fires once less than
            // 0.1 remains. The step below is still taken, even past the target.
            if(distThisFrame > dist) //distance in space less than filled
            {  
            
            if (weFought == true)
            {
            targetClicked = false;
            weFought = false;
            }
            if(targetAction == "slap") //only when we slap
            {
            GameObject getTarget = GameObject.Find (targetObjectName);
			pedestriannew script = getTarget.GetComponent<pedestriannew>();
			preSetSpeed = speed;
            script.slowDown = true;
            speed = 1.0f;
            StartCoroutine(shakeTime()); 
            StartCoroutine(slowDownRoutine());
            script.slapAnim = true;
            }
            // Checked before the moveForward flip below, so the outbound arrival does not also end
            // the trip in the same frame. On the outbound arrival moveForward turns false and
            // haveMoved is set. On reaching home, haveMoved ends the trip.
            if(haveMoved == true)
            {
            moveForward = false;
			targetClicked = false;
            haveMoved = false;
            animator.enabled = false;
            }
         if(moveForward == true)
         {
         moveForward = false;
         haveMoved = true;
         }
         
         GameObject currentObject = GameObject.Find (targetObjectName);
         Vector3 currentObjectPos = currentObject.transform.position;
         float distanceCheck = Vector3.Distance(currentObjectPos, transform.position);
         
         // Only the outbound arrival applies an action, since targetPosition still differs from
         // start then. The distance is measured to the target object itself.
         if(distanceCheck > 0 && targetPosition != start)
         {
         if(targetAction == "coin")
         {
         // Adds cpc coins, which is 1 with game's per-frame setting.
         game.coinCount = game.coinCount + game.cpc;
         if(game.audioBool == true)
        {
         audio.clip = coinAudio;
         audio.Play();
        }
         Instantiate(Resources.Load("RisingText"), transform.position, transform.rotation);
         }
         
         if(targetAction == "food")
         {
         game.globalHealth = game.globalHealth + game.hpc;
         if(game.audioBool == true)
        {
         audio.clip = foodAudio;
         audio.Play();
        }
         Instantiate(Resources.Load("RisingTextFood"), transform.position, transform.rotation);
         }
         
         if(targetAction == "hotdog")
         {
         game.globalHealth = game.globalHealth + game.hotdoghpc;
         
         if(game.audioBool == true)
        {
         audio.clip = foodAudio;
         audio.Play();
        }
         Instantiate(Resources.Load("RisingTextFood"), transform.position, transform.rotation);
         // A hotdog costs 2 coins. hotdogstand sends "hotdog" only when at least 2 coins are held.
         game.coinCount = game.coinCount-2;
         }
         
         if(targetAction == "nocoin")
         {
         Instantiate(Resources.Load("RisingTextNoCoin"), transform.position, transform.rotation);
         }
         
         }
 				
           // Clearing the action makes each action apply once per trip.
           targetAction = null;  
                  
            }
            transform.Translate(dir*distThisFrame); //moving the object towards target
            
		}
	}
	
	/// <summary>
	/// The second restore point of a slap, 1.5 s after it starts, the same moment shakeTime ends.
	/// </summary>
	IEnumerator slowDownRoutine() {
    yield return new WaitForSeconds(1.5f);
    speed = game.hoboSpeed;
    shake = false;
    }
    
    
    /// <summary>
    /// The slap hits after 0.5 s and takes 10 health, then after another second restores the speed
    /// from game.hoboSpeed, as slowDownRoutine does.
    /// </summary>
    IEnumerator shakeTime() {
    yield return new WaitForSeconds(0.5f);
    shake = true;
    
        Instantiate(Resources.Load("RisingTextSlap"), transform.position, transform.rotation);
        if(game.audioBool == true)
        {
        audio.clip = slapAudio;
        audio.Play();
        }
		game.globalHealth = game.globalHealth - 10;
    
    
    
    yield return new WaitForSeconds(1f);
    speed = game.hoboSpeed;
    shake = false;
    }
    
    /// <summary>
    /// targetSlap and targetAction are left as they are.
    /// </summary>
    public static void resetStaticVars()
    {
    targetFood = false;
    weFought = false;
	moveForward = true;
	targetClicked = false;
    targetObjectName = string.Empty;
	render = true; 
    shake = false;
    }
}
