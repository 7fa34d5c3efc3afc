/*
 * Runs the crane pillar-delivery stage. A trigger on this object picks up a "pillar" by parenting
 * it, and reaching a "des1Cube" while carrying something ends driving and starts
 * AnimateAndPlacePillars, which tweens each dummy pillar onto its final pose before the success
 * dialog. Progress goes through the shared TimeController.Percentage at 50, 75 and 100. dropWait
 * toggles the crane between driving and a locked mode by swapping the GameDialogs control fields
 * between the real buttons and emptyObj, and toggleUI hides whatever those fields then hold.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fixBlocks : MonoBehaviour {

	public GameObject emptyObj;
	public GameObject mainCam;
	public GameObject craneWait;
	public GameObject crain;
	public GameObject slider1;
	public GameObject slider2;
	public GameObject gas;
	public GameObject brake;
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	public GameObject craneCam;
	public GameObject arrow;
	public GameObject btnFix;
	public Sprite fixImage;
	public Sprite unFixImage;
	public GameObject[] finalPillars;
	public GameObject[] dummyPillars;
	/// <summary>
	/// True means the crane is in driving mode, so the next dropWait call locks it; each call flips
	/// it.
	/// </summary>
	bool waitHandler = true;

	// Use this for initialization
	void Start ()
	{
		waitHandler = true;
		// Bobs the arrow up and down forever with 0.3 s linear tweens to local y 3 that ping-pong
		// back; skipped when no arrow is assigned.
		if(arrow)
		{
			iTween.MoveTo(arrow,iTween.Hash("time", 0.3f, "y", 3f, "islocal", true, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "pillar")
		{
			Destroy(arrow);
			TimeController.Percentage = 50; 
			crain.transform.GetChild(12).gameObject.SetActive(true);
			// Turning off the pillar's collider and parenting it here makes it ride with this
			// object and keeps it from firing this trigger again.
			other.GetComponent<BoxCollider>().enabled = false;
            other.transform.parent = this.transform;
		}
		// The childCount test lets a delivery count only while this object holds a child, such as
		// the pillar parented just above.
		if(other.tag == "des1Cube" && transform.childCount > 0)
		{
			TimeController.Percentage = 75;
			crain.transform.GetChild(12).gameObject.SetActive(false);
			other.gameObject.SetActive(false);
			toggleUI ();
			// Freezes the crane and swaps back to the main camera so the placement animation plays
			// with no driving input.
			crain.GetComponent<Rigidbody>().isKinematic = true;
			mainCam.GetComponent<Camera>().enabled = true;
			craneCam.SetActive(false);
			transform.GetChild(0).gameObject.SetActive(false);
			// Shows the dummy pillars' shared parent as a group before the animation starts.
			dummyPillars[0].transform.parent.gameObject.SetActive(true);
			StartCoroutine(AnimateAndPlacePillars());
		}
	}

	/// <summary>
	/// Shows the success dialog half a second after it is started.
	/// </summary>
	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(0.5f);
		mainCam.GetComponent<GameDialogs>().Dia_Success();
	}

	public void dropWait()
	{
		// The locked branch makes the crane kinematic, lowers craneWait to local y 1.4, hides the
		// drive buttons and shows the two sliders; the other branch restores y 1.62 and everything
		// else. With the GameDialogs fields pointed at emptyObj, code that works through those
		// fields touches emptyObj instead of the hidden buttons.
		if(waitHandler)
		{
			waitHandler = false;
			btnFix.GetComponent<Image>().sprite = unFixImage;
			craneWait.transform.localPosition = new Vector3(0f,1.4f,6.6f);
			crain.GetComponent<Rigidbody>().isKinematic = true;
			gas.GetComponent<Image>().enabled = false;
			brake.GetComponent<Image>().enabled = false;
			left.GetComponent<Image>().enabled = false;
			right.GetComponent<Image>().enabled = false;
			handBrake.GetComponent<Image>().enabled = false;
			slider1.SetActive(true);
			slider2.SetActive(true);
			mainCam.GetComponent<GameDialogs>().gas = emptyObj;
			mainCam.GetComponent<GameDialogs>().brake = emptyObj;
			mainCam.GetComponent<GameDialogs>().handbrake = emptyObj;
			mainCam.GetComponent<GameDialogs>().left = emptyObj;
			mainCam.GetComponent<GameDialogs>().right = emptyObj;
		}
		else if(!waitHandler)
		{
			waitHandler = true;
			btnFix.GetComponent<Image>().sprite = fixImage;
			craneWait.transform.localPosition = new Vector3(0f,1.62f,6.6f);
			crain.GetComponent<Rigidbody>().isKinematic = false;
			gas.GetComponent<Image>().enabled = true;
			brake.GetComponent<Image>().enabled = true;
			left.GetComponent<Image>().enabled = true;
			right.GetComponent<Image>().enabled = true;
			handBrake.GetComponent<Image>().enabled = true;
			slider1.SetActive(false);
			slider2.SetActive(false);
			mainCam.GetComponent<GameDialogs>().gas = gas;
			mainCam.GetComponent<GameDialogs>().brake = brake;
			mainCam.GetComponent<GameDialogs>().handbrake = handBrake;
			mainCam.GetComponent<GameDialogs>().left = left;
			mainCam.GetComponent<GameDialogs>().right = right;
		}
	}

	public IEnumerator AnimateAndPlacePillars()
	{
		// Gives a one-second pause after delivery before any pillar moves.
		yield return new WaitForSeconds(1f);

		// dummyPillars is indexed with finalPillars' length, so it must be at least as long. Each
		// pillar takes 0.5 s to move before its 0.3 s rotation starts. With an empty finalPillars
		// the loop never reaches the success branch.
		for(int i=0; i<finalPillars.Length;i++)
		{
			dummyPillars[i].transform.localScale = finalPillars[i].transform.localScale;
			iTween.MoveTo(dummyPillars[i],iTween.Hash("time", 0.5f, "position", finalPillars[i].transform.localPosition, "islocal", true, "easeType", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			// The target angles come from the final pillar's world rotation but are applied with
			// islocal set.
			iTween.RotateTo(dummyPillars[i],iTween.Hash("time", 0.3f, "x", finalPillars[i].transform.eulerAngles.x, "y", finalPillars[i].transform.eulerAngles.y, "z", finalPillars[i].transform.eulerAngles.z, "islocal", true, "easeType", iTween.EaseType.linear));
			// On the last index, sets progress to 100, waits two seconds and shows the success
			// dialog.
			if(i>=finalPillars.Length-1)
			{
				TimeController.Percentage = 100;
				yield return new WaitForSeconds(2f);
				mainCam.GetComponent<GameDialogs>().Dia_Success();
				break;
			}
		}
		
	}

	/// <summary>
	/// Hides pause, view and both joysticks, then disables the Image on whatever objects
	/// GameDialogs currently holds for the drive buttons.
	/// </summary>
	public void toggleUI()
	{
		mainCam.GetComponent<GameDialogs>().btn_Paused.SetActive(false);
		mainCam.GetComponent<GameDialogs>().btnView.SetActive(false);
		mainCam.GetComponent<GameDialogs>().joyStick1.SetActive(false);
		mainCam.GetComponent<GameDialogs>().joyStick2.SetActive(false);
		mainCam.GetComponent<GameDialogs>().gas.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().brake.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().left.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().right.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().handbrake.GetComponent<Image>().enabled = false;
	}
}
