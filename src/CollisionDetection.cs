using UnityEngine;
public class CollisionDetection : MonoBehaviour
{
    public GameObject controls;
    public GameObject playerCube;
    /// <summary>
    /// Static, so the flag is shared by every instance. Start clears it on each scene load so the
    /// reward can be paid again in the next level.
    /// </summary>
    static bool val = false;
    static bool val2;
    public GameObject[] cashAnim;
    public TextMesh tmCash;
    // Use this for initialization
    void Start()
    {
        val = false;
        val2 = false;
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
            // OnControllerColliderHit fires on every move while touching, so this flag limits the
            // 100 cash and the success dialog to once per level.
            if (val == false)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                val = true;
                Time.timeScale = 0;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                controls.SetActive(false);
            } 
        } 
        // val2 limits the fail dialog to the first hit on a "fail" collider.
        if (hit.collider.tag == "fail" && val2 == false)
        {
            val2 = true;

            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            Time.timeScale = 0;
            controls.SetActive(false);
        }
    }
   

    

    
}
