/*
 * After 10.7 s, swaps the box for the pizza and plays "idlebaba" on animationBaba, then destroys
 * this object 10.7 s later.
 */
using UnityEngine;
using System.Collections;

public class pizzaboy1 : MonoBehaviour {

	public GameObject pizzaboyBox;
	public GameObject pizza;
	public GameObject animationBaba;
	void Start () 
	{
		StartCoroutine ("pizzaboy");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	IEnumerator pizzaboy()
	{
		yield return new WaitForSeconds(10.7f);
		pizzaboyBox.SetActive(false);
		pizza.SetActive(true);
		animationBaba.GetComponent<Animation>().Play("idlebaba");

		yield return new WaitForSeconds(10.7f);
		Destroy(transform.gameObject);
	}
}
