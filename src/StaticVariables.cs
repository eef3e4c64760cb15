using UnityEngine;

public class StaticVariables : MonoBehaviour {
	
	//Level Details
	public static int levelNo = 1;
	public static int categoryNo = 1;
	//dialog
	public static GameObject dialog;
	public static string isSpeed = "s";
	//Link Details
	public static Transform camFollowBody;
	public static float brakeTorque = 0.5f;
	//Check Ground
	public static bool grounded = true;
	public static int coinCounter;
	//Second Count
	public static int second;
	//Minut Count
	public static int min;
	/*
	* PlayerPrefs Keys
	*/
	public static string bikeKey = "bike";
	public static string soundKey = "sound";
	public static string isAnimate = "y";
	public static bool isPause;
	public static bool isPauseDialog;
	public static bool isBikeIdle;
	public static bool isBikeMove;
	/// <summary>
	/// Total coins in the level
	/// </summary>
	public static int totalCoin;
	public static int levelTime;
	public static bool isLevelClear;
	public static bool isBikeBlast;
	public static bool isLevelComp;
	public static bool isLevelFail;
	public static GameObject pause;
	/// <summary>
	/// These are specific parent for the Environment
	/// </summary>
	public static GameObject levelObject;
	/// <summary>
	/// This  variable is help in  do not call the sound playing in Update.
	/// </summary>
	public static bool isSoundPlay;
	public static bool isBackKeyDialog;
	public static bool isDialogShow;
	public static bool isHelpRead;
	public static float cameraEndPoint;
	/// <summary>
	/// Delete current coin object;
	/// </summary>
	public static  GameObject currentCoin;
	/// <summary>
	/// This is  default value setting for  level1.
	/// </summary>
	public static void level1DefaultValue(){
		isSpeed = "s";
		coinCounter = 0;
		second = 0;
		isBikeMove = false;
		isBikeIdle = false;
		isPause = true;
		if(getSound(soundKey) == 0){
			isPause = false;
		}
		currentCoin = null;
		brakeTorque = 0.5f;
		isBackKeyDialog = false;
		isDialogShow = false;
		isLevelClear = false;
		isSoundPlay = false;
		pause = null;
		isBikeBlast = false;
		min = 0;
		second = 0;
	}

	static  int getSound(string key){
		return PlayerPrefs.GetInt (key);
	}
	
}
