/*
 * Starts an endless pulsing scale animation on each of forty-nine indicator objects as soon as the
 * component starts. Each object is assigned to its own field and gathered into a local array in
 * Start. Each one is then handed to iTween, which drives the motion from there. Update does
 * nothing.
 */
using UnityEngine;

public class animateIncations : MonoBehaviour {
    /// <summary>
    /// There is one field per indicator, and all forty-nine are also listed in the array in Start,
    /// so a new indicator needs both a field and an array entry.
    /// </summary>
    public GameObject indi1;
    public GameObject indi2;
    public GameObject indi3;
    public GameObject indi4;
    public GameObject indi5;
    public GameObject indi6;
    public GameObject indi7;
    public GameObject indi8;
    public GameObject indi9;
    public GameObject indi10;
    public GameObject indi11;
    public GameObject indi12;
    public GameObject indi13;
    public GameObject indi14;
    public GameObject indi15;
    public GameObject indi16;
    public GameObject indi17;
    public GameObject indi18;
    public GameObject indi19;
    public GameObject indi20;
    public GameObject indi21;
    public GameObject indi22;
    public GameObject indi23;
    public GameObject indi24;
    public GameObject indi25;
    public GameObject indi26;
    public GameObject indi27;
    public GameObject indi28;
    public GameObject indi29;
    public GameObject indi30;
    public GameObject indi31;
    public GameObject indi32;
    public GameObject indi33;
    public GameObject indi34;
    public GameObject indi35;
    public GameObject indi36;
    public GameObject indi37;
    public GameObject indi38;
    public GameObject indi39;
    public GameObject indi40;
    public GameObject indi41;
    public GameObject indi42;
    public GameObject indi43;
    public GameObject indi44;
    public GameObject indi45;
    public GameObject indi46;
    public GameObject indi47;
    public GameObject indi48;
    public GameObject indi49;
    // Use this for initialization
    void Start () {

        //|Indicator animation
        GameObject[] indicators = {
            indi1, indi2, indi3, indi4, indi5, indi6, indi7, indi8, indi9, indi10,
            indi11, indi12, indi13, indi14, indi15, indi16, indi17, indi18, indi19, indi20,
            indi21, indi22, indi23, indi24, indi25, indi26, indi27, indi28, indi29, indi30,
            indi31, indi32, indi33, indi34, indi35, indi36, indi37, indi38, indi39, indi40,
            indi41, indi42, indi43, indi44, indi45, indi46, indi47, indi48, indi49
        };
        // Every indicator gets the same tween in the same frame, so they all pulse in step.
        foreach (GameObject indicator in indicators)
        {
            // Scales locally toward (5, 0.1845299, 6) over 0.5 s at linear speed. pingPong then
            // plays it back to the starting scale and repeats, so one full pulse takes 1 s.
            iTween.ScaleTo(indicator, iTween.Hash("time", 0.5, "x", 5f, "y", 0.1845299f, "z", 6f, "islocal", true, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        }
    }

  // Update is called once per frame
  void Update () {
	
	}
}
