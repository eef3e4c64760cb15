using UnityEngine;

public class CameraMover : MonoBehaviour
{
	private float f;

	public CameraMover()
	{
	}

	private void Start()
	{
		f = transform.position.y;
	}

	private void FixedUpdate()
	{
		if (StaticVariables.camFellowBody == null)
		{
			return;
		}
		float num = 17.8f;
		if (StaticVariables.camFellowBody.position.x < StaticVariables.cameraEndPoint)
		{
			if (StaticVariables.camFellowBody.position.x > -1f * num)
			{
				float num2 = 0f;
				if (StaticVariables.camFellowBody.position.y > f)
				{
					num2 = StaticVariables.camFellowBody.position.y;
				}
				else
				{
					num2 = -0.9892097f;
				}
				transform.position = new Vector3(StaticVariables.camFellowBody.position.x, num2, transform.position.z);
			}
		}
	}
}
