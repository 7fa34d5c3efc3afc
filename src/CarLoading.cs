/*
 * Runs the mission flow for the player vehicle by reacting to named trigger volumes it enters. A
 * trigger's name picks the step: switching the controlled vehicle and retargeting the follow
 * camera, changing camera height, parking at a stop, or showing the success or failure dialog. A
 * parking step freezes the car, hides its driving buttons, snaps it to a stop pose and starts a
 * passenger walking. A delay coroutine then finishes the stop and raises passangerCounter. Update
 * watches that count and, once three passengers have boarded, resets it and activates the drop-off
 * stops for a second round.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
 
public class CarLoading : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every instance and outlives scene loads. Start sets it
	/// back to 1, and nothing else in this class reads or changes it.
	/// </summary>
	public static int carCounter=1;
	public GameObject truckDes;
	public GameObject truckLife;
	public GameObject slope1;
	public GameObject slope2;
	public GameObject carDes1;
	public GameObject carDes2;
	public GameObject carDes3;
	public GameObject carDes4;
	/// <summary>
	/// Paired triggers. Passing through one hides it and shows the other, so the camera height
	/// alternates between 1 and 2 as the player crosses them in turn.
	/// </summary>
	public GameObject heightcube1;
	public GameObject heightcube2;
	/// <summary>
	/// Holds the RCCCarCamera whose target, rigidbody, height and distance are rewritten when the
	/// controlled vehicle changes.
	/// </summary>
	public GameObject carCam;
	public GameObject dummyTruck;
	public GameObject dummyCar1;
	public GameObject dummyCar2;
	public GameObject finalTruck;
	public int camCounter;
	public GameObject Car1;
	public GameObject Car2;
	public GameObject passanger1;
	public GameObject passanger2;
	public GameObject passanger3;
	public GameObject passanger4;
	public GameObject passanger5;
	public GameObject passanger6;
	public GameObject finalDes;
	public GameObject carControlls;
	public GameObject cartiltControlls;
	/// <summary>
	/// The five driving buttons are hidden by disabling their Image components, not their
	/// GameObjects. The delay coroutines turn the images back on when the car is released.
	/// </summary>
	public GameObject gas;
	public GameObject brake;
	public GameObject handbrake;
	public GameObject right;
	public GameObject left;
	/// <summary>
	/// Stop poses. When the car parks at a stop, it is teleported to the position and rotation of
	/// the matching cube. Update activates the parent objects of pCube4 to pCube6 to open the
	/// drop-off stops.
	/// </summary>
	public GameObject pCube1;
	public GameObject pCube2;
	public GameObject pCube3;
	public GameObject pCube4;
	public GameObject pCube5;
	public GameObject pCube6;
	public GameObject path1;
	public GameObject path2;
	public GameObject path3;
	/// <summary>
	/// Latches after the first round of three pick-ups, so Update's reset and activation run only
	/// once. Inside the coroutines, a parameter with the same name hides this field.
	/// </summary>
	bool picked;
	/// <summary>
	/// Counts boarded passengers in the first round. After Update resets it to zero, it counts
	/// dropped passengers in the second round; reaching 3 ends either round.
	/// </summary>
	public int passangerCounter;
 
	/// <summary>
	/// Resets the round state, so every scene load starts in the pick-up round with no passengers
	/// counted.
	/// </summary>
	void Start ()
	{
		picked = false;
		passangerCounter = 0;
		carCounter = 1;
	}

	void Update () {
		// Checked every frame because the count is raised inside coroutines. Example: Parking,
		// Parking2 and Parking3 each add 1, or busParking adds 2 and busParking2 adds 1. On the
		// frame the count reaches 3, it is cleared to 0 and the drop-off stops appear.
		if(passangerCounter>=3&&!picked)
		{
			picked=true;
			passangerCounter=0;
			pCube4.transform.parent.gameObject.SetActive(true);
			pCube5.transform.parent.gameObject.SetActive(true);
			pCube6.transform.parent.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Dispatches on the name of the entered trigger's collider. Each name matches at most one
	/// branch. Most branches deactivate the trigger object first, so the same trigger cannot fire a
	/// second time.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		// This only schedules the failure dialog half a second later. Controls and physics are
		// left as they are.
		if (col.GetComponent<Collider> ().name == "bridgeWater") {
			StartCoroutine ("showFailedDailog");
		}

		if (col.GetComponent<Collider> ().name == "heightCube") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			heightcube2.SetActive (true);
			carCam.GetComponent<RCCCarCamera> ().height = 1;
		} else if (col.GetComponent<Collider> ().name == "heightCube2") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			heightcube1.SetActive (true);
			carCam.GetComponent<RCCCarCamera> ().height = 2;
		}



		// Hands control from Car1 to Car2. This object's body is frozen and slope1 is swapped for
		// slope2. The camera, and the GameDialogs on the MainCamera-tagged object, are pointed at
		// Car2 so that following and dialogs track the new vehicle.
		if (col.GetComponent<Collider> ().name == "des1Cube") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			slope1.SetActive (false);
			slope2.SetActive (true);
			Car1.SetActive (false);
			Car2.SetActive (true);
			carCam.GetComponent<RCCCarCamera> ().playerCar = Car2.transform;
			carCam.GetComponent<RCCCarCamera> ().playerRigid = Car2.GetComponent<Rigidbody> ();
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().car = Car2;
			dummyCar1.SetActive (true);
			carDes1.SetActive (false);
			carDes3.SetActive (true);

		} else if (col.GetComponent<Collider> ().name == "des2Cube") {
			// Only consumes the trigger, with no other state change; des4Cube below does the same.
			col.GetComponent<Collider> ().gameObject.SetActive (false);
		} else if (col.GetComponent<Collider> ().name == "des3Cube") {
			// Replaces Car2 with finalTruck and pulls the camera back to distance 16 and height
			// 7.5. dummyTruck is hidden as finalTruck is shown, and truckDes becomes the next
			// target.
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			Car2.SetActive (false);
			truckLife.SetActive (true);
			finalTruck.SetActive (true);
			carCam.GetComponent<RCCCarCamera> ().distance = 16;
			carCam.GetComponent<RCCCarCamera> ().height = 7.5f;
			carCam.GetComponent<RCCCarCamera> ().playerCar = finalTruck.transform;
			carCam.GetComponent<RCCCarCamera> ().playerRigid = finalTruck.GetComponent<Rigidbody> ();
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().car = finalTruck;
			dummyTruck.SetActive (false);
			truckDes.SetActive (true);
		} else if (col.GetComponent<Collider> ().name == "des4Cube") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
		} else if (col.GetComponent<Collider> ().name == "des5Cube") {
			// End of the final leg: the body is frozen, truckDes is hidden and the success dialog
			// is scheduled.
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			truckDes.SetActive (false);
			StartCoroutine ("showSuccessDailog"); 
		}

		// First-round pick-up of passanger1. The car is frozen and its buttons and tilt controls
		// are hidden before the walk starts, so it stays parked until delay(false) releases it,
		// hides passanger1 and adds 1.
		if (col.GetComponent<Collider> ().name == "Parking") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			// Snapping to pCube1 puts the car at the same pose however it entered the trigger.
			transform.position = pCube1.transform.position;
			transform.rotation = pCube1.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			passanger1.GetComponent<Animation> ().CrossFade ("walk");
			passanger1.GetComponent<CharterScript> ().enabled = true;
			// The string form of StartCoroutine passes a single argument; false selects the
			// boarding branch.
			StartCoroutine ("delay",false);
		}

		// Same steps as Parking, for passanger2 at pCube2. delay2 releases the car after 3.3 s
		// instead of 3.5 s.
		if (col.GetComponent<Collider> ().name == "Parking2") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube2.transform.position;
			transform.rotation = pCube2.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger2.GetComponent<Animation> ().CrossFade ("walk");

			passanger2.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay2",false);
		}

		// Same steps as Parking, for passanger3 at pCube3, finished by delay3.
		if(col.GetComponent<Collider> ().name == "Parking3") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube3.transform.position;
			transform.rotation = pCube3.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger3.GetComponent<Animation> ().CrossFade ("walk");
			passanger3.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay3",false);
		}

		// Second-round drop-off. passanger4 is activated at the stop before it walks. The true
		// argument selects the drop-off branch of delay, which counts toward success.
		if (col.GetComponent<Collider> ().name == "Parking4") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube4.transform.position;
			transform.rotation = pCube4.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody>().isKinematic = true;
			passanger4.SetActive(true);
			passanger4.GetComponent<Animation> ().CrossFade ("walk");
			passanger4.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay",true);
		}

		// Drop-off of passanger5 at pCube5, finished by delay2(true).
		if (col.GetComponent<Collider> ().name == "Parking5") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube5.transform.position;
			transform.rotation = pCube5.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger5.SetActive (true);
			passanger5.GetComponent<Animation> ().CrossFade ("walk");
			passanger5.GetComponent<CharterScript>().enabled=true;
			StartCoroutine ("delay2",true);
		}

		// Drop-off of passanger6 at pCube6, finished by delay3(true).
		if (col.GetComponent<Collider> ().name == "Parking6") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube6.transform.position;
			transform.rotation = pCube6.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;

			passanger6.SetActive(true);
			passanger6.GetComponent<Animation> ().CrossFade ("walk");
			passanger6.GetComponent<CharterScript>().enabled=true;
			StartCoroutine ("delay3",true);
		}

		// Bus pick-up of two passengers at one stop, so busDelay(false) adds 2 and hides both
		// passengers.
		if (col.GetComponent<Collider> ().name == "busParking") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube1.transform.position;
			transform.rotation = pCube1.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			passanger1.GetComponent<Animation> ().CrossFade ("walk");
			passanger1.GetComponent<CharterScript> ().enabled = true;
			passanger2.GetComponent<Animation> ().CrossFade ("walk");
			passanger2.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("busDelay",false);
		}

		// Bus pick-up of passanger3 at pCube3. busDelay2(false) adds 1, which brings the first
		// round to 3.
		if (col.GetComponent<Collider> ().name == "busParking2") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube3.transform.position;
			transform.rotation = pCube3.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger3.GetComponent<Animation> ().CrossFade ("walk");
			passanger3.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("busDelay2",false);
		}

		// Bus drop-off of passanger4 and passanger5 together. After Update's reset, busDelay(true)
		// takes the count from 0 to 2.
		if (col.GetComponent<Collider> ().name == "busParking3") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube4.transform.position;
			transform.rotation = pCube4.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody>().isKinematic = true;
			passanger4.SetActive (true);
			passanger4.GetComponent<Animation> ().CrossFade ("walk");
			passanger4.GetComponent<CharterScript> ().enabled = true;
			passanger5.SetActive (true);
			passanger5.GetComponent<Animation> ().CrossFade ("walk");
			passanger5.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("busDelay",true);
		}
		

		// Final bus drop-off of passanger6. busDelay2(true) takes the count from 2 to 3, which
		// shows success.
		if (col.GetComponent<Collider> ().name == "busParking4") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube6.transform.position;
			transform.rotation = pCube6.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger6.SetActive(true);
			passanger6.GetComponent<Animation> ().CrossFade ("walk");
			passanger6.GetComponent<CharterScript>().enabled=true;
			StartCoroutine ("busDelay2",true);
		}

	}

	/// <summary>
	/// Finishes a two-passenger bus stop after 3.5 s. With false, it releases the car, restores the
	/// controls, hides passengers 1 and 2 and adds 2. With true, it adds 2, sets passengers 4 and 5
	/// idle, then either shows success or releases the car.
	/// </summary>
	IEnumerator busDelay(bool picked)
	{
		if(!picked){
			yield return new WaitForSeconds (3.5f);
			// Restores exactly what the parking branch disabled: physics, radar, the five button
			// images and the tilt controls.
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger1.SetActive (false);
			passanger2.SetActive (false);
			passangerCounter = passangerCounter+2;
		}
		else if(picked){
			yield return new WaitForSeconds (3.5f);
			// The count is raised before the check, so this stop counts toward its own success
			// test.
			passangerCounter = passangerCounter+2;
			passanger4.GetComponent<Animation> ().Stop ("walk");
			passanger4.GetComponent<CharterScript>().enabled=false;
			passanger4.GetComponent<Animation> ().CrossFade ("idle");
			passanger5.GetComponent<Animation> ().Stop ("walk");
			passanger5.GetComponent<CharterScript>().enabled=false;
			passanger5.GetComponent<Animation> ().CrossFade ("idle");
			// On success the car stays frozen and its controls stay hidden, because only the else
			// branch restores them.
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
 			}
		}
	}

	/// <summary>
	/// Single-passenger bus counterpart of busDelay. With false it hides passanger3; with true it
	/// sets passanger6 idle. Each call adds 1.
	/// </summary>
	IEnumerator busDelay2(bool picked)
	{
		if(!picked){
		yield return new WaitForSeconds (3.5f);
		transform.GetComponent<Rigidbody> ().isKinematic = false;
		transform.GetComponent<RadarSystem> ().enabled = true;
		gas.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		handbrake.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;
		cartiltControlls.SetActive (true);
		passanger3.SetActive (false);
		passangerCounter = passangerCounter+1;
		}
		else if(picked)
		{
			yield return new WaitForSeconds (3.5f);
			passangerCounter = passangerCounter+1;
			passanger6.GetComponent<Animation> ().Stop ("walk");
			passanger6.GetComponent<CharterScript>().enabled=false;
			passanger6.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Finishes a single-passenger stop. With false, it boards passanger1; with true, it drops
	/// passanger4. Each path adds 1. Second-round example: Parking4 gives 1, Parking5 gives 2 and
	/// Parking6 gives 3, so the third drop shows success instead of releasing the car.
	/// </summary>
	IEnumerator delay (bool picked) {
		if(!picked){
			yield return new WaitForSeconds (3.5f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger1.SetActive (false);
			passangerCounter = passangerCounter+1;
		}
		else if(picked)
		{
			yield return new WaitForSeconds (3.5f);
			passangerCounter = passangerCounter+1;
			// Stopping the walk and disabling CharterScript before the idle crossfade leaves the
			// dropped passenger standing at the stop.
			passanger4.GetComponent<Animation> ().Stop ("walk");
			passanger4.GetComponent<CharterScript>().enabled=false;
			passanger4.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Same as delay, but for passanger2 and passanger5. The boarding wait here is 3.3 s, while the
	/// drop-off wait stays 3.5 s.
	/// </summary>
	IEnumerator delay2 (bool picked) {
		if(!picked){
			yield return new WaitForSeconds (3.3f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger2.SetActive (false);
			passangerCounter = passangerCounter + 1;
		}
		else if(picked)
		{
			yield return new WaitForSeconds (3.5f);
			passangerCounter = passangerCounter + 1;
			passanger5.GetComponent<Animation> ().Stop ("walk");
			passanger5.GetComponent<CharterScript>().enabled=false;
			passanger5.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Same as delay, but for passanger3 when boarding and passanger6 when dropping off.
	/// </summary>
	IEnumerator delay3 (bool picked) {
		if(!picked){
			yield return new WaitForSeconds (3.5f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger3.SetActive (false);
			passangerCounter = passangerCounter + 1;
		}
		else if(picked)
		{
			yield return new WaitForSeconds (3.5f);
			passangerCounter = passangerCounter + 1;
			passanger6.GetComponent<Animation> ().Stop ("walk");
			passanger6.GetComponent<CharterScript>().enabled=false;
			passanger6.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Waits 0.5 s, then looks up an active object tagged MainCamera and calls Dia_Success on its
	/// GameDialogs. Both des5Cube and the drop-off coroutines end here.
	/// </summary>
	IEnumerator showSuccessDailog()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}

	/// <summary>
	/// Failure counterpart: the same 0.5 s wait and MainCamera lookup, then Dia_Failed. Only the
	/// bridgeWater trigger starts it.
	/// </summary>
	IEnumerator showFailedDailog()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
	}
}
