/*
 * Shows the excavator picked by the static bus value. ChangeCar then takes control away from every
 * vehicle in exc except the chosen one and hands driving to the dumper. ApplyBreaks sends a brake
 * message to one excavator and the dumper.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {
    public GameObject excavator1;
    public GameObject excavator2;
    public GameObject dumper;
    public GameObject[] exc;
    
	// Use this for initialization
	void Start () {
        
        ActiveExc();
        GetComponent<AudioListener>().enabled = true;
    }

    public void ActiveExc()
    {
        // A bus value other than 1 or 2 hides both excavators.
        excavator1.SetActive(excavatorselectionscript.bus == 1);
        excavator2.SetActive(excavatorselectionscript.bus == 2);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

  
    public void ChangeCar()
    {
        for (int i = 0; i < exc.Length; i++)
        {
            // The index saved under the "choice" key keeps its controls, and every other entry is
            // disabled.
            if (i != (PlayerPrefs.GetInt("choice")))
            {
                exc[i].GetComponent<CarController>().enabled = false;
                exc[i].GetComponent<Rotation>().enabled = false;
               

            }
        }
        // The dumper is made non-kinematic so physics can move it, and its controller is then
        // reset through Default.
        dumper.GetComponent<Rigidbody>().isKinematic = false;
        dumper.GetComponent<CarController>().enabled = true;
        dumper.GetComponent<CarController>().Default();
        dumper.GetComponent<Rotation>().enabled = true;
    }

   
    public void ApplyBreaks(bool A)
    {
        excavator1.SendMessage("ApplyBreaks");
        dumper.SendMessage("ApplyBreaks");
    }
}
