/*
 * When an object tagged craft enters the trigger, the machine detaches from its parent, glides to
 * a fixed local spot, then moves, hides and replaces its first twenty children with pieces from a
 * bundle array. TimeController.isfirsttime picks which bundle is used. Every load adds to the
 * shared TimeController.Percentage, which Update watches to start the success dialog.
 */
using UnityEngine;
using System.Collections;

public class detectCraftMachine : MonoBehaviour
{
    public GameObject waitLifter;

    public GameObject[] slapsBundle1;
    public GameObject[] slapsBundle2;
    // Static, so of all the loads only the first to see 100 starts levelComplete.
    private static bool isFirstTime=true;
    // Use this for initialization
    void Start()
    {
        // Resetting both values means a reloaded scene starts from zero progress and can fire
        // completion again.
        TimeController.Percentage = 0;
        isFirstTime = true; 	
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame; the flag stops the coroutine from being started again while the
        // value stays at or above 100.
        if (TimeController.Percentage >= 100 && isFirstTime)
        {
            isFirstTime = false;
            StartCoroutine("levelComplete");
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "craft")
        {
            print("can drop ....");

            // Child 20 lies outside the 0–19 range the coroutines move, so it is only hidden.
            this.transform.GetChild(20).gameObject.SetActive(false);
    
            waitLifter.GetComponent<Rigidbody>().isKinematic = true; // make th kinematic  

            //tehn unattched thi craft machine from the parent
            transform.parent = null;
            // Kinematic, so physics does not fight the iTween motion.
            GetComponent<Rigidbody>().isKinematic = true;
         if (TimeController.isfirsttime)
            {
                // After the 0.3 s move, iTween calls placeSalps1 on this object.
                iTween.MoveTo(gameObject, iTween.Hash("time", .3f, "x", -1097.04f, "y", 1202.81, "z", -770.3, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "placeSalps1", "oncompletetarget", gameObject));
            }
            else
                if (!TimeController.isfirsttime)
            {
                iTween.MoveTo(gameObject, iTween.Hash("time", .3f, "x", -1097.04f, "y", 1202.81, "z", -770.3, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "placeSalps2", "oncompletetarget", gameObject));
            }
                
        }


    }
    IEnumerator placeSalps1()
    {
        // 10 here plus 2 for each of the 20 children gives 50 per load, so two loads reach 100.
        TimeController.Percentage += 10;
        // Children 0–19 pair with slapsBundle1[0..19], so the array needs at least 20 entries.
        for (int i = 0; i <= 19; i++)
        {

            iTween.MoveTo(transform.GetChild(i).gameObject, iTween.Hash("time", .3f, "x", -4.39f, "y", -14.28006f, "z", 4.16f, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "placeSalps", "oncompletetarget", gameObject));
            // Wait 0.25 s, just short of the 0.3 s move, then hide the child, and 0.1 s later show
            // its piece: about 0.35 s per piece.
            yield return new WaitForSeconds(.25f);
            transform.GetChild(i).gameObject.SetActive(false);
         
            yield return new WaitForSeconds(.1f);
     
            slapsBundle1[i].SetActive(true);
           TimeController.Percentage += 2;
        } 

        waitLifter.GetComponent<Rigidbody>().isKinematic = false;
        // Clearing the flag routes the next load to placeSalps2.
        TimeController.isfirsttime = false; 
        lifter.isPicked = false; // to allow user loaad again
       
    }

    IEnumerator placeSalps2()
    {
        TimeController.Percentage += 10;

        for (int i = 0; i <= 19; i++)
        {

            iTween.MoveTo(transform.GetChild(i).gameObject, iTween.Hash("time", .3f, "x", -4.39f, "y", -14.28006f, "z", 4.16f, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "placeSalps", "oncompletetarget", gameObject));
            yield return new WaitForSeconds(.25f);
            transform.GetChild(i).gameObject.SetActive(false);
          
            yield return new WaitForSeconds(.1f);

            slapsBundle2[i].SetActive(true);
            TimeController.Percentage += 2;
        }
        
    }

    IEnumerator levelComplete()
    {
        // After one second, the GameDialogs on the object tagged MainCamera shows success.
        yield return new WaitForSeconds(1f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
}
