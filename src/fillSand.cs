/*
 * Fills and empties a loader bucket according to the hand's tilt. Entering a sand or con trigger
 * picks child 0 or child 1 as the load. While inside, tilting the hand to -0.18 or above shows the
 * load full and sets the static isfilled. After leaving, tilting to -0.18 or below empties it and
 * turns on its particles.
 */
using UnityEngine;

public class fillSand : MonoBehaviour {

	private bool canFill;
	private bool canDrop;
public GameObject hand;
public GameObject stoneParticle;
	private Transform stone;
	private float angle;
/// <summary>
/// Static, so detectCollision can clear it as well.
/// </summary>
public static bool isfilled=false;
public GameObject sandDes;
	// Use this for initialization
	void Start () {
		// The sandDes marker pulses back and forth without end; level 6 also pulses conIndicator
		// and bobs the arrow.
		iTween.ScaleTo(sandDes,iTween.Hash("time",0.5,"x",4.999116f,"y",2f,"z",9.216847f,"islocal",true,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		if (Application.loadedLevel == 6) {
			iTween.ScaleTo(GameObject.Find("conIndicator"),iTween.Hash("time",1,"x",70f,"y",19.3528f,"z",70f,"islocal",true,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
			iTween.MoveTo(GameObject.Find("arrow"),iTween.Hash("speed",5,"y",1202.2f,"islocal",true,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		}
		canFill=false;
		canDrop=false;
		isfilled=false;
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// localRotation.x is the quaternion's x component, not an Euler angle, so -0.18 is
		// measured in that unit.
		angle=hand.transform.localRotation.x;
		if (canFill && angle >= -0.18) {
			stoneParticle.SetActive(false);
			print (" Hurra! Sand is filled......");
			stone.localScale=new Vector3(8f,8f,8f);
			isfilled=true;

		}
		if(canDrop && angle<=-0.18 && isfilled) {
			// canDrop and isfilled are cleared so one load drops once.
			canDrop=false;
			isfilled=false;
			print (" Hurra! Sand has droped......");
			stone.localScale = new Vector3 (0f, 0f, 0f);
			stoneParticle.SetActive(true);

		}
	}
	
	/// <summary>
	/// Leaving a pile stops filling and arms the drop, so a drop requires the bucket to have left
	/// the pile.
	/// </summary>
	void OnTriggerExit(Collider col){
		if (col.GetComponent<Collider>().tag=="sand" || col.GetComponent<Collider>().tag=="con") {
			print ("it's Sand......");
			canFill=false;
			canDrop=true;
		}
	}
	
	void OnTriggerEnter(Collider col){
		if (col.GetComponent<Collider>().tag=="sand") {
			print ("it's Sand......");
			
			// Sand uses child 0 and con uses child 1; the first child of each load is its particle
			// effect.
			stone = this.transform.GetChild(0);
			stoneParticle=stone.GetChild(0).gameObject;
			canFill=true;
		
		}
		else if (col.GetComponent<Collider>().tag=="con") {
			stone = this.transform.GetChild(1);
			stoneParticle=stone.GetChild(0).gameObject;
			canFill=true;
			print ("it's Sand......");
		}
	}
}
