/*
 * Drives the dialogs and on-screen vehicle controls of a level scene. Start restores normal time,
 * prepares interstitial ads and shows the stored cash. Other scripts reach the Dia_ methods
 * through the main camera; each one turns on its own panel plus the shared background and hides
 * the controls through DisableVehControls, and all except pause also show an ad and set
 * TimeController's paused flag. Update keeps btnView and btnWater pointing at whichever variant
 * button is active, so DisableVehControls toggles the one on screen. The Btn_ methods load scenes
 * by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
public class GameDialogs : MonoBehaviour {
    int cash;
    public GameObject success,failed,timesup,gameover,paused;
    public GameObject allBG;
    public GameObject carcamera,carConverButton,robootConvertButton;

    public GameObject carControls, carTiltControlls, joyStick1, joyStick2;
    public GameObject gas, brake, handbrake, right, left;
    public GameObject character, car;
    public GameObject btnLeft, btnRight, btnUp, btnFront, btnView,btnOn,btnOff,btnWater;
    public GameObject dailog;
    public TextMesh timesuccess;
    public TextMesh timefail;
    public TextMesh tmcash;
    public GameObject btn_Paused;
    public static bool isCar;
    public static bool ads;
    int[] timeToCompleteLevels = new int[] { 0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165 };
    public GameObject joystickcontrols,loading;


    /// <summary>
    /// Shows the prepared interstitial, then hides the pause button if Start found it.
    /// </summary>
    public void ShowAdd()
    {
        GoogleMobileAdsDemoScript.ShowInterstitial();
        if(btn_Paused)
        {
            btn_Paused.SetActive(false);
        }
    }

	// Use this for initialization
	void Start () {
        
        isCar = true;
        Time.timeScale = 1;
        GoogleMobileAdsDemoScript.RequestInterstitial();
        Chartboost.cacheInterstitial(CBLocation.Default);
        // Looked up by hierarchy path; Info and Cross also need this object to carry a
        // BoxCollider.
        btn_Paused = GameObject.Find("controllers/pause");
        tmcash.text =  PlayerPrefs.GetInt("myCash").ToString();
       
	}

    /// <summary>
    /// Static flag that Btn_Restart sets; it stays true only until the next GameDialogs Update
    /// clears it.
    /// </summary>
    public static bool restartcar=false;

	// Update is called once per frame
	void Update () {
        // Later checks win: if several view buttons are active, btnFront takes precedence over
        // btnUp, then btnRight, then btnLeft.
        if(btnLeft.activeSelf)
        {
            btnView = btnLeft;
        }
        if (btnRight.activeSelf)
        {
            btnView = btnRight;
        }
        if (btnUp.activeSelf)
        {
            btnView = btnUp;
        }
        if (btnFront.activeSelf)
        {
            btnView = btnFront;
        }
        //for water
        if(btnOn.activeSelf)
        {
            btnWater = btnOn;
            
        }
        if (btnOff.activeSelf)
        {
            btnWater = btnOff;

        }
        Debug.Log("................");
        restartcar = false;
	}
    public void Dia_Success()
    {
        ShowAdd();
        TimeController.isGamePaused = true;
        success.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        
        // LevelOpen keeps the highest build index finished. Example: finishing scene 5 with
        // LevelOpen 3 stores 5, and replaying scene 2 afterwards leaves 5.
        if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel);
    }

    public void Dia_Failed()
    {
        ShowAdd();
        TimeController.isGamePaused = true;
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
    }
    /// <summary>
    /// true opens the pause panel and hides the controls; false closes it and restores them. This
    /// method changes neither TimeController nor Time.timeScale; Btn_Resume does that when closing.
    /// </summary>
    public void Dia_Paused(bool show)
    {

        if (show)
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        paused.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);
              
    }
    public void Dia_GameOver()
    {
        ShowAdd();
        TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);

    }
    public void Dia_TimesUp()
    {
        ShowAdd();
        TimeController.isGamePaused = true;
        timesup.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
    }
    /// <summary>
    /// The parameter is visibility: true shows the controls, false hides them. The pedal and
    /// steering buttons only lose their Image rendering, while their GameObjects stay active.
    /// </summary>
    public void DisableVehControls(bool show)
    {
        btnView.SetActive(show);
        btnWater.SetActive(show);
        joyStick1.SetActive(show);
        joyStick2.SetActive(show);


        
            gas.GetComponent<Image>().enabled = show;
            brake.GetComponent<Image>().enabled = show;
            handbrake.GetComponent<Image>().enabled = show;
            left.GetComponent<Image>().enabled = show;
            right.GetComponent<Image>().enabled = show;
            
    }
    /// <summary>
    /// Disables the pause button's collider so raycast taps can't reach it while the info dialog is
    /// open; Cross reverses both steps.
    /// </summary>
    public void Info()
    {
        DisableVehControls(false);
        btn_Paused.GetComponent<BoxCollider>().enabled = false;
        dailog.SetActive(true);
    }
    public void Cross()
    {
        dailog.SetActive(false);
        btn_Paused.GetComponent<BoxCollider>().enabled = true;
        DisableVehControls(true);
    }
    public void Btn_Main()
    {
        Application.LoadLevel(0);
    }
    public void Btn_Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        // The loading panel is shown and the joystick hidden while the reload is pending.
        loading.SetActive(true);
        joystickcontrols.SetActive(false);
        restartcar = true;
    }
    public void Btn_Next()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
    public void Btn_Resume()
    {
        Dia_Paused(false);
        TimeController.isGamePaused = false;
        // Restores normal speed after the zero time scale set by the collision handlers.
        Time.timeScale = 1;
    }
}
