/*
 * For about a second after start, moves the camera back one unit per frame while edgeTarget
 * projects left of targetScreenPos.
 */
using UnityEngine;
using System.Collections;
public class camera : MonoBehaviour
{
	
	private Vector3 targetPos = new Vector3(0,.5f, 6.5f);
	public Transform edgeTarget;
	/// <summary>
	/// Fixed at creation: a 960-pixel-wide screen gives 7 pixels.
	/// </summary>
	private float targetScreenPos = (70f/9600f) * Screen.width;
	private bool updateCam = true; 
	
	void Update()
	{
		Vector3 relativePos = camera.WorldToScreenPoint(edgeTarget.position);
	
		if(relativePos.x < targetScreenPos && updateCam)
		{
			Vector3 dynamicTarget = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1);
			transform.position = dynamicTarget;
		}
		
		StartCoroutine(stopUpdate ());
	}
	
	IEnumerator stopUpdate()
	{
		yield return new WaitForSeconds(1);
		updateCam = false;
	}
}
