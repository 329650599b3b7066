using UnityEngine;


/// <summary>
/// Maps coordinates laid out for an 800×480 screen to the current resolution.
/// </summary>
public class Utilss {

	public static float getX(float valX)
	{
		// Example: getX(400) on a 1920-pixel-wide screen gives 50%, which is 960.
		float valXPer = valX / 800f *100;
		return (valXPer / 100f) * Screen.width;
	}

	//normalizing for Y
	public static float getY(float valY)
	{
		float valYPer = valY / 480f * 100;
		return (valYPer / 100f) * Screen.height;
	}

	public  bool isBackKeyPressed() 
	{

		return Input.GetKeyDown (KeyCode.Escape);
	}

	/// <summary>
	/// Same result as getX.
	/// </summary>
	public static float percX(float valX)
	{
		float valXPer = valX / 800f *100;
		return (valXPer / 100f) * Screen.width;
	}
	
	//normalizing for Y
	public static float percY(float valY)
	{
		float valYPer = valY / 480f * 100;
		return (valYPer / 100f) * Screen.height;
	}

	/*
	 * Method to normalize the vector3 Position for X
	 * param vect - Vector3 - The position
	 */
	public static Vector3 getVector3(Vector3 vect)
	{
		// Scales x by the ratio of the current aspect to 800:480. Example: x = 10 on 1920×1080
		// gives 6 × 1.778 ≈ 10.67.
		vect.x = ((vect.x*480f) / 800) * Screen.width /Screen.height;
		return vect;
	}



	/*
	 * Static method to make any multiresolution object 
	 * it will work for desktop, iPad, iPhone4, iPhone4s, x-small, small, medium, large
	 * param obj - Transform - The object(ImageBackground, panel) to be scaled 
	 */
	public static void makeMultiresObject(Transform obj)
	{

		float scaleX = obj.localScale.x;
		// Uses 640:960 as the reference. Example: scale 1 on 1920×1080 gives 0.667 × 1.778 ≈
		// 1.185. Only x is written back.
		float tempX = (scaleX * 640f/960f) *Screen.width/Screen.height;

		obj.localScale = new Vector3(tempX,obj.localScale.y,obj.localScale.z);
		float posX = obj.localPosition.x * 640f / 960f * Screen.width / Screen.height;
		obj.localPosition = new Vector3 (posX, obj.localPosition.y, obj.localPosition.z);
	}
	/*
	 * Method to get the normalize scale value of any multiresolution object 
	 * it will work for desktop, iPad, iPhone4, iPhone4s, x-small, small, medium, large
	 * Use this method when we are making an object multiresolution, in that case there is no need to use Utilss.makeMultiresObject
	 * to get X Scale
	 * param obj - Transform - The object(ImageBackground, panel) to be scaled 
	 */
	public static float getMultiObjectX(Transform obj)
	{
		float scaleX = obj.localScale.x;
		//return scale value
		return scaleX*640f/960f*Screen.width/Screen.height;
	}
	/*
	 * Method to get the normalize scale value of any multiresolution object 
	 * it will work for desktop, iPad, iPhone4, iPhone4s, x-small, small, medium, large
	 * Use this method when we are making an object multiresolution, in that case there is no need to use Utilss.makeMultiresObject
	 * to get Y Scale
	 * param obj - Transform - The object(ImageBackground, panel) to be scaled 
	 */
	public static float getMultiObjectY(Transform obj)
	{
		float scaleY = obj.localScale.y;
		//return scale value
		return scaleY*960f/640f*Screen.width/Screen.height;
	}

	//getting the normalize for multiresolution obj x position
	public static float getMultiObjPosX(float x)
	{
		float posX = x * 640f / 960f * Screen.width / Screen.height;
		return posX;
	}
	/*
	 * Method to get the current internet status
	 */
	public static bool isInternetConnected() {
		// True for Wi-Fi or mobile data. This reports that a route exists, not that a request will
		// succeed.
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}

	



}
