/*
 * A UI vertex effect that tints each vertex by its height, blending from bottomColor at the lowest
 * vertex to topColor at the highest.
 */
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
		float bottom = vertexList[0].position.y;
		float top = vertexList[0].position.y;
		// A single pass finds the vertical extent, with the first vertex seeding both bounds.
		for (int i = 1; i < count; i++)
		{
			float y = vertexList[i].position.y;
			if (y > top)
			{
				top = y;
			}
			else if (y < bottom)
			{
				bottom = y;
			}
		}
		float height = top - bottom;
		for (int j = 0; j < count; j++)
		{
			UIVertex vertex = vertexList[j];
			// For example, with bottom 0 and top 100, a vertex at y 25 gets a color 25% of the way
			// from bottomColor to topColor.
			vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottom) / height);
			vertexList[j] = vertex;
		}
	}
}
