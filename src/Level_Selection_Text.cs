/*
 * Scales the GUIText font to 9% of screen width once at Start, so a screen 1000 pixels wide gives
 * size 90.
 */
using UnityEngine;

public class Level_Selection_Text : MonoBehaviour
{
	private float proportionalValue;

	private float screenWidth;

	public GUIText text;

	private void Start()
	{
		screenWidth = Screen.width;
		proportionalValue = 0.09f;
		text.fontSize = (int)(screenWidth * proportionalValue);
	}
}
