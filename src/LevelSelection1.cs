/*
 * Level menu built on UI Buttons. Awake reads the stored LevelOpen, rewriting 0 to 1 and 16 to 15.
 * Each frame, the first levelOpen entries of levels get their Button enabled and their first
 * child, used as a lock icon, hidden. The button method, wired to the UI, stores the chosen number
 * in the static levelNum, which outlives scene loads, and shows the loading panel; it loads no
 * scene itself. backbuttton returns one scene, and Android Escape two.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour
{
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    public bool check;
    public GameObject backBtn, loading, left, rite, secpart1, secpart2, lev, button01;
    RaycastHit hit;
    public GameObject[] levels;
    public static int levelNum;
    GameObject lockicon;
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

        // Example: a stored LevelOpen of 4 unlocks levels[0] to levels[3]; on a fresh install the
        // stored 0 becomes 1, so levels[0] opens.
        levelOpen = PlayerPrefs.GetInt("LevelOpen");
        print("levelOPn..... = " + levelOpen);
    }
    // Use this for initialization
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Application.LoadLevel(Application.loadedLevel - 2);
        }

        for (int i = 0; i < levelOpen; i++)
        {
            levels[i].GetComponent<Button>().enabled = true;
            // Each level entry needs a child at index 0; that child is treated as the lock
            // overlay.
            lockicon = levels[i].transform.GetChild(0).gameObject;  
            lockicon.SetActive(false);
           
        }
        // This raycast only drives the click sound; choosing a level goes through button.
        check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
        if (check && Input.GetMouseButtonDown(0))
        {
            GetComponent<AudioSource>().PlayOneShot(bsound);
        }
    }
    public void button(int num)
    {
        levelNum = num;
        loading.SetActive(true);
        // Hides the first level entry's Image while loading shows.
        levels[0].GetComponent<Image>().enabled = false;
       
    }
    public void backbuttton()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
       

    }
}
