/*
 * Each frame, this object's audio follows game.audioBool.
 */
using UnityEngine;

public class streetAudio : MonoBehaviour {


	void Update () 
	{
		if(game.audioBool != true)
		{
			audio.enabled = false;
		}
		
		if(game.audioBool == true)
		{
			audio.enabled = true;
		}
	}
}
