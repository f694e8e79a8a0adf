/*
 * Every frame it shows the leaderboard object, freezes time and sets health to 99, which keeps
 * game's death check from firing. While logged in it also posts the saved best each frame.
 */
using UnityEngine;
using Facebook;

public class leaderboardStart : MonoBehaviour
{
	public GameObject leaderboardObject;

	// Update is called once per frame
	void Update()
	{
        leaderboardObject.SetActive(true);	
        Time.timeScale = 0.0f;
        game.globalHealth = 99;
        if(FacebookManager.Instance.LoggedIn){
        FacebookManager.Instance.PostScore(PlayerPrefs.GetFloat("High Score"), () => {
        },
        reason => {
            return;
        });

    }
	}
}
