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
		if (StaticVariables.camFellowBody == null)
		{
			return;
		}
		float leftLimit = 17.8f;
		if (StaticVariables.camFellowBody.position.x < StaticVariables.cameraEndPoint)
		{
			if (StaticVariables.camFellowBody.position.x > -leftLimit)
			{
				float y = 0f;
				if (StaticVariables.camFellowBody.position.y > startY)
				{
					y = StaticVariables.camFellowBody.position.y;
				}
				else
				{
					y = -0.9892097f;
				}
				transform.position = new Vector3(StaticVariables.camFellowBody.position.x, y, transform.position.z);
			}
		}
	}
}
