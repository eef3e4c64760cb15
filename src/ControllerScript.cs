/*
 * Button handlers that write the shared isSpeed mode and control this object's AudioSource:
 * farwardBtnScript sets "t", backwardBtnScript sets "f", and stopRace sets "s" and marks the bike
 * idle.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour
{
	private AudioSource audio;

	private RuntimePlatform platform = Application.platform;

	public void Start()
	{
		audio = GetComponent<AudioSource>();
	}

	public void farwardBtnScript()
	{
		// Sound starts only when not paused, but the speed mode is set either way.
		if (!StaticVariables.isPause)
		{
			audio.Play();
		}
		StaticVariables.isSpeed = "t";
	}

	public void backwardBtnScript()
	{
		if (!StaticVariables.isPause)
		{
			audio.Play();
		}
		StaticVariables.isSpeed = "f";
	}

	public void stopRace()
	{
		audio.Stop();
		StaticVariables.isBikeIdle = true;
		StaticVariables.isSpeed = "s";
	}
}
