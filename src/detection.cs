/*
 * Each frame, casts a ray up to 20 units along the object's local down axis. On the first hit of a
 * collider named "Parking", the rigidbody becomes kinematic, the object snaps to parkingRef's x, z
 * and rotation while keeping its height, and the parking object is shown.
 */
using UnityEngine;

public class Detection : MonoBehaviour {

    public GameObject parking;
    public GameObject parkingRef;
    bool status;

	// Use this for initialization
	void Start () {
	
	}
    RaycastHit hit;
	// Update is called once per frame
	void Update () {
        // fwd is local up, so -fwd points down relative to the object and tilts with it.
        Vector3 fwd = transform.TransformDirection(Vector3.up);
        
        if (Physics.Raycast(transform.position, -fwd, out hit, 20))
        {
            if (hit.collider.name == "Parking"&&!status)
            {


                transform.GetComponent<Rigidbody>().isKinematic = true;
                transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
                transform.rotation = parkingRef.transform.rotation;
                // status keeps the snap from repeating on later frames.
                status = true;
                parking.SetActive(true);
            }
        }
	}
}
