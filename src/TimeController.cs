/*
 * Runs the per-level countdown chosen by build index, and redraws the timer, progress percentage
 * and cash text every frame. Screen taps are handled by raycast to pause the game or open and pick
 * a control scheme. Other scripts talk to it through static fields such as Percentage,
 * stoneCounter and the control flags, and Start resets these on every load. Ten stones end the
 * level early. Public methods, presumably wired to UI buttons, cycle the car camera through four
 * targets, toggle water and open or close a dumper with iTween, with isDroping tracking the
 * dumper's state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {
	public TextMesh timeTM;
	public TextMesh percentage;
	public float timeToCompleteLevel;
	public static bool isTimeOver;
	public static bool isGamePaused;
	public static bool controlltilt, controllbutton, controllsteer;
	public GameObject buttonPaused, camera, carbutton ,cartilt ,carsteer,controls,settings;
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;

	public static int stoneCounter;
	public static int Percentage;
	public GameObject gamecontrol;
	private bool checkIt;
	public TextMesh cash;
	public GameObject taxiDriver;
	public GameObject Car,joyStick;
	public GameObject carCam ;
	public GameObject leftCube, rightCube, upCube , frontCube;
	public GameObject btnLeft, btnRight, btnUp, btnFront;
	public GameObject btnOn, btnOff;
	public GameObject water;


	public static bool isfirsttime = true;
	public static 	int counter = 1;
	public GameObject dumperDoor;
	public GameObject DumperBack;
	public GameObject conRoadParticle;
	public static 	bool isDroping ;


	public GameObject gas, brake, handbrake, right, left ;

	public GameObject carcontrol , mainCam;

	public static 	int carCounter;
	/// <summary>
	/// Countdown seconds indexed by Application.loadedLevel; build index 2 gets 500. Start and
	/// Update index this array, so the scene's build index must be below its length of 23.
	/// </summary>
	int[] timeToCompleteLevels= new int[]{150, 0, 500, 300, 350, 350, 300, 500, 350, 350, 300, 300, 300, 300, 350, 350, 350, 200, 200, 200, 200, 200, 220};
	void Start () {
		isfirsttime = true;

		stoneCounter = 0;
		Percentage = 0;
		controlltilt = false;
		controllbutton = false;
		controllsteer =false;
		// The int entry becomes the float that Update counts down.
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		checkIt = false;
		counter = 1;
		isTimeOver = false;
		isGamePaused = false;
		isDroping = false;
		// Controller image
		gas.GetComponent<Image>().enabled = true;
		brake.GetComponent<Image>().enabled = true;
		handbrake.GetComponent<Image>().enabled = true;
		left.GetComponent<Image>().enabled = true;
		right.GetComponent<Image>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		print("StoneCounter = "+stoneCounter);
		percentage.text = Percentage+"%";
		// stoneCounter goes back to 0 at once, so the success coroutine starts once for each ten
		// stones, not on every frame.
		if(stoneCounter >= 10)
		{
			Car.GetComponent<Rigidbody>().isKinematic = true;
			stoneCounter=0;
			StartCoroutine("levelComplete");
		}
		// Cash text is set only for build indices 3 to 17; other scenes keep whatever text the
		// TextMesh already has.
		if(Application.loadedLevel == 3)
			cash.text = "100$";
		if(Application.loadedLevel == 4)
			cash.text = "500$";
		if(Application.loadedLevel == 5)
			cash.text = "800$";
		if(Application.loadedLevel == 6)
			cash.text = "1200$";
		if(Application.loadedLevel == 7)
			cash.text = "1600$";
		if(Application.loadedLevel == 8)
			cash.text = "1800$";
		if(Application.loadedLevel == 9)
			cash.text = "2000$";
		if(Application.loadedLevel == 10)
			cash.text = "2200$";
		if(Application.loadedLevel == 11)
			cash.text = "2600$";
		if(Application.loadedLevel == 12)
			cash.text = "2800$";
		if(Application.loadedLevel == 13)
			cash.text = "3000$";
		if(Application.loadedLevel == 14)
			cash.text = "3100$";
		if(Application.loadedLevel == 15)
			cash.text = "3200$";
		if(Application.loadedLevel == 16)
			cash.text = "3300$";
		if(Application.loadedLevel == 17)
			cash.text = "3400$";
		// The Escape key on Android, which Unity also raises for the back button, returns to scene
		// 0.
		if(Input.GetKeyUp(KeyCode.Escape) && 
			(Application.platform == RuntimePlatform.Android ))
		{
			Application.LoadLevel(0);
		}

		#region RayCasting


		ray = cam.ScreenPointToRay(Input.mousePosition);
		// Only the frame the press starts is checked. One hit object is compared against every
		// button, so at most the matching branch acts.
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.gameObject == buttonPaused)
				{
					GetComponent<GameDialogs>().Dia_Paused(true);
					isGamePaused = true;
					// timeScale 0 halts scaled waits. The countdown also stops, because
					// isGamePaused is checked below.
					Time.timeScale = 0;
					
				}
				if(hit.collider.gameObject == settings)
				{
					// The buttons coroutine shows the three scheme choices 0.1 s apart. Picking
					// any one sets its flag and hides all three.
					StartCoroutine("buttons");
					
				}


				if(hit.collider.gameObject == carbutton)
				{
					controllbutton=true;
					print("carbutton");
					cartilt.SetActive(false);
					carsteer.SetActive(false);
					carbutton.SetActive(false);
					
				}

				if(hit.collider.gameObject == cartilt)
				{
					controlltilt=true;
					print("tilt");
					cartilt.SetActive(false);
					carsteer.SetActive(false);
					carbutton.SetActive(false);

				}

				if(hit.collider.gameObject == carsteer)
				{
					controllsteer=true;
					print("steering");
					cartilt.SetActive(false);
					carsteer.SetActive(false);
					carbutton.SetActive(false);
					
				}
			}
		}

		#endregion RayCasting
		// The countdown only runs while it is non-negative, so it passes zero once. For example,
		// 0.01 left with a deltaTime of 0.02 gives -0.01, the next check shows the times-up
		// dialog, and isTimeOver keeps it from repeating.
		if(timeToCompleteLevel >= 0 && !isGamePaused)
			timeToCompleteLevel -= Time.deltaTime;
		
		if(timeToCompleteLevel <0 && !isTimeOver)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			isTimeOver = true;
			Time.timeScale = 0;
		}
		// The cast truncates toward zero, so 499.7 shows "499 / 500" and -0.01 shows "0 / 500".
		timeTM.text = ((int)(timeToCompleteLevel)).ToString()+" / "+timeToCompleteLevels[Application.loadedLevel];
	}


	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(0.3f);
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
	}
	IEnumerator buttons()
	{
		yield return new WaitForSeconds(0.1f);
		cartilt.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		
		carsteer.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		
		carbutton.SetActive(true);
	}
	 IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds(t);
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
	}




	/// Left Right Up Front view // 

	public void leftView()
	{
		// The views form a loop (left, right, up, front, then left again), and each method hides
		// its own button and shows the next one.
		print("Left Cube is the Target now...");		
		btnLeft.SetActive(false);
		btnRight.SetActive(true);

		carCam.GetComponent<RCCCarCamera>().distance =  21f;
		carCam.GetComponent<RCCCarCamera>().height = 10f;

		carCam.GetComponent<RCCCarCamera>().playerCar = leftCube.transform;
		carCam.GetComponent<RCCCarCamera>().playerRigid = leftCube.GetComponent<Rigidbody>();
	}
	
	public void rightView()
	{
		print("Right Cube is the Target now...");		
		btnRight.SetActive(false);
		btnUp.SetActive(true);

		carCam.GetComponent<RCCCarCamera>().distance = 21f;
		carCam.GetComponent<RCCCarCamera>().height = 10f;

		carCam.GetComponent<RCCCarCamera>().playerCar = rightCube.transform;
		carCam.GetComponent<RCCCarCamera>().playerRigid = rightCube.GetComponent<Rigidbody>();
	}
	
	public void upView()
	{
		print("Up Cube is the Target now...");		
		btnUp.SetActive(false);
		btnFront.SetActive(true);

		carCam.GetComponent<RCCCarCamera>().distance = 16f;
		carCam.GetComponent<RCCCarCamera>().height = 32.5f;
		
		carCam.GetComponent<RCCCarCamera>().playerCar = upCube.transform;
		carCam.GetComponent<RCCCarCamera>().playerRigid = upCube.GetComponent<Rigidbody>();
	}
	
	public void frontView()
	{
		print("Front Cube is the Target now...");		
		btnFront.SetActive(false);
		btnLeft.SetActive(true);


		// The front view restores the car's own camera distance and height from
		// RCCCarCameraConfig.
		carCam.GetComponent<RCCCarCamera>().distance = Car.GetComponent<RCCCarCameraConfig>().distance;
		carCam.GetComponent<RCCCarCamera>().height = Car.GetComponent<RCCCarCameraConfig>().height;
		
		carCam.GetComponent<RCCCarCamera>().playerCar = Car.transform;
		carCam.GetComponent<RCCCarCamera>().playerRigid = Car.GetComponent<Rigidbody>();
	}

	public void onWater()
	{
		btnOn.SetActive(false);
		btnOff.SetActive(true);
		water.SetActive(true);
	}

	public void offWater()
	{
		btnOn.SetActive(true);
		btnOff.SetActive(false);
		water.SetActive(false);
	}

	public void dropMud()
	{
		// isDroping becomes true only at the end of dumperAnimation, so the first call opens the
		// dumper and the next call closes it. joyStick1 stays hidden until the running animation
		// finishes.
		if(!isDroping)
		{
			StartCoroutine(dumperAnimation());
			GetComponent<GameDialogs>().joyStick1.SetActive(false);
		}
		else
		{
			GetComponent<GameDialogs>().joyStick1.SetActive(false);
			StartCoroutine(closeAnimation());
		}
	}

	IEnumerator dumperAnimation()
	{
		yield return new WaitForSeconds(0f);
		// Each tween lasts 5 seconds but the coroutine moves on after 1.5, so the back and the
		// door rotate at overlapping times. isDroping is set about 3.5 seconds in, before the
		// tweens finish.
		iTween.RotateTo(DumperBack, iTween.Hash("time", 5, "rotation", new Vector3(-32f, 0f, 0f), "islocal", true));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(dumperDoor, iTween.Hash("time", 5, "rotation", new Vector3(-80f, 0f, 0f), "islocal", true));
		yield return new WaitForSeconds(1.5f);
		conRoadParticle.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		isDroping = true;
		GetComponent<GameDialogs>().joyStick1.SetActive(true);
	}

	IEnumerator closeAnimation()
	{
		yield return new WaitForSeconds(0f);
		// Closing runs in reverse: the particles stop, the door closes, then the back closes 1.5
		// seconds later. isDroping clears after 3.5 seconds.
		conRoadParticle.SetActive(false);
		iTween.RotateTo(dumperDoor, iTween.Hash("time", 5, "rotation", new Vector3(0f, 0f, 0f), "islocal", true));
		yield return new WaitForSeconds(1.5f);
		iTween.RotateTo(DumperBack, iTween.Hash("time", 5, "rotation", new Vector3(0f, 0f, 0f), "islocal", true));
		yield return new WaitForSeconds(2f);
		isDroping = false;
		GetComponent<GameDialogs>().joyStick1.SetActive(true);
	}
}
