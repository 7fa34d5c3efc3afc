/*
 * Drives a crane's rope, hook and arm from two UI sliders, and fails the level 0.3 s after this
 * object enters a water-tagged trigger.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class craneAnimations : MonoBehaviour
{
	public Slider slider;
	public Slider slider2;
	public GameObject rope;
	public GameObject huk;
	public GameObject arm;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		print("slider2z......" + slider2.value * -6.75f);
		print("slider2y......" + slider2.value * 2.05f);
	}

	public void ropeAni()
	{
		print("rope......" + slider.value);
		rope.transform.localScale = new Vector3(rope.transform.localScale.x, slider.value, rope.transform.localScale.z);
		// Hook height is 2 minus the rope slider value, so a value of 3 stretches the rope to y
		// scale 3 and puts the hook at y -1.
		huk.transform.localPosition = new Vector3(huk.transform.localPosition.x, -(slider.value - 2), huk.transform.localPosition.z);
	}

	public void armAni()
	{
		print("slider2......" + slider2.value);
		// The arm rises and slides back together: a value of 1 gives y = (1 + 0.18) * 1.6 = 1.888
		// and z = -6.75.
		arm.transform.localPosition = new Vector3(arm.transform.localPosition.x, (slider2.value + 0.18f) * 1.6f, slider2.value *-6.75f);
		

	}
	void OnTriggerEnter (Collider col)
	{
		if (col.GetComponent<Collider> ().tag == "water") {
			StartCoroutine("levelFail");
		}
		
	}
	IEnumerator levelFail()
	{
		yield return new WaitForSeconds (0.3f);
		gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
	}
}
