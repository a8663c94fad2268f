using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part from typed commands: it starts the game at "Menu", turns each command into
/// mouse input or a control press over the frames it takes, and prints what the screen shows.
/// </summary>
public class Player
{
	readonly TextWriter output;

	public Player(TextWriter output)
	{
		this.output = output;
		Scenes.Register();
		Engine.Start("Menu");
		Engine.Frame();
	}

	/// <summary>Runs one command, then a frame; false once the game has quit.</summary>
	public bool Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string name = command.Substring(command.IndexOf(' ') + 1).Trim();
		try {
			Play(words, name);
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			output.WriteLine(usage);
		}
		Engine.Frame();
		return !Engine.quit;
	}

	const string usage = "commands: click NAME, toggle NAME, slide NAME VALUE, tap X Y Z, drag DX DY, move X Y, wait SECONDS, show, inspect NAME";

	void Play(string[] words, string name)
	{
		switch (words.FirstOrDefault()) {
		case "click":
			Press(Shown<Button>(name), Vector3.zero, b => b.onClick.Invoke());
			break;
		case "toggle":
			Press(Shown<Toggle>(name), Vector3.zero, t => t.isOn = !t.isOn);
			break;
		case "slide":
			Press(Shown<Slider>(words[1]), Vector3.zero, s => s.value = float.Parse(words[2]));
			break;
		case "tap":
			GameObject tile = GameObject.Find("CubeX" + words[1] + "Y" + words[2] + "Z" + words[3]);
			Press(tile, tile == null ? Vector3.zero : Camera.main.WorldToScreenPoint(tile.transform.position), t => { });
			break;
		case "drag":
			Drag(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "move":
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
			break;
		case "wait":
			for (float t = 0; t < float.Parse(words[1]); t += Engine.frameTime)
				Engine.Frame();
			break;
		case "show":
			Show();
			break;
		case "inspect":
			Inspect(GameObject.Find(name));
			break;
		default:
			output.WriteLine(usage);
			break;
		}
	}

	T Shown<T>(string name)
	{
		GameObject o = GameObject.Find(name);
		return o == null ? default : o.GetComponent<T>();
	}

	/// <summary>
	/// The mouse moves to the screen point in one frame, presses in the next and releases in the one
	/// after. A control's handler runs in the frame of the release, before the scripts see the release,
	/// as with Unity's event system.
	/// </summary>
	void Press<T>(T target, Vector3 at, Action<T> onRelease)
	{
		if (target == null) {
			output.WriteLine("nothing of that name is shown");
			return;
		}
		Input.mousePosition = at;
		Engine.Frame();
		Input.held = true;
		Engine.Frame();
		Input.held = false;
		onRelease(target);
		Engine.Frame();
	}

	/// <summary>A press on the board at the middle of the screen, a move over several frames, a release.</summary>
	void Drag(float dx, float dy)
	{
		const int steps = 10;
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Engine.Frame();
		Input.held = true;
		for (int i = 0; i <= steps; i++) {
			Engine.Frame();
			Input.mousePosition += new Vector3(dx / steps, dy / steps, 0);
		}
		Input.held = false;
		Engine.Frame();
	}

	void Show()
	{
		output.WriteLine("scene " + Application.loadedLevelName);
		ShowControls(GameObject.Find("Canvas"), "");
		GameObject camera = GameObject.Find("Main Camera");
		output.WriteLine("music " + (camera.GetComponent<AudioSource>().isPlaying ? "playing" : "paused"));
		dynamic script = (MonoBehaviour)camera.GetComponent<MainScript>() ?? camera.GetComponent<TutorialScript>();
		if (script == null)
			return;
		Transform wrapper = script.wrapper.transform;
		output.WriteLine("board rotation " + wrapper.rotation);
		foreach (Transform child in wrapper) {
			dynamic tile = (MonoBehaviour)child.GetComponent<CubePropeteries>() ?? child.GetComponent<CubePropeteriesTutorial>();
			if (tile == null || !(tile.isOpen || tile.isMarked))
				continue;
			string indicator = child.Cast<Transform>().Select(t => " " + t.gameObject.name.Replace("(Clone)", "")).FirstOrDefault();
			output.WriteLine((tile.isOpen ? "open " : "marked ") + tile.x + " " + tile.y + " " + tile.z + indicator);
		}
	}

	void ShowControls(GameObject o, string indent)
	{
		if (o == null || !o.activeInHierarchy)
			return;
		if (o.GetComponent<Button>() != null)
			output.WriteLine(indent + "button " + o.name + (o.GetComponent<Image>() != null ? " " + o.GetComponent<Image>().sprite.name : ""));
		else if (o.GetComponent<Toggle>() != null)
			output.WriteLine(indent + "toggle " + o.name + (o.GetComponent<Toggle>().isOn ? " on" : " off"));
		else if (o.GetComponent<Slider>() != null)
			output.WriteLine(indent + "slider " + o.name + " " + o.GetComponent<Slider>().value);
		else if (o.GetComponent<Text>() != null)
			output.WriteLine(indent + "text " + o.name + ": " + o.GetComponent<Text>().text);
		else
			output.WriteLine(indent + "panel " + o.name);
		foreach (Transform child in o.transform)
			ShowControls(child.gameObject, indent + "  ");
	}

	/// <summary>The object's place, and the public fields and properties of each of its components, as the inspector shows them.</summary>
	void Inspect(GameObject o)
	{
		if (o == null) {
			output.WriteLine("nothing of that name is shown");
			return;
		}
		output.WriteLine(o.name + " position " + o.transform.position + " rotation " + o.transform.rotation);
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform))) {
			var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Select(m => m is FieldInfo f ? (m.Name, f.GetValue(c)) : m is PropertyInfo p ? (m.Name, p.GetValue(c)) : (null, null))
				.Where(m => m.Name != null);
			output.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m => m.Name + "=" + Format(m.Item2))));
		}
	}

	static string Format(object value)
	{
		if (value is GameObject o)
			return o.name;
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join(" ", list.Cast<object>().Select(Format)) + "]";
		return value?.ToString() ?? "null";
	}
}
