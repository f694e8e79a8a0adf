/*
 * Pulls the camera back one unit along z each frame while the edge target's screen depth is below
 * 9, during roughly the first second.
 */
using UnityEngine;
using System.Collections;

public class tutcamera : MonoBehaviour {

	
	public Transform edgeTarget;
	private bool updateCam = true;
	private Vector3 targetPos = new Vector3(0,0,9);
	private float targetScreenPos =  (0.0072916666666667f * Screen.width);
	

	
	void Update () 
	{
		Vector3 screenPos = camera.WorldToScreenPoint(edgeTarget.position);
		Debug.Log (screenPos.z);
		if(screenPos.z < targetPos.z && updateCam)
		{
			Vector3 newPos = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1);
			transform.position = newPos;
			
		}
		
		// A new coroutine starts every frame, and the first to finish stops movement for good.
		StartCoroutine(stopUpdate());
	}
	
	IEnumerator stopUpdate()
	{
		yield return new WaitForSeconds(1);
		updateCam = false;
		
	}
}
