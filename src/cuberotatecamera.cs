using UnityEngine;

public class cuberotatecamera : MonoBehaviour
{
	public static bool tyreR=false;
	// Use this for initialization
	void Start ()
	{
		// The static flag is reset on every scene load.
		tyreR = false;
	}

	// Update is called once per frame
	void Update ()
	{
		// Turns per frame, not per second: 0.8 degrees, so 48 degrees a second at 60 fps.
		transform.Rotate (0f, 0.8f, 0f);
	}
}
