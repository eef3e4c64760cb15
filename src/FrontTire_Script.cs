/*
 * Watches the front tire each frame to end the level. Passing levelDistance stops the bike, saves
 * score and stars to PlayerPrefs, plays the finish sound and, two seconds later, marks the level
 * complete. A bike blast instead destroys the level after two seconds, flags failure and shows
 * ads. It also plays the coin sound whenever Coin_Script raises isSoundPlay, and it needs two
 * AudioSources on this object: index 0 for coins and index 1 for the finish.
 */
using UnityEngine;
using System.Collections;

public class FrontTire_Script : MonoBehaviour
{
	public float levelDistance;

	public GameObject level;

	public GameObject levelComp;

	public GameObject levelFailed;

	public AudioSource[] sounds;

	private AudioSource audio1;

	private AudioSource audio2;

	public GameObject playerObj;

	public GameObject displayScore;

	private bool runOnce;

	private bool runOnce1;

	private string Key = "Level";

	public FrontTire_Script()
	{
		runOnce = true;
		runOnce1 = true;
	}

	private void Start()
	{
		sounds = GetComponents<AudioSource>();
		audio1 = sounds[0];
		audio2 = sounds[1];
	}

	private void Update()
	{
		// runOnce lets the finish sequence run once, while brakeTorque is set on every frame past
		// the line as long as runOnce holds, including after a blast.
		if (transform.position.x > levelDistance && runOnce)
		{
			StaticVariables.brakeTorque = 25f;
			if (!StaticVariables.isBikeBlast)
			{
				runOnce = false;
				StaticVariables.isSpeed = "s";
				if (StaticVariables.pause != null)
				{
					Destroy(StaticVariables.pause);
				}
				StaticVariables.isLevelClear = true;
				saveScore();
				setStars();
				if (!StaticVariables.isPause)
				{
					audio2.Play();
				}
				// chairUpWait is invoked by its name as a string, so renaming the method breaks
				// the delayed completion.
				Invoke("chairUpWait", 2f);
			}
		}
		if (StaticVariables.isBikeBlast && runOnce1)
		{
			StartCoroutine(destroyLevel());
			runOnce1 = false;
		}
		if (StaticVariables.isSoundPlay)
		{
			StaticVariables.isSoundPlay = false;
			audio1.volume = 1f;
			if (!StaticVariables.isPause)
			{
				audio1.Play();
			}
		}
	}

	private int getBike(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	private void saveLevel(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	private string getLevel(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	private void saveLevelValue()
	{
		string levels = getLevel(Key);
		string[] array = levels.Split(',');
		ArrayList arrayList = new ArrayList();
		for (int i = 0; i < array.Length; i++)
		{
			arrayList.Add(array[i]);
		}
		// Adds the next level number to the comma-separated unlock list only if it is absent; for
		// example, "1,2" with levelNo 2 becomes "1,2,3".
		if (!arrayList.Contains(string.Empty + (StaticVariables.levelNo + 1)))
		{
			levels = levels + "," + (StaticVariables.levelNo + 1);
			saveLevel(Key, levels);
		}
	}

	public void chairUpWait()
	{
		saveLevelValue();
		PlayerPrefs.SetString("Level", PlayerPrefs.GetString("Level") + "," + (StaticVariables.levelNo + 1));
		StaticVariables.isLevelComp = true;
		Destroy(level);
	}

	private void saveScore()
	{
		int coinScore = StaticVariables.coinCounter * 100;
		int time = StaticVariables.min * 60 + StaticVariables.second;
		// Score is 1000 minus elapsed seconds plus 100 per coin; for example, 10 coins in 1:30
		// gives 1000 - 90 + 1000 = 1910, and Best is replaced only by a higher score.
		int score = 1000 - time + coinScore;
		PlayerPrefs.SetString("Current" + StaticVariables.levelNo, string.Empty + score);
		if (int.Parse(PlayerPrefs.GetString("Best" + StaticVariables.levelNo, "0")) < score)
		{
			PlayerPrefs.SetString("Best" + StaticVariables.levelNo, string.Empty + score);
		}
	}

	private void setStars()
	{
		int time = StaticVariables.min * 60 + StaticVariables.second;
		// Three stars need every coin within levelTime, and two need at most two coins missed
		// within levelTime; anything else gets one.
		if (StaticVariables.coinCounter == StaticVariables.totalCoin && time <= StaticVariables.levelTime)
		{
			saveStar(3);
		}
		else if (StaticVariables.coinCounter >= StaticVariables.totalCoin - 2 && time <= StaticVariables.levelTime)
		{
			saveStar(2);
		}
		else
		{
			saveStar(1);
		}
	}

	private void saveStar(int stars)
	{
		PlayerPrefs.SetInt("Star" + StaticVariables.levelNo, stars);
	}

	private IEnumerator destroyLevel()
	{
		yield return new WaitForSeconds(2f);
		Destroy(level);
		StaticVariables.isLevelFail = true;
		AdsManager.ShowBannerBC();
		AdsManager.ShowAd();
	}
}
