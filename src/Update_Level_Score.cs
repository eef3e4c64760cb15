/*
 * Fills the level-complete screen from StaticVariables each time the screen is enabled. It shows a
 * time score, a coin bonus of 100 per coin and their total. It also awards one to three trophies
 * and stores both the best total and the trophy count per level in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Update_Level_Score : MonoBehaviour {

	public Text levelText;
	public Text timeValue;
	public Text bonusValue;
	public Text totalValue;
	public Texture enableRewad;
	public Texture disableReward;
	public  GUITexture trofi1;
	public GUITexture trofi2;
	public GUITexture trofi3;
	private float screenWidth;
	private float screenHeight;
	private float proportionalValue = 0.03f;
	
	// Use this for initialization
	void OnEnable () {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		setValue ();
	}

	void setValue(){
		bonusValue.text = ""+ StaticVariables.coinCounter * 100;
		timeValue.text = ""+ getScoreFromTime();
		totalValue.text = "" + (StaticVariables.coinCounter * 100 + getScoreFromTime());
		// The best total is kept as a string under Best plus the level number. It reads as 0 when
		// absent and is replaced only by a strictly higher total.
		if (int.Parse (PlayerPrefs.GetString ("Best"+StaticVariables.levelNo, "0")) < StaticVariables.coinCounter * 100 + getScoreFromTime()) {
			PlayerPrefs.SetString("Best"+StaticVariables.levelNo, totalValue.text);
		}
		levelText.text = "Level: " + StaticVariables.levelNo;
	}


	int getScoreFromTime(){
		int currentTime = StaticVariables.min * 60 + StaticVariables.second;
		// Three trophies need every coin within levelTime seconds. Two need at most five coins
		// missed, for example 15 of 20, and all coins collected too late also land here.
		if (StaticVariables.coinCounter == StaticVariables.totalCoin && currentTime <= StaticVariables.levelTime) {
			trofi1.texture = enableRewad;
			trofi2.texture = enableRewad;
			trofi3.texture = enableRewad;
			saveCup(3);
		} else if(StaticVariables.coinCounter >=  StaticVariables.totalCoin - 5){
			trofi1.texture = enableRewad;
			trofi2.texture = enableRewad;
			trofi3.texture = disableReward;
			saveCup(2);
		} else {
			trofi1.texture = enableRewad;
			trofi2.texture = disableReward;
			trofi3.texture = disableReward;
			saveCup(1);
		}
		// 1000 minus elapsed seconds, floored at 0; 2 min 5 s gives 1000 - 125 = 875.
		int scoreTime = 1000 - currentTime;
		if (scoreTime > 0) {
						return scoreTime;
				} else {
						return 0;
				}
	}

	void saveCup(int value){
				PlayerPrefs.SetInt ("Star"+StaticVariables.levelNo, value);
		}
	// Update is called once per frame
	void Update () {
	
	}

}
