using UnityEngine;

public class MainButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Empty, so a button wired to it does nothing.
    /// </summary>
    public void Btn_Play()
    {

    }
}
