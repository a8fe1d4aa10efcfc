using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The example's typed commands, one a line: wait SECONDS, click STYLE, key KEYCODE, hit A B.
/// </summary>
public static class Commands {

	static void Main ()
	{
		Scenes.Register ();
		Engine.Begin (1);
		Engine.Frame ();
		Console.Write (Report ());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null)
			Console.Write (Execute (line));
	}

	// Follows one command, then tells what was logged since the last one and what the last frame drew.
	public static string Execute (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return string.Empty;
		string refused = Follow (words);
		return refused != null ? refused + Environment.NewLine : Report ();
	}

	static string Follow (string[] words)
	{
		float seconds;
		KeyCode key;
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Engine.Run (seconds);
		} else if (words [0] == "click" && words.Length == 2) {
			Drawing button = Engine.Drawn.FirstOrDefault (d => d.kind == "button" && d.name == words [1]);
			if (button == null)
				return "No button " + words [1] + " on the screen";
			Engine.Frame (KeyCode.None, button.rect.center.x, button.rect.center.y);
			// The frame that takes a click or key may draw the screen as it was; the next one shows the result.
			Engine.Frame ();
		} else if (words [0] == "key" && words.Length == 2 && Enum.TryParse (words [1], out key)) {
			Engine.Frame (key);
			Engine.Frame ();
		} else if (words [0] == "hit" && words.Length == 3) {
			GameObject a = GameObject.Find (words [1]);
			GameObject b = GameObject.Find (words [2]);
			if (a == null || b == null)
				return "No object named " + (a == null ? words [1] : words [2]);
			Engine.Collide (a, b);
			Engine.Frame ();
		} else {
			return "Cannot follow: " + string.Join (" ", words);
		}
		return null;
	}

	public static string Report ()
	{
		StringBuilder report = new StringBuilder ();
		foreach (string logged in Engine.Log)
			report.AppendLine (logged);
		Engine.Log.Clear ();
		report.Append ("screen:");
		foreach (Drawing drawn in Engine.Drawn)
			report.Append (drawn.kind == "button" ? " [" + drawn.name + "]" : drawn.kind == "label" ? " \"" + drawn.name + "\"" : " " + drawn.name);
		return report.AppendLine ().ToString ();
	}
}
