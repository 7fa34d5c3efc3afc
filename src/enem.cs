using UnityEngine;

public class enem : MonoBehaviour
{
	public Transform Target;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves at one unit per second toward Target, never overshooting it.
		transform.position = Vector3.MoveTowards (transform.position, Target.position, 1.0f * Time.deltaTime);
	}
}
