/*
 * Moves a pedestrian back and forth between its start and its target, and sets the Animator's
 * "animation" integer to match its heading. Each instance registers its name with enemyhobo once.
 * A static timer shared by all instances now and then marks one pedestrian to detour to a random
 * bin from binNames, and arriving there sets that bin's binFull. A click sends hobo toward it to
 * either slap or beg. resetStaticVars clears the shared bin state.
 */
using UnityEngine;
using System.Collections;

public class pedestriannew : MonoBehaviour {

	
	public Transform target;
	public float speed = 3f;
	/// <summary>
	/// This is static, so every Start overwrites it with 1, 2 or 3, because the int Random.Range
	/// excludes 4.
	/// </summary>
	public static int coinsLeft;
	private bool isTargetBin;
	private string targetBin;
	private float preSetSpeed;
	public bool slowDown;
	private Vector3 start;
	private Vector3 actualTarget;
	private bool startSet;
	private bool targetSet;
	public bool slapAnim;
	private int moves;
	private bool doWeBin;
	private Animator animator;
	public bool facingForward = true;
	public string thisType = "pedestrian";
	private bool enemyHoboSet;
	private bool walkSet;
	public static int binCount = 0;
	/// <summary>
	/// placeBinObject only picks from indices 0 to binCount-1 of this 20-slot array.
	/// </summary>
	public static string[] binNames = new string[20];
	private bool alreadySlapped;
	/// <summary>
	/// This is shared across instances, so only one startBinTimer waits at a time. The first Update
	/// to see false starts it, and the timer clears the flag when it ends.
	/// </summary>
	public static bool binCycleEnd = false;
	

	void Start () 
	{
		animator = GetComponent<Animator>();
		coinsLeft = Random.Range(1, 4);
	}
	
	void Update () 
	{
		
		if(walkSet != true)
		{
            WalkForward();
			walkSet = true;
		}
		
		if(enemyHoboSet != true)
		{

			// This writes at the current count and then advances it, once per instance.
			enemyhobo.pedestrianNames[enemyhobo.pedestrianCount] = transform.name;
			enemyhobo.pedestrianCount++;
			enemyHoboSet = true;
			
		}
		
		if(slapAnim)
		{
			if(facingForward)
			{
				// For example, facing forward on an odd count (heading back to start) picks 3.
				if(moves % 2 != 0) { animator.SetInteger("animation", 3); }
				if(moves % 2 == 0) { animator.SetInteger("animation", 1); }
			}
			
			if(facingForward == false)
			{
				if(moves % 2 != 0) { animator.SetInteger("animation", 1); }
				if(moves % 2 == 0) { animator.SetInteger("animation", 3); }
			}
			
			slapAnim = false;

		}
		
		if(binCycleEnd != true)
		{
			
			StartCoroutine(startBinTimer());
			binCycleEnd = true;
		}
		
		if(slowDown)
		{

			// The original speed, saved at the first slowdown, is restored one second later by
			// slowDownRoutine.
			if(preSetSpeed == 0) { preSetSpeed = speed; }
			speed = 1f;
			// preSetSpeed stays nonzero after the first slowdown. Later slowdowns therefore keep
			// restoring that first saved speed, each after its own one-second wait.
			StartCoroutine(slowDownRoutine());
			slowDown = false;
		}
		if(targetSet != true) { actualTarget = target.position; targetSet = true; }
		if(startSet != true) { start = transform.position; startSet = true; }
		Vector3 dir = actualTarget - transform.position;
		float magnitude = dir.magnitude;
		dir = dir.normalized;
		float distance = speed * Time.deltaTime;
		if(distance > magnitude) 
		{
			moves++;
			
			if(facingForward)
			{
				if(moves % 2 != 0) { actualTarget = start; WalkBackward(); }
				if(moves % 2 == 0) { actualTarget = target.position; WalkForward(); }
			}
			if(facingForward == false)
			{
				// The parity flips when facing backward: the first arrival (moves 1) heads to
				// target.position again.
				if(moves % 2 == 0) { actualTarget = start; WalkBackward(); }
				if(moves % 2 != 0) { actualTarget = target.position; WalkForward(); }
			}
			// The bin flag set by startBinTimer is acted on only at an arrival, so the detour
			// starts after the current leg ends.
			if(doWeBin == true)
			{
				StartCoroutine(placeBinObject());
				doWeBin = false;			
			}
			// The parity block above has already set the next leg, so after marking the bin the
			// pedestrian carries on walking.
			if(isTargetBin == true)
			{
				
				GameObject newBin = GameObject.Find(targetBin);
				TrashBin structure = newBin.GetComponent<TrashBin>();
				if(game.audioBool == true) { audio.Play(); }
				structure.binFull = true;
				isTargetBin = false;
			}
		}


		transform.Translate(dir * distance);
	}
	
	IEnumerator slowDownRoutine()
	{
		yield return new WaitForSeconds(1);
		speed = preSetSpeed;
	}
	
	IEnumerator placeBinObject()
	{
		
		float placeBinTime = Random.Range(0f, 1f);
		// The bin's position is looked up before the random wait, and the detour target is applied
		// only after it.
		int binToUse = Random.Range(0, binCount);
		Vector3 binTarget = GameObject.Find(binNames[binToUse]).transform.position;
		yield return new WaitForSeconds(placeBinTime);
		isTargetBin = true;
		targetBin = binNames[binToUse];
		actualTarget = binTarget;
	}
	
	IEnumerator startBinTimer()
	{
	
		var placeBinTime = Random.Range(game.pedestrianBinPlaceUpper, game.pedestrianBinPlaceLower);
		yield return new WaitForSeconds(placeBinTime);
		
		doWeBin = true;
		// Clearing the shared flag lets the next Update of any instance start a new timer.
		binCycleEnd = false;

	}
	
	void OnMouseOver() 
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			
			hobo.targetObjectName = transform.gameObject.transform.name;
			hobo.targetClicked = true;
			hobo.moveForward = true;
			// Results above 7 send the vagrant to take a slap, and results up to 7 send it to beg
			// a coin.
			int slapOrCoinChance = Random.Range(0, game.pedestrianSlapOrCoinUpper);
			if(slapOrCoinChance > 7){ hobo.targetAction = "slap"; alreadySlapped = true; }
			// For example, if the upper bound were 10, results 8 and 9 give two slaps in ten.
			if(slapOrCoinChance <= 7){ hobo.targetAction = "coin"; alreadySlapped = false; }
		}
	
	}
	
    /// <summary>
    /// Facing forward uses 0 toward the target, and WalkBackward mirrors this with 2.
    /// </summary>
    private void WalkForward()
    {
        if(facingForward)
        {
            animator.SetInteger("animation", 0);

        }
        if(facingForward == false)
        {
            animator.SetInteger("animation", 2);

        }
        
    }
    
    private void WalkBackward()
    {
        if(facingForward)
        {
            animator.SetInteger("animation", 2);

        }
        if(facingForward == false)
        {
            animator.SetInteger("animation", 0);
        }
    }
    
    /// <summary>
    /// coinsLeft is not touched here.
    /// </summary>
    public static void resetStaticVars()
    {
        binCount = 0;
        binNames = new string[20];
        binCycleEnd = false;
    }
}
