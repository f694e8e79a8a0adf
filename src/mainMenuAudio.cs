/*
 * Loads the saved audio preference into a static flag at start, defaulting it to "true". Each
 * frame it enables or disables this object's AudioSource to match. mainmenuui flips the flag from
 * its sound button, so the change takes effect on the next frame.
 */
using UnityEngine;

public class mainMenuAudio : MonoBehaviour
{
	public static bool audioBool = true;

	// Use this for initialization
	void Start ()
	{
		if(!PlayerPrefs.HasKey("Audio"))
        {
		PlayerPrefs.SetString("Audio","true");
        }

		if(PlayerPrefs.GetString("Audio") == "true")
		{
			audioBool = true;
		}

		if(PlayerPrefs.GetString("Audio") == "false")
		{
			audioBool = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	// A value other than "true" or "false" in prefs leaves the flag at its current value.
	if(audioBool == false)
	{
		audio.enabled = false;
		}
		
	if(audioBool == true)
	{
		audio.enabled = true;
		}
	}
}
