/*
 * Each frame copies the shared isLevelComp, isLevelFail and isPauseDialog flags onto the active
 * state of the matching panels, and loads the level prefab once isHelpRead is raised.
 */
using UnityEngine;

public class Game_Controller : MonoBehaviour
{
	public static GameObject destroyMenu;

	public GameObject levelComp;

	public GameObject levelFail;

	public GameObject pauseDialog;

	private void Start()
	{
	}

	private void Update()
	{
		if (StaticVariables.isHelpRead)
		{
			// The flag is cleared first so that the prefab "Level" + levelNo is instantiated only
			// once per request.
			StaticVariables.isHelpRead = false;
			startLevel();
		}
		if (StaticVariables.isLevelComp)
		{
			levelComp.SetActive(true);
		}
		else
		{
			levelComp.SetActive(false);
		}
		if (StaticVariables.isLevelFail)
		{
			levelFail.SetActive(true);
		}
		else
		{
			levelFail.SetActive(false);
		}
		if (StaticVariables.isPauseDialog)
		{
			pauseDialog.SetActive(true);
		}
		else
		{
			pauseDialog.SetActive(false);
		}
	}

	private void startLevel()
	{
		StaticVariables.levelObject = Instantiate(Resources.Load("Level" + StaticVariables.levelNo)) as GameObject;
	}
}
