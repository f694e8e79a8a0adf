using UnityEngine;
using System.Collections;

[RequireComponent(typeof( TextMesh ))]
public class RisingTextSlap : MonoBehaviour
{
	private Vector3 crds_delta;
	private float alpha;
	private float life_loss;
	private Camera cam;
	public Color color = Color.white;
	
	private bool begin = true;
	
	/// <summary>
	/// Fixed at construction and passed to setup, which ignores it.
	/// </summary>
	private int storedCPC = game.cpc;
	
	// You can just call this function and it will setup the text props and begin to play with no other setup required
	public void setup(int points, float duration, float rise_speed )
	{
		GetComponent<TextMesh>().text = "SLAP!!!";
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
			// Start after setup wins, so the rise speed ends as 1, not the 0.5 passed in.
			Start();
			begin = false;
		}
		
		transform.Translate( crds_delta * Time.deltaTime );
		transform.LookAt( cam.transform.position );
		// The text takes the camera's rotation every frame.
		transform.rotation = cam.transform.rotation;
	}
	
	private IEnumerator destroyText()
	{
		// Fixed 30 second lifetime; alpha and life_loss do not shorten it.
		yield return new WaitForSeconds(30);
		Destroy(gameObject);
	}
	
}
