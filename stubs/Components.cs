// Stand-in for the engine's built-in components and assets that the scripts use. They hold what
// the host prints; none draws, plays or simulates anything.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Camera.main is the camera of the shown object tagged MainCamera.
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);
	}

	public class Canvas : Behaviour { }

	// Play and Stop are recorded for the host's screen, under the source's name.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Record("sound " + name);
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Record("sound " + name + " stops");
			isPlaying = false;
		}
	}

	// A box centred on its object, of the size the host sets.
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size;
	}

	public class HingeJoint2D : Behaviour { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public int fontSize = 14;

		// The four corners (bottom left, top left, top right, bottom right) as drawn, after each
		// vertex effect on the object; an empty string draws none.
		public List<UIVertex> Corners()
		{
			var corners = new List<UIVertex>();
			if (text.Length > 0)
				foreach (var (x, y) in new[] { (0, 0), (0, 1), (1, 1), (1, 0) })
					corners.Add(new UIVertex { position = new Vector3(x, y, 0), color = Color.white });
			foreach (BaseVertexEffect effect in GetComponents<BaseVertexEffect>())
				effect.ModifyVertices(corners);
			return corners;
		}
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public abstract class BaseVertexEffect : MonoBehaviour
	{
		public abstract void ModifyVertices(List<UIVertex> verts);
		public bool IsActive() => enabled && gameObject.activeInHierarchy;
	}
}
