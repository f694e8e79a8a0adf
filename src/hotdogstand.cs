/*
 * Clicking the stand, while no public fight is on, sends the character to it by object name. The
 * action is "hotdog" when at least 2 coins are held, otherwise "nocoin".
 */
using UnityEngine;

public class hotdogstand : MonoBehaviour
{
	public string thisType = "bin";
    private bool binSet = false;
	
	// Update is called once per frame
	void Update()
	{
    }

	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0) && game.publicallyFighting == false)
		{
            hobo.targetObjectName = gameObject.transform.name;
			hobo.targetClicked = true;
			hobo.moveForward = true;
            // For integers these two tests are complements, so exactly one action is chosen.
            if (game.coinCount < 2)
            {
            hobo.targetAction = "nocoin";
            }
            if(game.coinCount > 1)
            {
			hobo.targetAction = "hotdog";
            }
		}
	}
	
	public static int binContentsGain;
	
	public static void resetStaticVars()
    {
    binContentsGain = 0;
    }
}
