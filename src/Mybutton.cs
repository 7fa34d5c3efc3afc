/*
 * Static helpers report whether the ray from the pointer's screen position, cast from the main
 * camera or a given camera, hits a specific GameObject's collider. The static HitChecker overloads
 * forward to the instance stored in mybutton, which Start assigns, so they depend on Start having
 * run.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {
    RaycastHit hit;
    Ray ray;
    public static Mybutton mybutton;
    // Use this for initialization
	void Start ()
    {
        mybutton = new Mybutton();
    }
    public static bool HitChecker(GameObject button)
    {
        return mybutton.Basichit(button);
    }
    public static bool HitChecker(GameObject button, Camera hcamera)
    {
        return mybutton.Basichit(button,hcamera);
    }
    public bool Basichit(GameObject button)
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Only the nearest collider along the ray counts, so a button behind another collider
        // returns false.
        if (Physics.Raycast(ray, out hit))
        { 
            if (hit.collider.gameObject == button)
                return true;
            else
                return false;
        }
        return false;
    }
    public bool Basichit(GameObject button,Camera camera)
    {
        // Same test as the main-camera overload, but the ray comes from the camera passed in.
        ray = camera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject == button)
                return true;
            else
                return false;
        }
        return false;
    }
}
