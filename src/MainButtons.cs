using UnityEngine;

public class MainButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Loads the next scene in the build order, as the main menu's play tap does.
    /// </summary>
    public void Btn_Play()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
