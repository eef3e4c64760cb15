// The start: a console stand-in for the engine's player. It builds the game's scenes (Scenes.cs),
// runs the frames and plays them from typed commands, one a line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// What a button's OnClick, or a held button's press and release, would call.
public class HostButton : Component
{
	public Action click, press, release;
}

public class Player
{
	public Player()
	{
		Scenes.Register();
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadScene(0);
		Engine.Frame();
	}

	public static void Main()
	{
		var player = new Player();
		Console.Write(player.Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("# " + line);
			Console.Write(player.Run(line));
		}
	}

	public GameObject Find(string name) => Engine.Shown().FirstOrDefault(go => go.name == name);

	// Runs one command and returns the screen, or why the command was refused. A tap, press,
	// release, key or scene runs two frames: its own, and the one in which what it showed starts.
	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap":
			case "press":
			case "release":
				HostButton button = Find(arg)?.GetComponent<HostButton>();
				Action act = words[0] == "tap" ? button?.click : words[0] == "press" ? button?.press : button?.release;
				if (act == null)
					return $"no shown button to {words[0]}: {arg}\n";
				act();
				Frames(2);
				break;
			case "key" when arg == "escape":
				Engine.ReleaseKey(KeyCode.Escape);
				Frames(2);
				break;
			case "wait":
				Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.FrameTime));
				break;
			case "scene":
				Application.LoadLevel(int.Parse(arg));
				Frames(2);
				break;
			case "show":
				break;
			case "quit":
				Engine.quit = true;
				return "";
			default:
				return "commands: tap NAME, press NAME, release NAME, key escape, wait SECONDS, scene N, show, quit\n";
		}
		return Screen();
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	// Each shown object with what it shows, the camera, the time scale, what OnGUI drew, then what
	// happened since the last screen.
	public string Screen()
	{
		var screen = new StringBuilder();
		foreach (GameObject root in Engine.roots)
			Print(root, 0, screen);
		if (Camera.main != null)
			screen.AppendLine("camera at " + Camera.main.transform.position);
		screen.AppendLine("time scale " + Time.timeScale);
		Engine.gui.ForEach(drawn => screen.AppendLine("gui " + drawn));
		Engine.events.ForEach(happened => screen.AppendLine("> " + happened));
		Engine.events.Clear();
		return screen.ToString();
	}

	static void Print(GameObject go, int depth, StringBuilder screen)
	{
		if (!go.activeSelf)
			return;
		var shows = new List<string>();
		foreach (Component part in go.GetComponents<Component>())
			switch (part)
			{
				case Text text:
					shows.Add($"\"{text.text}\" size {text.fontSize}");
					if (go.GetComponent<BaseVertexEffect>() != null && text.Corners() is { Count: > 0 } corners)
						shows.Add($"top {corners[1].color} {corners[2].color}, bottom {corners[0].color} {corners[3].color}");
					break;
				case SpriteRenderer renderer:
					Vector3 scale = go.transform.localScale;
					shows.Add($"sprite {renderer.sprite?.name ?? "none"} at {go.transform.position}" + (scale.x != 1 ? $" scale {scale.x:0.##}" : ""));
					break;
				case Image image:
					shows.Add("image " + image.sprite?.name);
					break;
				case GUIText guiText:
					shows.Add("gui text size " + guiText.fontSize);
					break;
				case GUITexture texture:
					shows.Add("texture " + texture.texture?.name);
					break;
				case Collider2D collider:
					shows.Add(collider.isTrigger ? "trigger" : "solid");
					break;
				case HostButton:
					shows.Add("[button]");
					break;
			}
		int joints = go.GetComponents<HingeJoint2D>().Length;
		if (joints > 0)
			shows.Add("joints " + joints);
		screen.AppendLine(new string(' ', 2 * depth) + go.name + (shows.Count > 0 ? ": " + string.Join(", ", shows) : ""));
		for (int i = 0; i < go.transform.childCount; i++)
			Print(go.transform.GetChild(i).gameObject, depth + 1, screen);
	}
}
