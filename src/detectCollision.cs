/*
 * Runs a particle system's collisions through a build sequence. Hits on "rod" objects grow
 * roadSand in three scale stages, and Update turns those scales into fillCounter; after the third
 * stage it swaps the excavator for the dumper and points the car camera at it. Hits on "mixer" and
 * then "mixer2" raise concrete and add two 50-point steps to TimeController.Percentage, with the
 * delay coroutine retagging the mixer in between. On level 3, "plotMud" hits build up percet,
 * which Update floors into Percentage until 100 starts levelComplete.
 */
using UnityEngine;
using System.Collections;

public class detectCollision : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every detectCollision: the first mixer hit on any instance uses
	/// it up, and each Start sets it back to true.
	/// </summary>
	public static bool isFirstTime=true;
	public static bool isSecondTime;
	public GameObject roadSand;
	public GameObject sandIndicator;
	public GameObject carCam;
	public GameObject mainCam;
	public GameObject Exavator;
	public GameObject dummyDumper;
	public GameObject Dumper;
	public GameObject destination;
	public GameObject finalDes;
	public GameObject concrete;
	public GameObject mixer;
	public GameObject sand;
	public GameObject con;
	/// <summary>
	/// A plain int, not the object's tag string; 1 or 2 chooses whether the sand or the con pile is
	/// switched off on a mixer hit.
	/// </summary>
	public int tag;
	public GameObject dumperMud;
	int fillCounter;
	private float  percet;
	private bool isDone;
	public GameObject dumperDoor;
	public GameObject DumperBack;
	private Color orColor;
	void Start () 
	{
		// Saved so that plotMud hits can restore the colour after other hits on level 3 have set
		// it to clear.
		orColor=this.gameObject.GetComponent<ParticleSystem>().startColor;
		 isFirstTime=true;
		isSecondTime=false;
		fillCounter=0;
		isDone=false;
	}
	
	 void Update () {


		if (Application.loadedLevel == 3) {
			TimeController.Percentage = (int)Mathf.Floor (percet);
			if (TimeController.Percentage >= 100 && !isDone) {
				isDone = true;
				StartCoroutine(levelComplete());
			}
		}
		// These thresholds match the y targets of the three rod tweens, so a stage advances only
		// once its tween arrives. The checks run from low to high, so the highest one reached
		// wins; for example, y = 9.5 sets 1 and then 2.
		if (roadSand.transform.localScale.y >= 6.9f) {
			fillCounter = 1;
			print("its working...."+fillCounter);
		}
		if (roadSand.transform.localScale.y >=9.3f) {
			fillCounter = 2;
			print ("its working...."+fillCounter);
		}
		if (roadSand.transform.localScale.y >= 12f) {
			fillCounter = 3;
			print ("its working...."+fillCounter);
		} 
		

		// Runs every frame once the third stage is reached, so the handover from excavator to
		// dumper is applied again each frame.
		if (fillCounter>= 3) {
			mainCam.GetComponent<GameDialogs>().joyStick1.SetActive(false);
			mainCam.GetComponent<GameDialogs>().joyStick2.SetActive(false);
			Exavator.GetComponent<Rigidbody>().isKinematic=true;
			destination.SetActive(false);
			finalDes.SetActive(true);
			sandIndicator.SetActive(false);
			Exavator.SetActive(false);
			dummyDumper.SetActive(false);
			Dumper.SetActive(true);
			carCam.GetComponent<RCCCarCamera>().playerCar=Dumper.transform;
			carCam.GetComponent<RCCCarCamera>().playerRigid=Dumper.GetComponent<Rigidbody>();
		}
	}

	void OnParticleCollision(GameObject other){
	
		if (other.tag == "rod") {
		
				if (fillCounter >= 0 && fillCounter < 1) {
				iTween.ScaleTo(roadSand,iTween.Hash("speed",1,"x",1.7f,"y",6.9f,"z",0.9f,"islocal",true,"easeType",iTween.EaseType.linear));
				TimeController.Percentage=25;
				//L=1.7, H=6.9, Z=0.9
				}

			else if (fillCounter >= 1 && fillCounter < 2) {
					//L=2.3, H=9.3, Z=1.2
				iTween.ScaleTo(roadSand,iTween.Hash("speed",1,"x",2.3f,"y",9.3f,"z",1.2f,"islocal",true,"easeType",iTween.EaseType.linear));
				TimeController.Percentage=50;
			} else if (fillCounter >= 2) {
				//L=3, H=12, Z=1.52
				iTween.ScaleTo(roadSand,iTween.Hash("speed",2,"x",3f,"y",12f,"z",1.52f,"islocal",true,"easeType",iTween.EaseType.linear));
				TimeController.Percentage=75;
		
				}
		    
			
		} 
		else if(roadSand.transform.localScale.x==0) {
			fillSand.isfilled=false;
				TimeController.Percentage=0;
			}

		
		if (other.tag == "mixer") {
			iTween.ScaleTo(concrete,iTween.Hash("speed",1,"x",0.001807123f,"y",0.01020148f,"z",0.001807124f,"islocal",true,"easeType",iTween.EaseType.linear));
			// Only the first hit adds 50 and starts the delay; isFirstTime is cleared below.
			if (isFirstTime) TimeController.Percentage+=50;
			if(tag==1){
				sand.GetComponent<MeshCollider>().enabled=false;
				sand.transform.GetChild(0).gameObject.SetActive(false);
			}
			else if(tag==2){
				con.GetComponent<MeshCollider>().enabled=false;
				con.transform.GetChild(0).gameObject.SetActive(false);
			}
			// Kept so that delay can retag this mixer as mixer2 three seconds later, which enables
			// the second concrete stage.
			mixer=other;
			if (isFirstTime) StartCoroutine("delay");
			isFirstTime = false;
			print ("its working....");
		} else if (concrete.transform.localScale.x == 0) {
			fillSand.isfilled = false;
			TimeController.Percentage=0;
		}
		if (other.tag == "mixer2") {
			// Only the first hit after the retag adds the second 50 and starts levelComplete.
			if (!isSecondTime) TimeController.Percentage+=50;
			iTween.ScaleTo(concrete,iTween.Hash("speed",1,"x",0.001807123f,"y",0.01866709f,"z",0.001807123f,"islocal",true,"easeType",iTween.EaseType.linear));
			if (!isSecondTime) StartCoroutine("levelComplete");
			isSecondTime = true;
		}

		else if (concrete.transform.localScale.x == 0) {
			fillSand.isfilled = false;
			TimeController.Percentage=0;
		}

		// Each hit grows the plot's first child until its x reaches 0.7, paying out percet and
		// draining dumperMud meanwhile; a child at x 0.6 takes 20 hits and adds 3.6 to percet.
		if (other.tag == "plotMud") {
			print("its working....");
			if(TimeController.isDroping){
				this.gameObject.GetComponent<ParticleSystem>().startColor=orColor;
			}
		 
			if(TimeController.Percentage<99.9f){
				if(other.transform.GetChild(0).localScale.x<0.7f){
				percet+=0.18f;
				}
			}


			if(other.transform.GetChild(0).localScale.x>=0.7f){
				other.transform.GetChild(1).gameObject.SetActive(false);
			}
			if(dumperMud.transform.localScale.x>0){
			if(other.transform.GetChild(0).localScale.x<0.7f){
			dumperMud.transform.localScale-=new Vector3(0.00205f,0.003f,0);
			}
			}
			if(other.transform.GetChild(0).localScale.x<0.7f){
				other.transform.GetChild(0).localScale+=new Vector3(0.005f,0,0.005f);
			}
			if(other.transform.GetChild(0).localScale.y<80f){
				other.transform.GetChild(0).localScale+=new Vector3(0,0.4f,0);
			}
		}
		else if(Application.loadedLevel == 3){
			this.gameObject.GetComponent<ParticleSystem>().startColor=Color.clear;
		}

		if(other.tag=="plot"){

			StartCoroutine(closeAnimation());
		}
	}
	IEnumerator levelComplete(){
		yield return new WaitForSeconds(3);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}
	IEnumerator delay(){
		yield return new WaitForSeconds(3);
		mixer.tag="mixer2";
	}

	IEnumerator closeAnimation(){
		yield return new WaitForSeconds(0);
		// Deactivating this object halts its coroutines, but the lines below still run because no
		// yield follows.
		this.gameObject.SetActive(false);
		iTween.RotateTo(dumperDoor,iTween.Hash("time",5,"rotation",new Vector3(0f,0f,0f),"islocal",true));
		iTween.RotateTo(DumperBack,iTween.Hash("time",5,"rotation",new Vector3(0f,0f,0f),"islocal",true));
		TimeController.isDroping=false;
	}
}
