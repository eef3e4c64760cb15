using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseVertexEffect
{
	[SerializeField]
	private Color32 topColor;

	[SerializeField]
	private Color32 bottomColor;

	public Gradient()
	{
		topColor = Color.white;
		bottomColor = Color.black;
	}

	public override void ModifyVertices(List<UIVertex> vertexList)
	{
		if (!IsActive() || vertexList.Count == 0)
		{
			return;
		}
		int count = vertexList.Count;
		UIVertex uIVertex = vertexList[0];
		float b = uIVertex.position.y;
		UIVertex uIVertex2 = vertexList[0];
		float a = uIVertex2.position.y;
		for (int i = 1; i < count; i++)
		{
			UIVertex uIVertex3 = vertexList[i];
			float y = uIVertex3.position.y;
			if (y > a)
			{
				a = y;
			}
			else if (y < b)
			{
				b = y;
			}
		}
		float num = a - b;
		for (int j = 0; j < count; j++)
		{
			UIVertex vertex = vertexList[j];
			vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - b) / num);
			vertexList[j] = vertex;
		}
	}
}
