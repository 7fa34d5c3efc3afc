/*
 * Level menu driven by raycasts from the main camera. Awake rewrites a stored LevelOpen of 0 to 1
 * and 16 to 15, but sets levelOpen itself to 15. Every frame, the first 15 level objects get their
 * colliders enabled and their sprite renderers hidden. A left click on any collider other than the
 * back and arrow objects shows the loading panel and loads the scene named after that collider.
 * The back object loads the previous scene index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    public bool check;
    public GameObject backBtn, loading, left, rite, secpart1, secpart2,lev;
    RaycastHit hit;
    public GameObject[] levels;
    public int levelOpen;
    public AudioClip bsound;
    void Awake()
    {
        Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
        if (PlayerPrefs.GetInt("LevelOpen") == 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);
        }
        if (PlayerPrefs.GetInt("LevelOpen") == 16)
        {
            PlayerPrefs.SetInt("LevelOpen", 15);
        }
      
        levelOpen = 15;
        }
	// Use this for initialization
	void Start () {
        // On Android, this builds the native exit dialog through the Java class's static instance.
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
	}
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
           // Escape on Android goes two scenes back in build order.
           Application.LoadLevel(Application.loadedLevel - 2);
        }

        // levels must hold at least levelOpen entries, each with a BoxCollider and a
        // SpriteRenderer.
        for (int i=0; i < levelOpen;i++)
        {
            levels[i].GetComponent<BoxCollider>().enabled = true;
            levels[i].GetComponent<SpriteRenderer>().enabled = false;
        }
        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
        if (check && Input.GetMouseButtonDown(0))
        {
            // The click sound plays for any hit, including the back and arrow objects.
            GetComponent<AudioSource>().PlayOneShot(bsound);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject != backBtn && hit.collider.gameObject != left && hit.collider.gameObject != rite)
                {
                    loading.SetActive(true);
                    // Scene names must match the collider names; for example, a collider named
                    // "Level3" loads scene "Level3".
                    Application.LoadLevel(hit.collider.name);
                    
                }
                
            }
            if (hit.collider.gameObject == backBtn)
            {
                Application.LoadLevel(Application.loadedLevel - 1);
            }
             
            
        } 
	}
}
