/*
 * Grabs a load with a forward raycast. The first "pizza3" collider within 8 units of the offset
 * origin is attached under obj and made kinematic so it follows obj. The static isPicked flag then
 * blocks further picks until other code clears it. Start zeroes the shared progress percentage.
 */
using UnityEngine;

public class fixRods : MonoBehaviour {
	
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public GameObject slap;
	public GameObject obj;
	public GameObject[] trackRodsBundle1;
	public GameObject[] trackRodsBundle2;
	public GameObject[] trackRodsBundle3;
	public GameObject carCam;
	public GameObject mainCam;
	/// <summary>
	/// Static, so it is shared by all instances and reset to false in each Start.
	/// </summary>
	public static bool isPicked = false;
	private bool isFirstTime = true;
	private bool isSecondTime = true;
	private bool isThirdTime = true;
	// Use this for initialization
	void Start ()
	{
		TimeController.Percentage = 0; 
		isPicked = false;
		isFirstTime = true;
		isSecondTime = true;
		isThirdTime = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 forward = transform.TransformDirection(Vector3.forward * 8);
		Debug.DrawRay(transform.position + frontoffSets, forward, Color.red);
		
		if (Physics.Raycast(transform.position + frontoffSets,forward, out hit, 8f))
		{
			if(hit.collider.tag == "pizza3" && isPicked == false)
			{
				print("it is working....");
				isPicked = true;
				slap = hit.collider.gameObject;
				// Hides child 8 of the picked object, which must have at least nine children.
				slap.transform.GetChild(8).gameObject.SetActive(false);
				hit.collider.transform.parent = obj.transform;
				hit.collider.GetComponent<Rigidbody>().useGravity = false;
				hit.collider.GetComponent<Rigidbody>().isKinematic = true;
			}
			
		}
		
	}
}
