using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject destination;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// destination must be assigned. The forward axis is re-aimed at it every frame.
		transform.LookAt(destination.transform);
	}
}
