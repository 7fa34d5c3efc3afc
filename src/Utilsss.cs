/*
 * Scales coordinates from an 800 by 480 reference layout to the current screen size, and checks
 * whether Escape went down this frame.
 */
using UnityEngine;

/// <summary>
/// Utility access class with the most used methods.
/// </summary>

public class Utilsss 
{
	
	public static float getX(float valX)
	{
		// The net result is valX / 800 * Screen.width, the same as percX: 400 on a 1600-pixel-wide
		// screen gives 800.
		float a = valX / 800 * 100;
		return a / 100 * (Screen.width);
	}
	
	public static float getY(float valY)
	{
		float a = valY / 480 * 100;
		return a / 100 * (Screen.height);
	}
	
	public  bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);		
	}
	
	public static float percX(float  valX)
	{
		float a = valX / 800 * 100;
		return a / 100 * Screen.width;
	}
	
	public static float percY(float  valY)
	{
		float a = valY / 480 * 100;
		return a / 100 * Screen.height;
	}
}
