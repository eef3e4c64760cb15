/*
 * Puts the camera at a fixed start position, forces landscape orientation, and reloads scene 0
 * when Escape is released.
 */
using UnityEngine;

public class MainMenu_Script : MonoBehaviour
{
	public GameObject mainMenu;

	public GameObject bikeSelection;

	private bool runOnce;

	private int a;

	private void Start()
	{
		runOnce = false;
		Camera.main.transform.position = new Vector3(-17.9f, -0.9892097f, -10f);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}
	}
}
