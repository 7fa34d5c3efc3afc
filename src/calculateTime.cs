/*
 * Keeps a timer that starts at Time.time and grows only while the object sits exactly at the
 * origin, and prints it every frame.
 */
using UnityEngine;

public class calculateTime : MonoBehaviour {
    private float timer;       


	// Use this for initialization
	void Start () {
        timer = Time.time;
    }

	
	// Update is called once per frame
	void Update () {
       
            // The two bounds together mean x must be exactly 0, and y is tested the same way.
            if (((gameObject.transform.position.x <= 0)) && ((gameObject.transform.position.x >= 0)))
            {
                if ((gameObject.transform.position.y <= 0) && (gameObject.transform.position.y >= 0))
                {

                    timer += Time.deltaTime;
                }
            }
            print("time = " + timer);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Collider>().name == "desCube")
        {
            print("Yes.....");
            timer += Time.deltaTime;
        }
    }

}
