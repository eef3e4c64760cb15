/*
 * Handles a coin pickup on any 2D trigger contact unless the bike has blasted. It counts the coin
 * in shared StaticVariables, shows the count, raises the sound flag, spawns a particle effect and
 * destroys the coin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Coin_Script : MonoBehaviour
{
	public Text text;

	public GameObject coinPartical;

	private float scale;

	public Coin_Script()
	{
		scale = 0.5f;
	}

	private void Start()
	{
	}

	private IEnumerator destroyCoin()
	{
		yield return new WaitForSeconds(0.3f);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (!StaticVariables.isBikeBlast)
		{
			if (StaticVariables.currentCoin != null)
			{
				// The counter rises only when this coin is not already recorded as currentCoin, so
				// repeated triggers from the same object add one.
				if (StaticVariables.currentCoin != gameObject)
				{
					StaticVariables.currentCoin = gameObject;
					StaticVariables.coinCounter++;
				}
			}
			else
			{
				StaticVariables.currentCoin = gameObject;
				StaticVariables.coinCounter++;
			}
			StaticVariables.currentCoin = gameObject;
			text.text = formatTwoDigits(StaticVariables.coinCounter);
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			// FrontTire_Script plays the pickup sound on its next Update and clears this flag.
			StaticVariables.isSoundPlay = true;
			Instantiate(coinPartical, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	private string formatTwoDigits(int time)
	{
		// Pads single digits with a leading zero, so 7 becomes "07" and 12 stays "12".
		if (time <= 9)
		{
			return "0" + time;
		}
		return string.Empty + time;
	}

	private IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float progress = 0f;
		float rate = 1f / time;
		while (progress < 1f)
		{
			progress += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, progress);
			yield return null;
		}
	}
}
