/*
 * Destroys its own GameObject 0.7 seconds after Start, using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class Destory_partical_Script : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(destroyParticle());
	}

	private IEnumerator destroyParticle()
	{
		yield return new WaitForSeconds(0.7f);
		Destroy(gameObject);
	}
}
