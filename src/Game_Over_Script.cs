using UnityEngine;
using UnityEngine.UI;

public class Game_Over_Script : MonoBehaviour
{
	public Text levelText;

	public Text timeValue;

	private float screenWidth;

	private float screenHeight;

	private float propostionalValue;

	public Game_Over_Script()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		propostionalValue = 0.03f;
	}

	private void OnEnable()
	{
		setFontSize();
		setValue();
	}

	public void setFontSize()
	{
		levelText.fontSize = (int)(screenWidth * propostionalValue);
		timeValue.fontSize = (int)(screenWidth * propostionalValue);
	}

	private void setValue()
	{
		timeValue.text = "Score 0";
		levelText.text = "Level " + StaticVariables.levelNo;
	}

	private void Update()
	{
	}
}
