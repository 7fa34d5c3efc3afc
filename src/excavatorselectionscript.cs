/*
 * Drives an excavator selection screen with two choices. Update redraws the lock, price and model
 * from exnumber every frame, checking the saved myCash against 2500 for the second model. Clicks
 * on left or right step exnumber between 1 and 2, and select loads the next level when sel allows
 * it. The static bus holds the chosen number.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour
{
	
	Ray ray;
	RaycastHit hit;             
	int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject red, yellow, left, right, three, four;
	public static bool sel;
	public static int bus = 1;
	public TextMesh prices;
	public TextMesh totalSCore;
	bool isChanged;
	void Start ()
	{	
		bus = 1;
		sel = false;
		exnumber = 1;
		totalSCore.text ="Total Score: " + PlayerPrefs.GetInt ("myCash").ToString()+" $";
		
	}
	
	void Update ()
	{
		// On Android the Back key (Escape) returns to the previous level.
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}
		
		if(exnumber==1){
			textLocked.SetActive(false);
			sel = true;
			prizeObj.SetActive (false);
		}
		else if(exnumber==2){
			// Unlocking is read from the saved cash every frame; for example, 2400 shows the lock
			// and "Price: 2500 $" and leaves sel false, so select does nothing.
			if(PlayerPrefs.GetInt("myCash")>=2500){
				textLocked.SetActive(false);
				sel=true;
				prizeObj.SetActive (false);
			}
			else{
				textLocked.SetActive(true);
				
				prices.text = "Price: 2500 $";
				prizeObj.SetActive (true);
				sel=false;
			}
		}
		
		
		
		PlayerPrefs.SetInt("choice",1);
		Debug.Log ("update");
		
		if (exnumber == 1) {
			
			yellow.SetActive (true);
			
			
			
			three.SetActive (false);
			four.SetActive (false);
			red.SetActive (false);
			
			bus = 1;
			Debug.Log ("left click" + bus + "xx");
			prices.text =" ";
			
		}
		
		else if (exnumber == 2) {
			yellow.SetActive (false);
			
			bus = 2;
			three.SetActive (false);
			four.SetActive (false);
			
			
			red.SetActive (true);
			
			Debug.Log ("left click" + bus + "yy");
			
		}
		
		
		
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			
			
			if (Input.GetMouseButtonDown (0)) {  
				Debug.Log (hit.collider.name);
				// left raises exnumber and right lowers it, both kept within 1 to 2.
				if (hit.collider.gameObject == left) {
					
					Debug.Log ("left click" + bus + "");
					if (exnumber < 2) {
						exnumber++;
					}
				}
				
				
				if (hit.collider.gameObject == right && exnumber>1) {
					
					Debug.Log ("rite click" + bus + "");
					exnumber--;
				}
				
				
				
				
				if (hit.collider.name == "select") {
					
					
					if(sel){
						Application.LoadLevel (Application.loadedLevel + 1);
						
					}
					
					
				}
			}
		}
	}
	
	
	
	
}
