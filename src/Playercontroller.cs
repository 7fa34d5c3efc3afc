/*
 * Runs a car through a tile-delivery sequence driven by trigger tags. On des2Cube the car freezes
 * and the left object appears. SelectTile and then Selected record the player's material choice,
 * paint a child mesh and release the car. On des3Cube the car freezes again, the driving UI is
 * hidden and the right object appears. changeTiles then paints the house and two objects before a
 * success dialog. Progress goes into TimeController's static Percentage, and in build index 2
 * Start gives TimeController the view targets and the car.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Playercontroller : MonoBehaviour {

	public GameObject left, right, up;
	public GameObject mainCam, carCam;
	public GameObject house,object1,object2;
	/// <summary>
	/// 1-based selection: Selected and changeTiles read newMaterials[SelectedTileNum-1], so the
	/// value must stay between 1 and newMaterials.Length.
	/// </summary>
	int SelectedTileNum=1;
	public GameObject bubles;
	public Material[] newMaterials;

	void Start () {
		canDrop=false;
		SelectedTileNum = 1;

		// Only in build index 2 do TimeController's leftView, rightView and upView get these
		// objects as camera targets.
		if(Application.loadedLevel == 2 )
		{
			mainCam.GetComponent<TimeController>().leftCube = left;
			mainCam.GetComponent<TimeController>().rightCube = right;
			mainCam.GetComponent<TimeController>().upCube = up;
			mainCam.GetComponent<TimeController>().Car = this.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		print("SelectedTileNum = "+SelectedTileNum);

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.GetComponent<Collider>().tag == "des1Cube")
		{
			// The static value appears as "100%" when TimeController.Update next redraws its
			// percentage text.
			TimeController.Percentage = 100;
			StartCoroutine(levelComplete());
		}
		if(col.GetComponent<Collider>().tag == "plot")
		{
			// This object becomes GameDialogs.joyStick1, the same object TimeController.dropMud
			// hides and re-shows around the dumper animations.
			mainCam.GetComponent<GameDialogs>().joyStick1 = right;
			mainCam.GetComponent<GameDialogs>().joyStick1.SetActive(true);
		}
		if(col.GetComponent<Collider>().tag == "des2Cube")
		{
			// Child index 10 must carry the TargetPod pointer, so reordering the car's children
			// breaks this and the des3Cube branch.
			transform.GetChild(10).GetComponent<TargetPod>().destination = up;
			Destroy(col.GetComponent<Collider>().gameObject);
			// Kinematic keeps physics from moving the car while the selection object is shown;
			// Selected turns physics back on.
			GetComponent<Rigidbody>().isKinematic = true;
			 left.SetActive(true);
		}
		if(col.GetComponent<Collider>().tag == "des3Cube")
		{
			// Disabling TargetPod stops its per-frame LookAt toward its destination.
			transform.GetChild(10).GetComponent<TargetPod>().enabled = false;
			Destroy(col.GetComponent<Collider>().gameObject);
			TimeController.Percentage = 100;
			toggleUI();

			GetComponent<Rigidbody>().isKinematic = true;
			// Returns rendering to the main camera and hides the car camera while the right object
			// is shown.
			mainCam.GetComponent<Camera>().enabled = true;
			carCam.SetActive(false);
			right.SetActive(true);
		}

	}

	void OnTriggerExit(Collider col)
	{
		if(col.GetComponent<Collider>().tag == "plot")
		{
		}
	}

	public void SelectTile(int tileNum)
	{
		SelectedTileNum = tileNum;
	}

	public void Selected()
	{
		TimeController.Percentage = 50;
		// Child 12 shows the chosen material; for example, SelectTile(3) followed by Selected uses
		// newMaterials[2].
		transform.GetChild(12).GetComponent<MeshRenderer>().material = newMaterials[SelectedTileNum-1];
		transform.GetChild(12).gameObject.SetActive(true);
		up.SetActive(true);
		GetComponent<Rigidbody>().isKinematic = false;
		left.SetActive(false);
	}

	public void changeTiles()
	{
		bubles.SetActive(true);
		house.GetComponent<MeshRenderer>().material = newMaterials[SelectedTileNum-1];
		object1.GetComponent<MeshRenderer>().material = newMaterials[SelectedTileNum-1];
		object2.GetComponent<MeshRenderer>().material = newMaterials[SelectedTileNum-1];
		right.SetActive(false);
		StartCoroutine(levelComplete2());
	}

	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(1f);
		// WaitForSeconds uses scaled time: the car freezes after 1 second and the success dialog
		// opens after 2, and neither happens while timeScale is 0.
		GetComponent<Rigidbody>().isKinematic = true;
		yield return new WaitForSeconds(1f);
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		
	}
	IEnumerator levelComplete2()
	{
		// Gives five seconds of the bubbles effect before the success dialog.
		yield return new WaitForSeconds(5);
		
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();	
		
	}
	public void toggleUI()
	{
		mainCam.GetComponent<GameDialogs>().btn_Paused.SetActive(false);
		mainCam.GetComponent<GameDialogs>().btnView.SetActive(false);
		mainCam.GetComponent<GameDialogs>().gas.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().brake.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().left.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().right.GetComponent<Image>().enabled = false;
		mainCam.GetComponent<GameDialogs>().handbrake.GetComponent<Image>().enabled = false;
		
	}
	
	/// <summary>
	/// Static, so it is shared by every instance; Start resets it to false on each load.
	/// </summary>
	public static bool canDrop = false;
}
