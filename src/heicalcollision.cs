/*
 * Handles the player vehicle's collisions. While the tag field is 1, hits on anything but "ground"
 * or "parking" cost a life and hide one playerLife icon, and losing the last life starts
 * levelFailed. Hitting a "cars" collider pauses that car's CharterScript and re-enables the
 * matching traficCars entry three seconds later. Hitting a "civilian" or "passanger" plays its
 * death animation and fails the level at once. levelFailed turns off driving, switches to the main
 * camera, waits four seconds, shows the failure dialog and stops time.
 */
using UnityEngine;
using System.Collections;

public class heicalcollision : MonoBehaviour {


	public AudioClip completeSound;
	public AudioClip crash;
	public AudioClip failSound;
	public GameObject[] traficCars = new GameObject[0];
	public GameObject carcontrol;
	public GameObject cartitlecontrolbutton;
	public GameObject carcamera;
	public TextMesh levelFailText;
	RaycastHit hit;
	public TextMesh curentbalval ;
	public TextMesh totalbalval;
	public TextMesh lvlbonusval;
	private  int life= 150;
	Camera cam;
	/// <summary>
	/// Holds the value read from the last traffic car's CharterScript; it gates life loss and
	/// selects the traficCars index.
	/// </summary>
	public int tag;
	public GameObject[] playerLife;
	public int lifeCount;
	bool isCollided;
	
	// Use this for initialization
	void Start () 
	{
		GameObject.FindWithTag("pause").SetActive(true);
		cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerExit(Collider col)
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.GetComponent<Collider>().tag == "cars")
			{

			}
	
	}

	void OnCollisionEnter(Collision col)
	{
		Debug.Log ("Bus Takra with Cone " + col.collider.name + "jjj" + col.collider.tag);
		if(col.collider.tag != "ground" && col.collider.tag != "parking") 
		{
			// isCollided is set when the last life is lost and then stays set, so the fail
			// sequence starts once.
			if(!isCollided)
			{
			Handheld.Vibrate();
			
				// Life loss reads tag before the "cars" branch below updates it, so it uses the
				// value left by an earlier traffic-car collision. With lifeCount 3, hits hide
				// playerLife[2], then [1], then [0], and the third hit starts levelFailed.
				if(tag == 1)
				{
					life = life-1;
					playerLife[lifeCount-1].SetActive(false);
					if(lifeCount>1)
					{
						lifeCount = lifeCount-1;
					}
					else
					{
						// Turns off the pause object's collider so it can't be clicked during the
						// fail sequence.
						GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = false;
						StartCoroutine ("levelFailed");	
						isCollided = true;					}
				
				}
			}
		}
		if(col.collider.tag == "cars")
		{

			col.transform.GetComponentInParent<CharterScript>().enabled = false;

			tag = col.collider.gameObject.GetComponentInParent<CharterScript>().tag;
			print("trafic car collided"+tag);

			StartCoroutine("addCharterScripttoTraficCar");
		
		}
		if(col.collider.tag == "civilian")
		{
			levelFailText.text = "You have killed a Civilian";
			col.collider.gameObject.GetComponent<Animation>().Play("death");
			col.collider.transform.GetComponent<CharterScript>().enabled = false;
			col.collider.transform.GetComponent<BoxCollider>().enabled = false;

			StartCoroutine("levelFailed");	

		}
		
		if(col.collider.tag == "passanger")
		{
			levelFailText.text = "You have killed a Passanger";
			col.collider.gameObject.GetComponent<Animation>().Play("death");
			col.collider.transform.GetComponent<CharterScript>().enabled = false;
			col.collider.transform.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("levelFailed");	

		}

		
	}
	IEnumerator levelFailed()
	{
		carcontrol.SetActive(false);
		cartitlecontrolbutton.SetActive(false);
		GetComponent<RadarSystem>().enabled = false;
		// A short wait before cameras swap; timeScale is set to 0 only after the last wait, so
		// both waits can finish.
		yield return new WaitForSeconds(0.02f);	
		GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;
		carcamera.SetActive(false);
		GetComponent<Rigidbody>().isKinematic = true;
		// Sends "hit" upward from the main camera with the vehicle's eleventh child transform as
		// the argument.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("hit", gameObject.transform.GetChild(10));
		yield return new WaitForSeconds(4f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0f;
		Debug.Log ("Bhai g dobara start karo");
	}
	IEnumerator lvlcomplete()
	{

		yield return new WaitForSeconds(9f);
		
		Time.timeScale = 0f;
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}

	

	void OnCollisionExit(Collision col)
	{
		if(col.collider.tag != "ground" && lifeCount > 1)
		{
			isCollided = false;
		}
	}
	IEnumerator addCharterScripttoTraficCar()
	{
		yield return new WaitForSeconds(3f);
		// tag must run from 1 to traficCars.Length; tag 2 re-enables traficCars[1].
		traficCars[tag-1].GetComponent<CharterScript>().enabled = true;
	}
		
}
