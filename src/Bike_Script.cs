/*
 * Sets StaticVariables.camFollowBody to its own transform in Start, then moves along x on each
 * fixed step: isSpeed "t" or "f" sets velocity to plus or minus 8, and any other value brakes it
 * toward zero by brakeTorque times 4 per second without crossing zero.
 */
using UnityEngine;

public class Bike_Script : MonoBehaviour {

	private float speed = 8f;
	// Slowing per second for each unit of StaticVariables.brakeTorque, when neither pedal is held.
	private float brakeForce = 4f;
	private float velocity;

	void Start () {
		StaticVariables.camFollowBody = transform;
	}

	void FixedUpdate () {
		if (StaticVariables.isSpeed == "t") {
			velocity = speed;
		} else if (StaticVariables.isSpeed == "f") {
			velocity = -speed;
		} else {
			float brake = StaticVariables.brakeTorque * brakeForce * Time.deltaTime;
			if (velocity > brake) {
				velocity -= brake;
			} else if (velocity < -brake) {
				velocity += brake;
			} else {
				velocity = 0;
			}
		}
		transform.position = new Vector3 (transform.position.x + velocity * Time.deltaTime, transform.position.y, transform.position.z);
	}
}
