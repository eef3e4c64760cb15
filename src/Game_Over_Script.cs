/*
 * Each time the object is enabled, sizes two labels to 3% of screen width and fills in the level
 * number and a fixed score text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Over_Script : MonoBehaviour
{
	public Text levelText;

	public Text timeValue;

	private float screenWidth;

	private float screenHeight;

	private float proportionalValue;

	public Game_Over_Script()
	{
		proportionalValue = 0.03f;
	}

	private void OnEnable()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		setFontSize();
		setValue();
	}

	public void setFontSize()
	{
		// For example, a 1280-pixel-wide screen gives font size 38, since 1280 × 0.03 = 38.4 is
		// truncated.
		levelText.fontSize = (int)(screenWidth * proportionalValue);
		timeValue.fontSize = (int)(screenWidth * proportionalValue);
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
