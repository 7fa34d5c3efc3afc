using UnityEngine;

public class dropSlaps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs when a collider tagged craft enters.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if (col.GetComponent<Collider>().tag=="craft") {
			print ("craft");
		}
	}
}
