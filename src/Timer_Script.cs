using UnityEngine;
using UnityEngine.UI;

public class Timer_Script : MonoBehaviour {

	private int miliSecond;
	public Text timeText;
	public Text levelText;
	private Canvas can;
	private string time="00:00:00";
	// Use this for initialization
	void Start () {
		InvokeRepeating("updateTime",1,0.01f);
	}
	
	// Update is called once per frame
	void Update () {
		if(StaticVariables.isLevelClear || StaticVariables.isBikeBlast){
			CancelInvoke("updateTime");
		}
		levelText.text = "Level:"+ setTimeFormate(StaticVariables.levelNo);
		timeText.text = time;
	}
	
	void updateTime(){

		miliSecond+=1;
		if(miliSecond%100==0){
			StaticVariables.second+=1;
			miliSecond=0;
			if(StaticVariables.second%60==0){
				StaticVariables.min+=1;
				StaticVariables.second =0;
			}
		}
		time = setTimeFormate(StaticVariables.min)+":"+setTimeFormate(StaticVariables.second)+":"+setTimeFormate(miliSecond)+"  ";
	}

	string setTimeFormate(int time){
		if(time<=9){
			return "0"+time;
		}

		return ""+time;
	}
}
