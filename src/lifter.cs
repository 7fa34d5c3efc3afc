/*
 * Runs the slab-lifter stage. A forward raycast picks up the first "pizza3" object by parenting it
 * under obj. placeSalps then unloads it in two passes, moving each of its first 20 children to one
 * fixed local point, hiding it and showing the matching slapsBundle entry. From zero, progress
 * reaches 50 after the first pass and 100 after the second, which then shows the success dialog.
 */
using UnityEngine;
using System.Collections;

public class lifter : MonoBehaviour {

	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public GameObject obj;
	public GameObject slap;
	public static bool isPicked = false;
	public GameObject waitLifter;
	public GameObject[] slapsBundle1;
	public GameObject[] slapsBundle2;
	private bool isFirstTime = true;
	private bool isSecondTime = true;
	// Use this for initialization
	void Start ()
	{
		TimeController.Percentage = 0; 
		isPicked = false;
		isFirstTime = true;
		isSecondTime = true;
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
				// Hides child 20 of the picked object, the one after the twenty pieces placeSalps
				// moves.
				hit.collider.transform.GetChild(20).gameObject.SetActive(false);
				print("it is working....");
				isPicked = true;
				slap = hit.collider.gameObject;
				hit.collider.transform.parent = obj.transform;
				hit.collider.GetComponent<Rigidbody>().useGravity = false;
				hit.collider.GetComponent<Rigidbody>().isKinematic = true;
			}
			
		}
		
	}

	IEnumerator placeSalps()
	{
		// The first pass needs no pick and clears isPicked so a second load can be grabbed; the
		// second pass runs only once that happens. Each pass adds 10, then 2 for each of 20
		// pieces, 50 in all, and takes about 7 s at 0.35 s per piece. slap needs at least 20
		// children and each bundle 20 entries.
		if(isFirstTime)
		{
			TimeController.Percentage += 10; 
			isPicked = false;
			for(int i= 0;i<=19;i++)
			{
				
				iTween.MoveTo(slap.transform.GetChild(i).gameObject, iTween.Hash("time",0.3f, "x", -4.39f, "y", -14.28006f, "z", 4.16f,"islocal",true, "easeType", iTween.EaseType.linear, "oncomplete", "placeSalps", "oncompletetarget", this.gameObject));
				
				yield return new WaitForSeconds(0.25f);
				slap.transform.GetChild(i).gameObject.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				slapsBundle1[i].SetActive(true);
				TimeController.Percentage += 2; 
			}
			// Hands waitLifter back to physics once the first load is placed.
			waitLifter.GetComponent<Rigidbody>().isKinematic = false;
			isFirstTime = false;
		}
		else if(isFirstTime == false && isPicked == true && isSecondTime == true)
		{
			isSecondTime = false;
			TimeController.Percentage += 10; 
			
			for(int i= 0;i<=19;i++)
			{
				iTween.MoveTo(slap.transform.GetChild(i).gameObject, iTween.Hash("time",0.3f, "x", -4.39f, "y", -14.28006f, "z", 4.16f,"islocal",true, "easeType", iTween.EaseType.linear, "oncomplete", "placeSalps", "oncompletetarget", this.gameObject));

				yield return new WaitForSeconds(0.25f);
				slap.transform.GetChild(i).gameObject.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				slapsBundle2[i].SetActive(true);
				TimeController.Percentage += 2; 
			}
			StartCoroutine("levelComplete");
		}
	}

	IEnumerator levelComplete()
	{
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
}
