using UnityEngine;

public class leaderboardBackButtonMainMenu : MonoBehaviour
{
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
        // Goes back to the menu scene with time running. The object is hidden first, so that
        // leaderboardStart's Update cannot set the scale back to 0 before the load.
        gameObject.SetActive(false);
        Time.timeScale = 1.0f;
        Application.LoadLevel("mainmenu");
		}
	}
}
