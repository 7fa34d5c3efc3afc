/*
 * Runs the excavator's scoop cycle from clicks on a joystick sprite. A click toggles status, which
 * makes Update swing excavatorbody out with growing steps and then back; it also plays "Take 001"
 * and counts the pick. When the animation ends, SwitchVehicle either asks for another fill or,
 * once Counter reaches howManyTimesPick for this level, shows the dumper arrow and calls
 * ChangeCar.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour
{
	public GameObject dumperArrow;
	bool status;
	bool isjoystickup;
	float yamount;
	RaycastHit hit,hit2;
	public Camera hcamera;
	Ray ray;
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject joystick;
	public GameObject sandpar;
	public Sprite joyForward,joyReverse;
	public GameObject fillAgainTextMesh;
	Vector3 fillAgainTextMeshPos;
	public int howManyTimesPick;
	int Counter;
	bool dumped;
	bool isJoyStickPressed;

	/// <summary>
	/// The number of picks needed, indexed by the loaded level: 0 for levels 0 to 2 and 1 for
	/// levels 3 to 17.
	/// </summary>
	int[] pictimeCal={0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};

	void Start ()
	{
		if(sandpar)
			sandpar.SetActive(false);
		howManyTimesPick=
			pictimeCal[Application.loadedLevel];

		fillAgainTextMeshPos=fillAgainTextMesh.transform.localPosition;
		yamount=0;
		isjoystickup=true;
		dumped=false;
	}

	void Update ()
	{
		// yamount grows by 0.005 per frame and is also the number of degrees turned that frame, so
		// the swing speeds up: it takes about 139 frames to pass 0.69, turning roughly 48.65
		// degrees.
		if (status&&yamount <= 0.7f) {
			excavatorinsand.SetActive(true);
			yamount+=0.005f;
			if(yamount>0.69)
			{
				// From the second pick on, each swing adds 0.5 to the dumper sand's height once;
				// dumped blocks repeats until SwitchVehicle clears it.
				if(Counter>1&&!dumped){
				sandindumper.transform.localScale=new Vector3(sandindumper.transform.localScale.x,sandindumper.transform.localScale.y+0.5f,sandindumper.transform.localScale.z);
			
					dumped=true;
				}

				Debug.Log(yamount);
				status=false;
				excavatorinsand.SetActive(false);
				sandindumper.SetActive(true);
			
			}
				excavatorbody.transform.Rotate(0,yamount,0);
		}
		// Unwinds with shrinking steps, turning back by nearly the angle gained.
		if (!status&&yamount >= 0) {
			yamount-=0.005f;
			excavatorbody.transform.Rotate(0,-yamount,0);

		}
		ray = hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)){
			if(Input.GetMouseButtonDown(0)){
				if(hit.collider.gameObject==joystick){
					// isJoyStickPressed ignores further clicks until SwitchVehicle runs after the
					// animation's length.
					if(!isJoyStickPressed){
					fillAgainTextMesh.transform.localPosition=fillAgainTextMeshPos;
					fillAgainTextMesh.SetActive(false);
					Debug.Log("new "+hit.collider.gameObject.name);
					status = !status;
						hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyReverse;
					isjoystickup = !isjoystickup;
					isJoyStickPressed=true;

					GetComponent<Animation>().Play("Take 001");
					Counter++;
					StartCoroutine("SwitchVehicle",GetComponent<Animation>()["Take 001"].length);
					
						}
					}
				}
			}
	
	}

	IEnumerator SwitchVehicle(float t){
		yield return new WaitForSeconds(t);
		isJoyStickPressed=false;
		joystick.GetComponent<SpriteRenderer>().sprite=joyForward;
		if(Counter==howManyTimesPick){
			dumperArrow.SetActive(true);
			joystick.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log("Car Change");
			dumped=true;
		} else{
			fillAgainTextMesh.SetActive(true);
			dumped=false;
		}
	}

}
