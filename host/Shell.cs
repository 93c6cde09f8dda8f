// Runs the player's typed commands on the scene: buttons, taps, game time, and a look at what the
// screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Shell
{
	Scene scene;

	public Shell (Scene scene)
	{
		this.scene = scene;
	}

	/// <summary>
	/// Runs one command and returns what it prints.
	/// </summary>
	public string Run (string line)
	{
		// Empty entries are dropped, so extra spaces between words do no harm.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if (words.Length == 3 && words [0] == "tap" && Number (words [1], out x) && Number (words [2], out y)) {
			// A visible hint takes the tap first, and at most one is pressed. The same tap then
			// reaches the game's frame.
			foreach (Action press in scene.hintButtons.Where (h => h.Key.activeInHierarchy).Select (h => h.Value).Take (1))
				press ();
			Engine.Frame (new Vector3 (x, y, 0));
			return "";
		}
		if (words.Length == 2 && words [0] == "wait" && Number (words [1], out x)) {
			// Runs sixty frames per second of game time: wait 0.05 runs 3 frames and wait 2.4 runs
			// 144. A zero or negative wait runs none.
			for (int i = 0; i < Math.Round (x * 60); i++)
				Engine.Frame (null);
			return "";
		}
		if (words.Length == 1 && (words [0] == "pause" || words [0] == "resume")) {
			Engine.Send ("OnApplicationPause", words [0] == "pause");
			return "";
		}
		if (words.Length == 1 && words [0] == "look")
			return Look ();
		// Only a single word holding a dot is tried as a button. Any other unknown line is
		// reported.
		string pressed = words.Length == 1 && words [0].Contains ('.') ? Press (words [0]) : null;
		if (pressed != null)
			return pressed;
		// A blank line prints nothing.
		return line.Trim () == "" ? "" : "'" + line.Trim () + "' is not a command\n";
	}

	static bool Number (string word, out float value)
	{
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// A button: the public method without parameters of that script, on an active object. Null
	/// when there is no such button.
	/// </summary>
	static string Press (string command)
	{
		string[] parts = command.Split ('.');
		// Looked up only in the game's own assembly, by full type name.
		Type type = typeof(MenuHelper).Assembly.GetType (parts [0]);
		MethodInfo method = type == null ? null : type.GetMethod (parts [1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		// Inactive objects are included, so a hidden button is reported as hidden rather than
		// unknown.
		Component[] found = method == null ? new Component[0] : UnityEngine.Object.FindObjectsOfType (type, true).Cast<Component> ().ToArray ();
		if (found.Length == 0)
			return null;
		Component target = found.FirstOrDefault (c => c.gameObject.activeInHierarchy);
		if (target == null)
			return command + " can't be pressed: " + found [0].transform.root.name + " is hidden\n";
		try {
			method.Invoke (target, null);
		} catch (TargetInvocationException e) {
			// A script's exception is printed, not thrown, so the session goes on.
			return e.InnerException + "\n";
		}
		return "";
	}

	string Look ()
	{
		StringBuilder text = new StringBuilder ();
		text.AppendLine ("screens: " + string.Join (", ", scene.screens.Where (s => s.activeInHierarchy).Select (s => s.name)));
		foreach (Text label in Shown<Text> ())
			text.AppendLine ("text " + Path (label) + ": " + label.text);
		foreach (Image image in Shown<Image> ())
			text.AppendLine ("image " + Path (image) + ": " + image.color);
		Camera camera = Camera.main;
		foreach (SpriteRenderer sprite in Shown<SpriteRenderer> ().Where (s => s.sprite != null))
			text.AppendLine ("sprite " + Path (sprite) + ": " + sprite.sprite.name + " at " + sprite.transform.position
			+ ", on screen " + (Vector2)camera.WorldToScreenPoint (sprite.transform.position));
		text.AppendLine ("camera at " + camera.transform.position);
		return text.ToString ();
	}

	static T[] Shown<T> () where T : Behaviour
	{
		// Skips inactive objects as well as disabled components.
		return UnityEngine.Object.FindObjectsOfType (typeof(T), false).Cast<T> ().Where (b => b.enabled).ToArray ();
	}

	static string Path (Component component)
	{
		Transform parent = component.transform.parent;
		// Only one parent level is named.
		return (parent == null ? "" : parent.name + "/") + component.name;
	}
}
