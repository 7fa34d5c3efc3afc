/*
 * Lays slabs by casting a 2-unit ray along this object's local down axis. Each "slap" it hits is
 * shown and snapped to local y 0, and its collider is turned off so it is counted once. Each hit
 * also adds one to TimeController.Percentage and shrinks slapsBundle's y scale by 0.005.
 */
using UnityEngine;
using System.Collections;

public class fixSlaps : MonoBehaviour {

	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public GameObject craftMachine;
	public GameObject slapsBundle;
	// Use this for initialization
	void Start ()
	{
		TimeController.Percentage = 0; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Progress from 92 to 99 ends the stage, and setting it to 100 keeps this branch from
		// running again. Starting from zero, 92 slabs finish the level, by which point the bundle
		// has shrunk by 0.46.
		if(TimeController.Percentage >= 92 && TimeController.Percentage < 100)
		{
			TimeController.Percentage = 100; 
			craftMachine.GetComponent<Rigidbody>().isKinematic = true;
			StartCoroutine("levelComplete");
		}
		Vector3 forward = transform.TransformDirection(Vector3.down * 2);
		Debug.DrawRay(transform.position + frontoffSets, forward, Color.red);
		
		if (Physics.Raycast(transform.position + frontoffSets,forward, out hit, 2f))
		{
			if(hit.collider.tag == "slap")
			{
				print("it is working....");
				hit.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
				hit.collider.gameObject.GetComponent<MeshRenderer>().enabled = true;
				hit.collider.transform.localPosition = new Vector3(hit.collider.transform.localPosition.x,0f,hit.collider.transform.localPosition.z);
				TimeController.Percentage ++;
				slapsBundle.transform.localScale = new Vector3(slapsBundle.transform.localScale.x,slapsBundle.transform.localScale.y-0.005f,slapsBundle.transform.localScale.z);
			}
			
		}
		
	}

	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
