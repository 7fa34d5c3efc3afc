/*
 * Counts mouse clicks on three tagged pizza colliders. A click on the cash counter brings in the
 * sedan, its camera and canvas, and hands the sedan to physics a second later. Starting cash and
 * level bonus are written to PlayerPrefs only once per run, guarded by a static flag.
 */
using UnityEngine;
using System.Collections;



public class checklistSelect : MonoBehaviour {
	public Camera cam;
	RaycastHit hit;
	public GameObject check1;
	public GameObject check2;
	public GameObject check3;
	public GameObject car;
	public GameObject gamecontroll;
	/// <summary>
	/// Because this flag is static, it survives scene reloads, so later Start calls skip the
	/// seeding and leave the balance text untouched.
	/// </summary>
	private static bool cashcheck=false;
	public GameObject txtwrongitem;
	public GameObject carsedan;
	public GameObject cameracar;
	public GameObject canvas;
	Ray ray;
	public TextMesh cbalance,expense;
	public static int countsmallpiza,countMediumpiza,countlargepiza;
	int counter=0;

	void Start ()
	{
		// The counters are static and shared, but each Start resets them to zero.
		countsmallpiza = 0;
		countMediumpiza = 0;
		countlargepiza = 0;
		PlayerPrefs.SetInt ("expns", 0);
		if (cashcheck == false) {
			
			PlayerPrefs.SetInt ("myCash", 500);
			PlayerPrefs.SetInt ("levelbonus", 100);
			cbalance.text = PlayerPrefs.GetInt ("myCash").ToString ();
			cashcheck = true;
		}
	}
	void Update ()
	{
		ray=cam.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			// Tags are checked one after another, and a collider has one tag, so one hit raises at
			// most one counter.
			if (Physics.Raycast (ray, out hit)) {

				if (hit.collider.tag == "pizza1") {
					countsmallpiza += 1;
					print ("Total Number of Small Pizza" + countsmallpiza);
				}
				if (hit.collider.tag == "pizza2") {
					countMediumpiza += 1;
					print ("Total Number of MediuumPizza" + countMediumpiza);
				}
				if (hit.collider.tag == "pizza3") {
					countlargepiza += 1;
					print ("Total Number of Large Pizza" + countlargepiza);
				}
				if (hit.collider.tag == "gotocashcounter") {
					carsedan.SetActive (true);
					cameracar.SetActive (true);
					canvas.SetActive (true);
					StartCoroutine("iskin");
				}
			}
		}
	}
	IEnumerator rankok()
	{
		yield return new WaitForSeconds (1.5f);
		car.SetActive (true);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget00");
		car.GetComponent<Rigidbody>().isKinematic=false;
		car.GetComponent<CarController> ().enabled = true;
		car.GetComponent<Rotation> ().enabled = true;
		car.GetComponent<heicalcollision> ().enabled = true;
		gamecontroll.SetActive (true);

	}
	IEnumerator wrongselect()
	{
		yield return new WaitForSeconds (1);
		txtwrongitem.SetActive (false);

	}
	IEnumerator iskin()
	{
		yield return new WaitForSeconds (1);
		carsedan.transform.GetComponent<Rigidbody> ().isKinematic = false;

	}

}
