/*
 * Controls the help dialog. Escape returns to level selection, and the help button flags the level
 * to start, picks a background by level number, closes the dialog, sets speed to "s" and hides the
 * banner ad.
 */
using UnityEngine;

public class HelpDialog_Script : MonoBehaviour
{
	public GameObject helpDialog;

	public GameObject levelSelection;

	private bool runOnce;

	private RuntimePlatform platform = Application.platform;

	private void Start()
	{
		runOnce = false;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			helpDialog.SetActive(false);
			levelSelection.SetActive(true);
		}
	}

	private void setBackgroundImage()
	{
		// Loads the sprite "bg" plus the index onto the camera's first child, and shows the second
		// child only from level 21 on.
		Camera.main.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("bg" + getBackgroundIndex(), typeof(Sprite)) as Sprite;
		if (StaticVariables.levelNo < 21)
		{
			Camera.main.transform.GetChild(1).gameObject.SetActive(false);
		}
		else
		{
			Camera.main.transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	private int getBackgroundIndex()
	{
		// Each background covers five levels: up to 5 uses 0, 6–10 uses 1, and so on up to 30,
		// while anything above 30 falls back to 0.
		if (StaticVariables.levelNo <= 5)
		{
			return 0;
		}
		if (StaticVariables.levelNo <= 10)
		{
			return 1;
		}
		if (StaticVariables.levelNo <= 15)
		{
			return 2;
		}
		if (StaticVariables.levelNo <= 20)
		{
			return 3;
		}
		if (StaticVariables.levelNo <= 25)
		{
			return 4;
		}
		if (StaticVariables.levelNo <= 30)
		{
			return 5;
		}
		return 0;
	}

	public void helpBtnScript()
	{
		StaticVariables.isHelpRead = true;
		setBackgroundImage();
		helpDialog.SetActive(false);
		StaticVariables.isSpeed = "s";
		AdsManager.HideBannerAd();
	}
}
