/*
 * Lets the player page through five bikes by sliding the main camera along x to a fixed stop for
 * each bike. The chosen index is kept in the static currentIndex and written to PlayerPrefs under
 * StaticVariables.bikeKey on every change, so other scripts read the same choice. moveLeft and
 * moveRight change the index and set the static back or front flag. Update then steps the camera
 * toward the new stop each frame while growing the arriving bike.
 */
using UnityEngine;
using UnityEngine.UI;

public class Select_Bike_ : MonoBehaviour {

	// *** Bike Selection variables *** //
	private int index;
	/// <summary>
	/// Index 0 to 4 of the chosen bike; static, and mirrored in PlayerPrefs whenever it changes.
	/// </summary>
	public static int currentIndex;
	private float startPos;
	private float endPos;
	private float posIndex;
	private int noOfBike = 5;
	/// <summary>
	/// Camera x stop for each bike, from left to right; filled by addPointsInArray.
	/// </summary>
	private  float[] bikePositions = new float[5]; 
	private int scrollIndex = 20;
	public static bool front;
	public static bool back;
	public GameObject bike1;
	public GameObject bike2;
	public GameObject bike3;
	public GameObject bike4;
	public GameObject bike5;

	private  GameObject currentBike;
	private  GameObject nextBike;
	/// <summary>
	/// Platform specific keys
	/// </summary>
	RuntimePlatform platform = Application.platform;

	void Start () {
		// Must run first: showSelectedBike indexes bikePositions, and an unfilled entry is 0, so
		// the camera would go to x 0.
		addPointsInArray ();
		getBikes ();
		showSelectedBike ();
		resizeBike ();
		disableSnow ();
		Camera.main.transform.position = new Vector3 (bikePositions [currentIndex],Camera.main.transform.position.y, Camera.main.transform.position.z);
	}
	
	void showSelectedBike () {
		// PlayerPrefs.GetInt gives 0 when the key is absent, so a first launch shows bike1 at
		// -17.9; saving it writes the key.
		currentIndex = getBike (StaticVariables.bikeKey);
		Camera.main.transform.position = new Vector3 (bikePositions [currentIndex],Camera.main.transform.position.y, Camera.main.transform.position.z);
		saveBike (StaticVariables.bikeKey, currentIndex);
	}

	public static float xScale0 = 1;
	public static float yScale0 = 1;

	void disableSnow(){
		for (int index = 0; index < Camera.main.transform.GetChild (1).childCount; index++) {
			if(index%2==0){
				 Camera.main.transform.GetChild (1).GetChild(index).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("",typeof(Sprite)) as Sprite;
			}else{
				 Camera.main.transform.GetChild (1).GetChild(index).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("",typeof(Sprite)) as Sprite;
			}
		}
	}
	void  Update() {

		if (platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android) {
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					startPos = Input.GetTouch (0).position.x;
				}
				if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					endPos = Input.GetTouch (0).position.x;
				}

			}
		} else if (platform == RuntimePlatform.WindowsPlayer) {
						if (Input.GetMouseButtonDown (0)) {
								startPos = Input.mousePosition.x;
						}
						if (Input.GetMouseButtonUp (0)) {
								endPos = Input.mousePosition.x;
						}
				}
		
		// Steps 0.3 units right each frame until the camera passes the stop; from -17.9 to -10.4
		// that takes about 25 frames and can end slightly past the stop.
		if (front == true) {
			if (Camera.main.transform.position.x <= bikePositions [currentIndex]) {
				setNextBike(currentIndex);
				setBikeScale(0.01f);
				Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x + 0.3f, Camera.main.transform.position.y, Camera.main.transform.position.z);
			} 
		}
		if (back == true) {
			if (Camera.main.transform.position.x >= bikePositions [currentIndex]) {
				setNextBike(currentIndex);
				setBikeScale(0.01f);
				Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x - 0.3f, Camera.main.transform.position.y, Camera.main.transform.position.z);
			} 
		}
	} 

	void setBikeScale(float value){
		xScale0 = xScale0 + value;
		yScale0 = yScale0 + value;
		// Both statics grow by value on every call, but the scale is applied only while xScale0 is
		// at most 1.2; from 1 at 0.01 a frame, the bike reaches about 1.2 after 20 frames and then
		// holds.
		if(xScale0 <= 1.2f){
			nextBike.transform.localScale = new Vector3(xScale0, yScale0,1);
		}
	}

	void setNextBike(int index){
		if(index>=0){
			nextBike = getObject(index);
		}
	}

	void resizeBike(){
		GameObject bike = null;
		if(currentIndex == 0){
			bike = bike1;
		}else if(currentIndex == 1 ){
			bike = bike2;
		}else if(currentIndex == 2 ){
			bike = bike3;
		}else if(currentIndex == 3 ){
			bike = bike4;
		}else if(currentIndex == 4 ){
			bike = bike5;
		}
		// currentIndex must be 0 to 4; any other value leaves bike null and this line throws.
		bike.transform.localScale = new Vector3(1.2f, 1.2f,1);
	}

	GameObject getObject(int index){
		GameObject bike = null;
		if(index == 0){
			bike = bike1;
		}else if(index == 1 ){
			bike = bike2;
		}else if(index == 2 ){
			bike = bike3;
		}else if(index == 3 ){
			bike = bike4;
		}else if(index == 4 ){
			bike = bike5;
		}
		return bike;
	}
	void moveLeft (){
		if (currentIndex > 0) {
			back = true;
			front = false;
			xScale0 = 1;
			yScale0 = 1;
			currentIndex-=1;
			saveBike(StaticVariables.bikeKey, currentIndex);
		}
	}
	
	void moveRight () {
		// 4 is the last of the five bikes; resetting the scale statics to 1 lets the arriving bike
		// grow again.
		if(currentIndex<4){
			front = true;
			back = false;
			xScale0 = 1;
			yScale0 = 1;
			currentIndex+=1;
			saveBike(StaticVariables.bikeKey, currentIndex);
		}
		
	}
	
	void getBikes(){
		int child = transform.childCount;
		for(int index=0; index<child; index++){
			print("For loop: "+transform.GetChild(index));
		}
	}

	void saveBike(string key, int value){
		PlayerPrefs.SetInt (key, value);
	}

	int getBike(string key){
		return PlayerPrefs.GetInt (key);
	}

	void addPointsInArray(){
		bikePositions [0] = -17.9f;
		bikePositions [1] = -10.4f;
		bikePositions [2] = -2.43f;
		bikePositions [3] = 5.54f;
		bikePositions [4] = 14.25f;
	}

}
