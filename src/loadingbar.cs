/*
 * Starts the async load of the scene named "level" plus LevelSelection1.levelNum and mirrors its
 * progress in this Image's fill amount.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class loadingbar : MonoBehaviour
{

    RectTransform rectComponent;
	Image imageComp;
    
    AsyncOperation asych;
    
	IEnumerator Start()
    {
	
        asych =Application.LoadLevelAsync("level"+LevelSelection1.levelNum);
        rectComponent = GetComponent<RectTransform>();
		imageComp = rectComponent.GetComponent<Image>();
		imageComp.fillAmount = 0f;
		
		yield return asych;
		
    }


    void Update()
    {
		// Once the fill reaches exactly 1, it is set back to 0.
		if (imageComp.fillAmount != 1)
        {
			
			imageComp.fillAmount = asych.progress;
        }
        else
        {
			imageComp.fillAmount = 0;
        }
    }
}
