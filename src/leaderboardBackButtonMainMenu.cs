/*
 * A left click while the pointer is over this object's collider loads the mainmenu scene.
 */
using UnityEngine;

public class leaderboardBackButtonMainMenu : MonoBehaviour
{
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
        Application.LoadLevel("mainmenu");
		}
	}
}
