using UnityEngine;
using UnityEngine.UI;

public class Timer_Script : MonoBehaviour {

	private int hundredths;
	private float tickTime;
	public Text timeText;
	public Text levelText;
	private Canvas can;
	private string time="00:00:00";
	// Use this for initialization
	void Start () {
		tickTime = Time.time + 1;
		InvokeRepeating("updateTime",1,0.01f);
	}
	
	// Update is called once per frame
	void Update () {
		if(StaticVariables.isLevelClear || StaticVariables.isBikeBlast){
			CancelInvoke("updateTime");
		}
		levelText.text = "Level:"+ formatTwoDigits(StaticVariables.levelNo);
		timeText.text = time;
	}
	
	// A tick comes at most once a frame, so it counts each hundredth since the last one.
	void updateTime(){

		int ticks = (int)((Time.time - tickTime) * 100) + 1;
		tickTime += ticks * 0.01f;
		hundredths+=ticks;
		if(hundredths>=100){
			StaticVariables.second+=1;
			hundredths-=100;
			if(StaticVariables.second%60==0){
				StaticVariables.min+=1;
				StaticVariables.second =0;
			}
		}
		time = formatTwoDigits(StaticVariables.min)+":"+formatTwoDigits(StaticVariables.second)+":"+formatTwoDigits(hundredths)+"  ";
	}

	string formatTwoDigits(int time){
		if(time<=9){
			return "0"+time;
		}

		return ""+time;
	}
}
