/*
 * Draws a full-screen background texture and a scrollable block of white, word-wrapped text with
 * the immediate-mode GUI, and ExecuteInEditMode makes it draw in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Gui_text : MonoBehaviour
{
	public Texture texture;

	private Rect windowRect0;

	private GUIStyle style;

	public Vector2 scrollPosition;

	public Gui_text()
	{
		scrollPosition = Vector2.zero;
	}

	private void Start()
	{
		// style is created in Start, and OnGUI writes to it on every call, so Start must have run
		// before the first draw.
		style = new GUIStyle();
	}

	private void OnGUI()
	{
		windowRect0 = new Rect(0f, 0f, Screen.width, Screen.height);
		GUI.DrawTexture(windowRect0, texture);
		// The view is 20 pixels narrower than the screen, and the content rect starts at y =
		// Screen.height and is one screen tall.
		scrollPosition = GUI.BeginScrollView(new Rect(0f, 0f, Screen.width - 20, Screen.height), scrollPosition, new Rect(0f, Screen.height, Screen.width, Screen.height));
		// The font size is fixed at 24 rather than scaled with Screen.width as the other text
		// scripts do.
		style.fontSize = 24;
		style.wordWrap = true;
		style.normal.textColor = Color.white;
		string text = "Dalterio is a new start-up company established in 2014, so please support us by downloading our apps.\n\nDalterio provides advanced services to meet this growing demand created by mobile technology through innovative and custom built mobile application development services.\n\nDalterio is gaining recognition for rendering quality Android App Development Solutions for enterprises across the globe. Our developers have a good understanding of the Android SDK platform and Android Development tools – We are developing many Android Mobile applications in varying fields such as Tools, Business and for the Gaming industry.\n\nFor suggestions and comments you can e-mail us at apps@studio.example.";
		GUI.Label(new Rect(20f, 40f, Screen.width - 20, Screen.height), text, style);
		GUI.EndScrollView();
	}

	private void value(int a)
	{
	}
}
