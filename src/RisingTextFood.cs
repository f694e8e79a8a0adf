using UnityEngine;
using System.Collections;

[RequireComponent(typeof( TextMesh ))]
public class RisingTextFood : MonoBehaviour
{
	private Vector3 crds_delta;
	private float alpha;
	private float life_loss;
	private Camera cam;
	public Color color = Color.white;
	
	private bool begin = true;
	
	/// <summary>
	/// Copied from game.cpc at creation; later changes are not seen.
	/// </summary>
	private int storedCPC = game.cpc;
	
	// You can just call this function and it will setup the text props and begin to play with no other setup required
	public void setup(int points, float duration, float rise_speed )
	{
		GetComponent<TextMesh>().text = "OM NOM NOM";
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
			// Start runs after setup, so the text rises at 1 unit per second, not 0.5.
			Start();
			begin = false;
		}
		
		transform.Translate( crds_delta * Time.deltaTime );
		transform.LookAt( cam.transform.position );
		// Taking the camera's rotation keeps the text parallel to the screen.
		transform.rotation = cam.transform.rotation;
	}

	private IEnumerator destroyText()
	{
		// Lives 30 seconds regardless of life_loss.
		yield return new WaitForSeconds(30);
		Destroy(gameObject);
	}

}
