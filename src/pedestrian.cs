/*
 * Walks the object back and forth between its starting position and the target's position. A left
 * click writes its name and movement flags into hobo's static fields.
 */
using UnityEngine;

public class pedestrian : MonoBehaviour {

	
	public Transform target;
	public float speed = 3f;
	private Vector3 start;
	private Vector3 actualTarget;
	private bool startSet;
	private bool targetSet;
	private int moves;

	
	void Update ()
	{
		if(targetSet != true) { actualTarget = target.position; targetSet = true; }
		if(startSet != true) { start = transform.position; startSet = true; }
		Vector3 dir = actualTarget - transform.position;
		float magnitude = dir.magnitude;
		dir = dir.normalized;
		float distance = speed * Time.deltaTime;
		// When this frame's step would pass the goal, the arrival is counted. Odd counts head back
		// to start, and even counts re-read target.position. This frame still steps along the old
		// direction.
		if(distance > magnitude) 
		{
			moves++;
			if(moves % 2 != 0) { actualTarget = start; }
			if(moves % 2 == 0) { actualTarget = target.position; }
		}


		transform.Translate(dir * distance);
	}
	
	
	void OnMouseOver() 
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			
			hobo.targetObjectName = transform.gameObject.transform.name;
			hobo.targetClicked = true;
			hobo.moveForward = true;
		}
	
	}
}
