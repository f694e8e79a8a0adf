using UnityEngine;
using System.Collections;

[RequireComponent(typeof( TextMesh ))]
public class RisingTextEndFight : MonoBehaviour
{
	private Vector3 crds_delta;
	private float alpha;
	private float life_loss;
	private Camera cam;
	public Color color = Color.white;
	
	private bool begin = true;
	
	/// <summary>
	/// Snapshot of game.cpc taken at creation.
	/// </summary>
	private int storedCPC = game.cpc;
	
	// You can just call this function and it will setup the text props and begin to play with no other setup required
	public void setup(int points, float duration, float rise_speed )
	{
		// The text is read from game on the first frame, not when the object is spawned.
		GetComponent< TextMesh >().text = game.endFightText;
		life_loss = 1f / duration;
		crds_delta = new Vector3( 0, rise_speed, 0 );
	}
	
	// In the case where the function above isn't called, supply default alpha stuff
	private void Start()
	{
		alpha = 1.0f;
		cam = Camera.main;
		crds_delta = new Vector3( 0, 1.0f, 0 );
		life_loss = 0.5f;
	}
	
	private void Update()
	{
		if(begin == true)
		{
			setup (storedCPC, 1.0f, 0.5f);
			StartCoroutine(destroyText ());
			// Calling Start here replaces setup's rise speed and life_loss with 1 and 0.5.
			Start();
			begin = false;
		}
		
		transform.Translate( crds_delta * Time.deltaTime );
		transform.LookAt( cam.transform.position );
		// Overwrites the LookAt result so the text matches the camera's orientation.
		transform.rotation = cam.transform.rotation;
	}
	
	private IEnumerator destroyText()
	{
		// Self-destructs 30 seconds after the first Update.
		yield return new WaitForSeconds(30);
		Destroy(gameObject);
	}
	
}
