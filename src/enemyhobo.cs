/*
 * Drives the rival hobo. setTarget repeatedly picks a registered name, and Update walks there and
 * back to the start point, sometimes slapping the target. Coming within
 * game.enemyHoboFightDistance of hoboTransform starts a fight: begin text, fight animation, the
 * hobo hidden and game fight flags set. Setting endFight ends it, and endBumfight then shows end
 * text and hands control back to the hobo.
 */
using UnityEngine;
using System;
using System.Collections;

public class enemyhobo : MonoBehaviour
{
	public string thisType = "enemyhobo";
	public Transform hoboTransform;
	public static bool shake;
	private float speed = game.enemyHoboSpeed;
	private Vector3 target;
	private float preSetSpeed;
	private Vector3 start;
	private Vector3 actualTarget;
	private bool startSet;
	private bool targetSet;
	private bool justFought;
	private bool moveForward = true;
	private int moves;
	private Vector3 targetPosition;
	private bool targetClicked;
	private string targetObjectName;
	private bool haveMoved;
	private bool targetSlap;
	private Animator animator;
	private bool textSet;
	private bool text2set;
	private bool audioActionDone;
	private bool animationStateSet;
	public static int AnimatorInt;
	
	
	public static int pedestrianCount = 0;
	/// <summary>
	/// Holds 20 names; registering a 21st throws IndexOutOfRangeException.
	/// </summary>
	public static string[] pedestrianNames = new string[20];
	public static bool endFight = false;
	
	void Start()
	{
		animator = GetComponent<Animator>();
	}
	
	void Update ()
	{

		// Static copy of the animation integer for other scripts to read.
		AnimatorInt = animator.GetInteger("animation");

		
		int animationState = animator.GetInteger("animation");
		
		// Sound plays only with the fight animation and only when game.audioBool is set.
		if(animationState == 1 && game.audioBool) {
			audio.enabled = true;
		}
		
		if(animationState == 0 || game.gameOver) {
			if(game.audioBool) {
				audio.enabled = false;
			}
		}
		
		if(animationState > 0)
		{
			animator.enabled = true;
		}
		
		// Runs once: the animator starts off until a walk or fight enables it.
		if(!animationStateSet)
		{
			animator.enabled = false;
			animationStateSet = true;
		}
		
		if(game.beginBumFight)
		{
			collider.enabled = true;
		}
		
		// endFight is a one-shot request, cleared here so endBumfight starts once.
		if(endFight)
		{		
			StartCoroutine (endBumfight());
			endFight = false;
			collider.enabled = false;
		}
		
		if(shake)
		{
			transform.position = transform.position + UnityEngine.Random.insideUnitSphere / 10f;
		}
		
		// targetSet stays true while setTarget waits; the coroutine clears it so the next target
		// is chosen afterwards.
		if(!targetSet)
		{
			StartCoroutine (setTarget());
			targetSet = true;
		}
		
		if(!startSet)
		{
			start = transform.position;
			startSet = true;
		}
		
		float distance = Vector3.Distance(transform.position, hoboTransform.position);
			
		// justFought gives a cooldown between fights; textSet keeps the begin text to one per
		// fight, and clearing text2set lets that fight's end text appear.
		if(distance < game.enemyHoboFightDistance && !justFought)
		{	
			if(!textSet) {
			Vector3 TextBeginFightPos = new Vector3(-2,-7,-14);
			Instantiate(Resources.Load("RisingTextBeginFight"), TextBeginFightPos, transform.rotation);
			textSet = true;
			text2set = false;
			}
			
			animator.SetInteger("animation",1);
			hobo.render = false;
			game.publicallyFighting = true;
			hobo.targetClicked = false;
			
			game.beginBumFight = true;
			
			justFought = true;
			
			StartCoroutine(justFoughtFunc());
			
		}
		
		if(targetClicked)
		{
			animator.enabled = true;
			if(moveForward)
			{
				targetPosition = GameObject.Find(targetObjectName).transform.position;
			}
			
			if(!moveForward)
			{
				targetPosition = start;
			}
			
			Vector3 moveDirection = (targetPosition - transform.position);
			float distanceToTarget = moveDirection.magnitude;
			moveDirection = moveDirection.normalized;
			float moveDistance = speed * Time.deltaTime;
			
			
			// Arrival is when this frame's step would overshoot. The first arrival at the target
			// flips to returning and sets haveMoved; arriving back at start stops the walk.
			if (moveDistance > distanceToTarget)
			{
				// The slap drops speed to 1; shakeTime and slowDownRoutine both restore
				// preSetSpeed 1.5 seconds later.
				if(targetSlap)
				{
					GameObject slapTarget = GameObject.Find(targetObjectName);
					pedestriannew scriptInstance = slapTarget.GetComponent<pedestriannew>();
					preSetSpeed = speed;
					scriptInstance.slowDown = true;
					speed = 1f;
					StartCoroutine (shakeTime());
					StartCoroutine (slowDownRoutine());
					scriptInstance.slapAnim = true;
					targetSlap = false;
				}
				
				
				if(haveMoved)
				{
					moveForward = false;
					targetClicked = false;
					haveMoved = false;
					animator.enabled = false;
				}
				
				if(moveForward)
				{
					moveForward = false;
					haveMoved = true;
				}
			}
			
			transform.Translate (moveDirection * moveDistance);			
		}	
	}	
	
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// Each click adds 5 while below 100, so from 95 one click reaches 100 and later clicks
			// are ignored.
			if(game.fightTap < 100 && game.beginBumFight) {
				game.fightTap += 5;
			} 
		}
	}
	
	
	IEnumerator setTarget()
	{	
		int pedestrianSelection = 0;
		
		if(pedestrianCount > 0)
		{
			// With no registrations index 0 is used.
			pedestrianSelection = UnityEngine.Random.Range(0, pedestrianCount);
		}
		// Integer arguments pick the int overload, so the wait is a whole 5 to 9 seconds.
		float randomTime = UnityEngine.Random.Range (5, 10);
		
		
		yield return new WaitForSeconds(randomTime);
		
		
		targetObjectName = pedestrianNames[pedestrianSelection];
		
		// Range(1, 10) yields 1 to 9, so a slap comes about once in nine picks.
		int slapLikelyhood = UnityEngine.Random.Range(1, 10);
		
		if(slapLikelyhood == 2)
		{
			targetSlap = true;
		}
		
		targetClicked = true;
		moveForward = true;
		targetSet = false;
	}
	
	IEnumerator slowDownRoutine()
	{
		yield return new WaitForSeconds(1.5f);
		speed = preSetSpeed;
		shake = false;
	}
	
	IEnumerator justFoughtFunc()
	{
		float waitTime = 1.5f; 
		
		if(game.pastDay5)
		{
			waitTime = 30; 
		}
		yield return new WaitForSeconds(waitTime);
		justFought = false;
	}
	
	/// <summary>
	/// Shaking starts 0.5 seconds after the slap and ends one second later.
	/// </summary>
	IEnumerator shakeTime()
	{
		yield return new WaitForSeconds(.5f);
		shake = true;
		yield return new WaitForSeconds(1);
		speed = preSetSpeed;
		shake = false;
	}
	
	IEnumerator endBumfight()
	{
		if(!text2set) {
		Vector3 TextEndFightPos = new Vector3(-2,-7,-14);
		Instantiate(Resources.Load("RisingTextEndFight"), TextEndFightPos, transform.rotation);
		text2set = true;
		}
		
		yield return new WaitForSeconds(.5f);
		animator.SetInteger("animation",0);
		hobo.targetClicked = true;
		hobo.weFought = true;
		hobo.render = true;
		game.publicallyFighting = false;
		game.makeAfterDay5FightHard = UnityEngine.Random.Range(0, 3);
		textSet = false;
	}
	
	
	public static void resetStaticVars()
	{
		pedestrianCount = 0;
		pedestrianNames = new string[20];
		endFight = false;
		
		shake = false;
		
	}
	
}
