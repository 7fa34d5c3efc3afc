/*
 * Starts a level from its intro dialog. Start shows MD, and a click whose ray from cam hits LSB
 * hides MD, shows Loading and runs levelStart. After 0.1 s, the coroutine activates the car, view
 * button and joysticks, and swaps the loading panel for the timer and cash displays. It then
 * re-enables the collider of the object tagged "pause" and enables the main camera's
 * TimeController.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

    public GameObject MD;
    public GameObject LSB;
    public GameObject Loading, cartiltcontroll;
    public GameObject timegame, cash;
    public GameObject gas, brake, handbrake, kkmh;
    public GameObject btnView, right, left;
    public GameObject carcontrol;
    public GameObject joystick,joystick2;
    public GameObject character, car;
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    // Use this for initialization
    void Start()
    {

        MD.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
        ray = cam.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == LSB)
                {
                    MD.SetActive(false);
                    Loading.SetActive(true);
                    StartCoroutine("levelStart");
                }
            }
        }
	}
    IEnumerator levelStart()
    {
        // WaitForSeconds counts scaled time, so Time.timeScale must be above zero for the level to
        // start.
        yield return new WaitForSeconds(0.1f);

        car.SetActive(true);
        btnView.SetActive(true);
        joystick.SetActive(true);
        joystick2.SetActive(true);
        Loading.SetActive(false);
        timegame.SetActive(true);
        cash.SetActive(true);
        // Needs an object tagged "pause" that carries a BoxCollider, and a main camera with
        // TimeController.
        GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled=true;
        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;

    }
}
