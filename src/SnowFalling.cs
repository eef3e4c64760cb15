/*
 * Scrolls four snow layers down and wraps each back to the top, giving a looping snowfall. Each
 * frame a layer drops by its speed while its y is above -11; once it is at or below -11, it jumps
 * to y 14.05229 and keeps its x and z.
 */
using UnityEngine;

public class SnowFalling : MonoBehaviour {

	public GameObject snow1;
	public GameObject snow2;
	public GameObject snow3;
	public GameObject snow4;

	/// <summary>
	/// Only snow1 uses 0.02; the other three share snow2MovingSpeed of 0.05. Both are per frame, so
	/// the fall speed depends on the frame rate.
	/// </summary>
	private float snow1MovingSpeed = 0.02f;
	private float snow2MovingSpeed = 0.05f;
	private float snowStartY = 14.05229f;
	private float locpos2 = 13.70907f;

	// Update is called once per frame
	void Update () {
		//snow1 
		if(snow1.transform.position.y>-11){
			snow1.transform.position = new Vector3(snow1.transform.position.x,snow1.transform.position.y-snow1MovingSpeed,snow1.transform.position.z);
		}else{
			snow1.transform.position = new Vector3(snow1.transform.position.x, snowStartY,snow1.transform.position.z);
		}

		if(snow3.transform.position.y>-11){
			snow3.transform.position = new Vector3(snow3.transform.position.x,snow3.transform.position.y-snow2MovingSpeed,snow3.transform.position.z);
		}else{
			snow3.transform.position = new Vector3(snow3.transform.position.x, snowStartY,snow3.transform.position.z);
		}


		//snow2
		if(snow2.transform.position.y>-11){
			snow2.transform.position = new Vector3(snow2.transform.position.x,snow2.transform.position.y-snow2MovingSpeed,snow2.transform.position.z);
		}else{
			snow2.transform.position = new Vector3(snow2.transform.position.x, snowStartY,snow2.transform.position.z);
		}

		if(snow4.transform.position.y>-11){
			snow4.transform.position = new Vector3(snow4.transform.position.x,snow4.transform.position.y-snow2MovingSpeed,snow4.transform.position.z);
		}else{
			snow4.transform.position = new Vector3(snow4.transform.position.x, snowStartY,snow4.transform.position.z);
		}
	}
}
