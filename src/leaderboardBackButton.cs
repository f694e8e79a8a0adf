/*
 * A click hides the leaderboard, flags ui, and zeroes health so game's Update ends the run.
 */
using UnityEngine;

public class leaderboardBackButton : MonoBehaviour
{
    public GameObject leaderboard;

	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
		game.globalHealth = 0;
        ui.leaderboardBackButtonClicked = true;
        leaderboard.SetActive(false);
		}
	}
}
