/*
 * A clickable bin that the rival hobo can empty. On its first Update it registers its name both as
 * a bin and as a rival target. The rival coming within one unit clears it, and a click sends the
 * hobo over.
 */
using UnityEngine;

public class TrashBin : MonoBehaviour
{
	public string thisType = "bin";
	public Transform enemyHoboTransform;
	public bool binFull;
	
	public static int binContentsGain = 0;
	
	private bool binSet = false;
	
	void Update ()
	{

		if(!binSet)
		{
			pedestriannew.binNames[pedestriannew.binCount] = gameObject.name;
			pedestriannew.binCount ++;
			enemyhobo.pedestrianNames[enemyhobo.pedestrianCount] = transform.name;
			enemyhobo.pedestrianCount ++;
				
			binSet = true;
		}
		
		float distance = Vector3.Distance(enemyHoboTransform.position, transform.position);
			
		if(distance < 1)
		{
			binContentsGain = 0;
			binFull = false;
		}
	}
	
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
			hobo.targetObjectName = gameObject.transform.name;
			hobo.targetClicked = true;
			hobo.moveForward = true;
			
			// Only a full bin turns the click into a food action.
			if(binFull)
			{
				hobo.targetAction = "food";
			}
			
			binFull = false;
		}
	}
	
	public static void resetStaticVars()
	{
		binContentsGain = 0;
	}
}
