/*
 * Toggles game sound from a UI button and keeps the choice in PlayerPrefs under
 * StaticVariables.soundKey, where 1 means off and 0 means on. Other scripts read the choice
 * through StaticVariables.isPause, which is true while sound is off. A pause button handler also
 * freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Enable_Disable_Script : MonoBehaviour {

	public Sprite soundOn;
	public Sprite soundOff;
	public Image soundImage;
	private AudioSource audio;
	private bool soundCheck = true;
	private RuntimePlatform platform = Application.platform;

	void Start () {
		setSound ();
		audio = GetComponent<AudioSource> ();
	}
	
	public void soundBtnScript(){
		// The click plays only if sound was on before the toggle, so turning sound off gives one
		// click and turning it on gives none.
		if(StaticVariables.isPause != true){
			audio.Play();
		}
		sound ();
	}

	void saveSound (string key,int value){
		PlayerPrefs.SetInt (key , value);
	}
	
	int getSound(string key){
		return PlayerPrefs.GetInt(key);
	}

	void setSound(){
		// An absent key reads as 0, so sound starts on.
		if (getSound (StaticVariables.soundKey) == 1) {
			StaticVariables.isPause = true;
			soundCheck = false;
			soundImage.sprite = soundOff;
		} else {
			StaticVariables.isPause = false;
			soundCheck = true;
			soundImage.sprite = soundOn;
		}
	}

	void sound (){
		if (soundCheck) {
			StaticVariables.isPause = true;
			soundCheck = false;
			soundImage.sprite = soundOff;
			saveSound(StaticVariables.soundKey,1);
		} else {
			StaticVariables.isPause = false;
			soundCheck = true;
			soundImage.sprite = soundOn;
			saveSound(StaticVariables.soundKey,0);
		}
	}

	int getBike(string key){
		return PlayerPrefs.GetInt (key);
	}


	public void pauseBtnScript(){
		StaticVariables.isPauseDialog = true;
		StaticVariables.isPause = true;
		// A timeScale of 0 stops physics and scaled time until something sets it back above 0.
		Time.timeScale = 0;
	}
}
