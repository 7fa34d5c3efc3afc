/*
 * Reacts to the character controller's collisions. Touching an object named "destination" adds 100
 * to the stored "myCash" total, shows it, freezes time and opens the success dialog through the
 * main camera's GameDialogs. Touching a "fail"-tagged object freezes time and opens the failed
 * dialog. Both paths hide the controls object, and Start clears the two static flags so each
 * outcome fires at most once per scene load.
 */
using UnityEngine;
public class CollisionDetection : MonoBehaviour
{
    public GameObject controls;
    public GameObject playerCube;
    /// <summary>
    /// Static, so every instance shares it; Start resets it on each scene load.
    /// </summary>
    static bool isRewarded = false;
    static bool isFailed;
    public GameObject[] cashAnim;
    public TextMesh tmCash;
    // Use this for initialization
    void Start()
    {
        isRewarded = false;
        isFailed = false;
        playerCube.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {


    }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        
        Debug.Log(hit.collider.name);
        
        if (hit.collider.name == "destination") 
        {
            Debug.Log(hit.collider.name);
            if (isRewarded == false)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so the first reward stores 100.
                // Example: a stored 250 becomes 350.
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                isRewarded = true;
                // A time scale of zero halts physics and scaled-time updates behind the dialog
                // until something sets it back to 1.
                Time.timeScale = 0;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                controls.SetActive(false);
            } 
        } 
        // isFailed limits the fail dialog to the first hit on a "fail" collider.
        if (hit.collider.tag == "fail" && isFailed == false)
        {
            isFailed = true;

            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            controls.SetActive(false);
        }
    }
   

    

    
}
