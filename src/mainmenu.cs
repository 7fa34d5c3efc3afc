/*
 * Drives the main menu. An interstitial ad is cached in Awake and shown in Start, which also
 * initializes Google Mobile Ads and requests a banner and an interstitial. Each frame, the Android
 * back key shows an interstitial and the exit dialog. A click is raycast into the scene and
 * handled by collider name or object.
 */
using UnityEngine;
using System.Collections;

using ChartboostSDK;
using GoogleMobileAds.Api;

public class mainmenu : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	public GameObject dialogexit;
    public GameObject fb;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject no;
	
	void Awake () 
	{
		Chartboost.cacheInterstitial (CBLocation.Default); 
	}

	// Use this for initialization
	void Start () 
	{
		Chartboost.showInterstitial (CBLocation.Default);
		
		MobileAds.Initialize (AdNetworkID_Android.appId);
		GoogleMobileAdsDemoScript.RequestBanner ();
		GoogleMobileAdsDemoScript.RequestInterstitial (); 
	}
		
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			GoogleMobileAdsDemoScript.ShowInterstitial ();
			
			dialogexit.SetActive(true);
		    fb.SetActive(false);
			play.SetActive(false);
			moreapps.SetActive(false);
		}

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
		// These are separate if tests, not else-if, so one hit can match more than one branch,
		// such as "moreapps" by name or by object.
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown(0)) 
		{
			Debug.Log (hit.collider.name); 
			
				
			if(hit.collider.name == "play")
			{
				// Loads the scene after this one in build order.
				Application.LoadLevel(Application.loadedLevel + 1 );
			}
			if(hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
			{
				AdNetwork.moreAppsLink();
			}
			if(hit.collider.name == "feedback")
			{
				AdNetwork.SendFeedbackMail();
			}
			if(hit.collider.name == "exit")
			{
				GoogleMobileAdsDemoScript.ShowInterstitial ();
				dialogexit.SetActive(true);
				fb.SetActive(false);
				play.SetActive(false);
				moreapps.SetActive(false);
			}
			if(hit.collider.gameObject == yes)
			{

				Application.Quit();
			
			}
			if(hit.collider.gameObject == no)
			{
				
				Debug.Log ("quit");
				dialogexit.SetActive(false);
				fb.SetActive(true);
				play.SetActive(true);
				moreapps.SetActive(true);
				// Requests a fresh interstitial for the next time the exit dialog opens.
				GoogleMobileAdsDemoScript.RequestInterstitial ();
			}
		}
	}
	IEnumerator changecolor(GameObject gob)
	{
		yield return new WaitForSeconds(.2f);	
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	}
}
