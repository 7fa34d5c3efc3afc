/*
 * Shows the vehicle's pedal, steering and rpm displays at start, and ends the level when this
 * object's trigger meets a collider named "truckDesCube". On that hit, the target is deactivated,
 * this rigidbody is frozen as kinematic and the displays are hidden again. After a two-second
 * wait, the main camera's GameDialogs opens the success dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level2 : MonoBehaviour
{
    public GameObject gas;
    public GameObject brake;
    public GameObject right;
    public GameObject left;
    public GameObject rpm;
    public GameObject handbrake;
    public bool pauseSetting;
	// Use this for initialization
	void Start () {
        gas.GetComponent<Image>().enabled = true;
        brake.GetComponent<Image>().enabled = true;
        handbrake.GetComponent<Image>().enabled = true;
        right.GetComponent<Image>().enabled = true;
        left.GetComponent<Image>().enabled = true;
        rpm.SetActive(true);
	}
	

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Collider>().name == "truckDesCube")
        {

            // Deactivating the target stops it from triggering again, so the coroutine starts only
            // once.
            col.GetComponent<Collider>().gameObject.SetActive(false);
            transform.GetComponent<Rigidbody>().isKinematic = true;
            gas.GetComponent<Image>().enabled = false;
            brake.GetComponent<Image>().enabled = false;
            handbrake.GetComponent<Image>().enabled = false;
            right.GetComponent<Image>().enabled = false;
            left.GetComponent<Image>().enabled = false;
            rpm.SetActive(false);
            StartCoroutine("showSuccessDailog");

        }
    }
   
    IEnumerator showSuccessDailog()
    {
        // WaitForSeconds counts scaled time, so this delay does not finish while Time.timeScale is
        // zero.
        yield return new WaitForSeconds(2f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
}
