/*
 * Places a carried bundle of eight rods on one of three track slots. Entering a des1Cube, des2Cube
 * or des3Cube trigger hands the view to the main camera, detaches and freezes the bundle, and
 * tweens it to that slot. iTween's oncomplete then runs the matching placeSalps routine. Each
 * routine swaps children 0 to 7 one at a time for the scene's track rods, adding to
 * TimeController.Percentage, and Update shows the success dialog once the total reaches 100.
 */
using UnityEngine;
using System.Collections;

public class detectGreenLight : MonoBehaviour {

	public GameObject waitLifter;
	public GameObject[] trackRodsBundle1;
	public GameObject[] trackRodsBundle2;
	public GameObject[] trackRodsBundle3;
	public GameObject carCam;
	public GameObject mainCam;
	private bool isPicked;
	// Static, so of all the loads only the first to see 100 starts levelComplete.
	private static bool isFirstTime=true;
	private bool isSecondTime=true;
	private bool isThirdTime=true;

	void Start () {
		// Clears the shared progress and re-arms the static completion guard in each instance's
		// Start.
		TimeController.Percentage=0;
		isPicked=false;
		isFirstTime=true;
		isSecondTime=true;
		isThirdTime=true;
	}

	void Update () {
		// isFirstTime lets the completion coroutine start once, on the first frame at 100.
		if (TimeController.Percentage >= 100 && isFirstTime) {
			isFirstTime = false;
			StartCoroutine ("levelComplete");
		}
	}
	void OnTriggerEnter (Collider other){
			if(other.tag=="des1Cube"){
			// Child 8 is hidden here; children 0 to 7 are the rods that placeSalps moves.
			transform.GetChild(8).gameObject.SetActive(false);
				print("can drop ....");
			other.gameObject.SetActive(false);
			carCam.SetActive(false);
			mainCam.GetComponent<Camera>().enabled=true;
			waitLifter.GetComponent<Rigidbody>().isKinematic=true;
			// Detaching the bundle and making it kinematic leaves it where the tween puts it
			// instead of following the lifter.
			transform.parent=null;
			transform.GetComponent<Rigidbody>().isKinematic =true;
			iTween.MoveTo(this.gameObject,iTween.Hash("time",0.3f,"x",-1071.6f,"y",1198.2f,"z",-913.0172f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","placeSalps1","oncompletetarget",this.gameObject));
		}

		else if(other.tag=="des2Cube"){
			print("can drop ....");
			transform.GetChild(8).gameObject.SetActive(false);
			other.gameObject.SetActive(false);
			carCam.SetActive(false);
			mainCam.GetComponent<Camera>().enabled=true;
			// The des2 and des3 branches also send SetTar and SetTar2 to the MainCamera object and
			// its parents.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			waitLifter.GetComponent<Rigidbody>().isKinematic=true;
			transform.parent=null;
			transform.GetComponent<Rigidbody>().isKinematic =true;
			iTween.MoveTo(this.gameObject,iTween.Hash("time",0.3f,"x",-1071.6f,"y",1198.2f,"z",-735.1f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","placeSalps2","oncompletetarget",this.gameObject));
		}

		else if(other.tag=="des3Cube"){
			print("can drop ....");
			transform.GetChild(8).gameObject.SetActive(false);
			other.gameObject.SetActive(false);
			carCam.SetActive(false);
			mainCam.GetComponent<Camera>().enabled=true;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
			waitLifter.GetComponent<Rigidbody>().isKinematic=true;
			transform.parent=null;
			transform.GetComponent<Rigidbody>().isKinematic =true;
			iTween.MoveTo(this.gameObject,iTween.Hash("time",0.3f,"x",-1071.6f,"y",1198.2f,"z",-595.8f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","placeSalps3","oncompletetarget",this.gameObject));
		}
	}
	IEnumerator placeSalps1(){
		// Totals: 10 + 8 × 3 = 34 here, 8 + 24 = 32 for bundle 2 and 10 + 24 = 34 for bundle 3,
		// which add up to the 100 that Update waits for.
		TimeController.Percentage+=10;
		for(int i=0;i<=7;i++){
			// Each rod tweens for 0.3 s but is hidden at 0.25 s, and its track rod appears at 0.35
			// s.
			iTween.MoveTo(this.transform.GetChild(i).gameObject,iTween.Hash("time",0.3f,"x",trackRodsBundle1[i].transform.localPosition.x,"y",trackRodsBundle1[i].transform.localPosition.y,"z",trackRodsBundle1[i].transform.localPosition.z,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","placeSalps","oncompletetarget",this.gameObject));
			yield return new WaitForSeconds(0.25f);
			this.transform.GetChild(i).gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			trackRodsBundle1[i].SetActive(true);
			TimeController.Percentage+=3;
		}
		// Hands control back to the lifter: the car camera comes back on, the main camera goes
		// off, the lifter becomes dynamic again and fixRods.isPicked is cleared.
		carCam.SetActive(true);
		mainCam.GetComponent<Camera>().enabled=false;
		waitLifter.GetComponent<Rigidbody>().isKinematic =false;
		fixRods.isPicked=false;
	}

	IEnumerator placeSalps2(){
		TimeController.Percentage+=8;
		for(int i=0;i<=7;i++){
			iTween.MoveTo(this.transform.GetChild(i).gameObject,iTween.Hash("time",0.3f,"x",trackRodsBundle2[i].transform.localPosition.x,"y",trackRodsBundle2[i].transform.localPosition.y,"z",trackRodsBundle2[i].transform.localPosition.z,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","placeSalps","oncompletetarget",this.gameObject));
			yield return new WaitForSeconds(0.25f);
			this.transform.GetChild(i).gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			trackRodsBundle2[i].SetActive(true);
			TimeController.Percentage+=3;
		}
		carCam.SetActive(true);
		mainCam.GetComponent<Camera>().enabled=false;
		waitLifter.GetComponent<Rigidbody>().isKinematic =false;
		fixRods.isPicked=false;
	}

	IEnumerator placeSalps3(){
		// The third slot shows its first two track rods directly; the loop then fills entries 2 to
		// 9, so this array needs at least ten.
		trackRodsBundle3[0].SetActive(true);
		trackRodsBundle3[1].SetActive(true);
		TimeController.Percentage+=10;
		for(int i=0;i<=7;i++){
			iTween.MoveTo(this.transform.GetChild(i).gameObject,iTween.Hash("time",0.3f,"x",trackRodsBundle3[i+2].transform.localPosition.x,"y",trackRodsBundle3[i+2].transform.localPosition.y,"z",trackRodsBundle3[i+2].transform.localPosition.z,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","placeSalps","oncompletetarget",this.gameObject));
			yield return new WaitForSeconds(0.25f);
			this.transform.GetChild(i).gameObject.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			trackRodsBundle3[i+2].SetActive(true);
			TimeController.Percentage+=3;
		}
	}
	/// <summary>
	/// Waits 1 s before showing the success dialog.
	/// </summary>
	IEnumerator levelComplete(){
		yield return new WaitForSeconds (1);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();

	}
}
