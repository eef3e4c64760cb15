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

	private IEnumerator destoryCoin()
	{
		yield return new WaitForSeconds(0.3f);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (!StaticVariables.isBikeBlast)
		{
			if (StaticVariables.currentCoin != null)
			{
				if (StaticVariables.currentCoin != base.gameObject)
				{
					StaticVariables.currentCoin = base.gameObject;
					StaticVariables.bounceCounter++;
				}
			}
			else
			{
				StaticVariables.currentCoin = base.gameObject;
				StaticVariables.bounceCounter++;
			}
			StaticVariables.currentCoin = base.gameObject;
			text.text = setTimeFormate(StaticVariables.bounceCounter);
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			StaticVariables.isSoundPlay = true;
			Instantiate(coinPartical, transform.position, transform.rotation);
			Destroy(base.gameObject);
		}
	}

	private string setTimeFormate(int time)
	{
		if (time <= 9)
		{
			return "0" + time;
		}
		return string.Empty + time;
	}

	private IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i1 = 0f;
		float rate = 1f / time;
		while (i1 < 1f)
		{
			i1 += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i1);
			yield return null;
		}
	}
}
