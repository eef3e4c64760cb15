/*
 * Makes the camera follow StaticVariables.camFollowBody in FixedUpdate, copying its x and keeping
 * the camera's own z.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
	private float startY;

	private void Start()
	{
		startY = transform.position.y;
	}

	private void FixedUpdate()
	{
		if (StaticVariables.camFollowBody == null)
		{
			return;
		}
		// Tracking happens only while the body's x is strictly between -17.8 and cameraEndPoint;
		// outside that band the camera keeps its last position.
		float leftLimit = 17.8f;
		if (StaticVariables.camFollowBody.position.x < StaticVariables.cameraEndPoint)
		{
			if (StaticVariables.camFollowBody.position.x > -leftLimit)
			{
				float y = 0f;
				// At or below the starting height, y snaps to a fixed value instead of following
				// the body down.
				if (StaticVariables.camFollowBody.position.y > startY)
				{
					y = StaticVariables.camFollowBody.position.y;
				}
				else
				{
					y = -0.9892097f;
				}
				transform.position = new Vector3(StaticVariables.camFollowBody.position.x, y, transform.position.z);
			}
		}
	}
}
