/*
 * Reacts to the walking character's triggers. Touching "Cubecollidecar" hands control to the car,
 * turning on the car camera, driving buttons, gauges and seated model and hiding the walker and
 * its joystick. Touching "Parkingpizadelivery2" stops the walker and shows the delivery character.
 * After 10.2 s it freezes time and shows the success dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class maincharacter : MonoBehaviour {

	/// <summary>
	/// Static flag set to 1 on entering the car and reset to 0 in each Start.
	/// </summary>
	public static int count = 0;
	
	public GameObject arrowmen;
	
	public GameObject pizzalady;
	public GameObject menupizaaheading;
	public GameObject canvas;
	public GameObject carcamera;
	public GameObject joystick;
	public GameObject arrowcar;
	public GameObject character;
	public GameObject charactersit;
	
	public GameObject gas;
	public GameObject brake;
	public GameObject handbrake;
	public GameObject kkmh;
	public GameObject rpm;
	public GameObject right;
	public GameObject left;
	
	public GameObject carcontrol;
	
	// Use this for initialization
	void Start () 
	{
		count = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider col)
	{
		
		if(col.GetComponent<Collider>().name == "Cubecollidecar")
		{
			count = 1;
			
			// Turning off the car trigger's collider keeps the switch from happening twice.
			col.GetComponent<Collider>().transform.GetComponent<BoxCollider>().enabled = false;
			canvas.SetActive(true);
			
			carcamera.SetActive(true);
			
			joystick.SetActive(false);
			charactersit.SetActive(true);
			arrowcar.SetActive(true);
			
			gas.GetComponent<Image>().enabled = true;
			brake.GetComponent<Image>().enabled = true;
			handbrake.GetComponent<Image>().enabled = true;
			right.GetComponent<Image>().enabled = true;
			left.GetComponent<Image>().enabled = true;
			
			
			kkmh.SetActive(true);
			rpm.SetActive(true);
			
			carcontrol.SetActive(true);
			
			character.SetActive(false);
			
		}
		
		if(col.GetComponent<Collider>().name == "Parkingpizadelivery2")
		{
			
			
			joystick.SetActive(false);
			
			arrowmen.SetActive(false);
			
			transform.GetComponent<Animation>().CrossFade("idle");
			
			// Sends "targetrank3" upward from the main camera.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("targetrank3");
			
			pizzalady.SetActive(true);
			
			StartCoroutine("lvlcomplete2");
			
		}
	}
	
	
	IEnumerator lvlcomplete()
	{
		
		menupizaaheading.SetActive(false);
		
		// The wait comes before timeScale is set to 0, since a scaled wait would not finish once
		// time is frozen.
		yield return new WaitForSeconds(3f);
		Time.timeScale = 0f;
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	
	
	
	IEnumerator lvlcomplete2()
	{
		
		yield return new WaitForSeconds(10.2f);
		Time.timeScale = 0f;
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
