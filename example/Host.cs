// The host: plays Unity's part for the game's scripts. Loads scene 0, then reads a player's typed
// commands, one a line, until Application.Quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	static void Main ()
	{
		Scenes.Register ();
		Engine.Load (0);
		string line;
		// The quit flag is tested before each read, so once a command leads to Application.Quit no
		// further line is consumed.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Do (line);
		}
	}

	/// <summary>Carries out one typed command.</summary>
	public static void Do (string line)
	{
		// Runs of spaces collapse, so a blank line gives an empty command and falls through to the
		// unknown-command report.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault () ?? "";
		if (command == "look") {
			Look ();
		} else if (command == "wait" && words.Length == 2) {
			// Seconds become whole frames of Engine.step, so "wait 1" runs 1 / 0.02 = 50 frames
			// and "wait 0.5" runs 25.
			int frames = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / Engine.step);
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Step ();
		} else if (command == "tilt" && words.Length == 3) {
			Input.acceleration = new Vector3 (float.Parse (words[1], CultureInfo.InvariantCulture), float.Parse (words[2], CultureInfo.InvariantCulture), 0);
		} else if (command == "key" && words.Length == 2 && Enum.TryParse (words[1], out KeyCode key)) {
			// The release lasts one frame: Step clears it at its end, so GetKeyUp sees the key
			// only during this single step.
			Engine.Release (key);
			Engine.Step ();
		} else if (command == "click" && words.Length == 3) {
			// A button can be pressed only while it shows.
			var target = GameObject.Find (words[1]);
			// GameObject.Find skips inactive objects, so a hidden button reports as missing; the
			// message runs at once, with no frame stepped.
			if (target == null)
				Console.WriteLine ("no active object " + words[1]);
			else
				target.SendMessage (words[2]);
		} else if ((command == "open" || command == "close") && words.Length == 2) {
			// Unlike click, this searches inactive objects too; an opened object's scripts get
			// OnEnable and Start only on the next step.
			var target = Engine.sceneObjects.FirstOrDefault (o => o.name == words[1]);
			if (target == null)
				Console.WriteLine ("no object " + words[1]);
			else
				target.SetActive (command == "open");
		} else if ((command == "hit" || command == "pass") && words.Length == 3) {
			// Both lookups run before the check, so each missing name is reported; "pass" delivers
			// OnTriggerEnter, "hit" OnCollisionEnter.
			var a = Touchable (words[1]);
			var b = Touchable (words[2]);
			if (a != null && b != null)
				Engine.Collide (a, b, command == "pass");
		} else {
			Console.WriteLine ("unknown command: " + line);
		}
	}

	/// <summary>An active object of that name or tag whose collider is on.</summary>
	static GameObject Touchable (string nameOrTag)
	{
		// The first match in scene order wins, so a tag shared by several objects picks just one
		// of them.
		var found = Engine.sceneObjects.FirstOrDefault (o => (o.name == nameOrTag || o.tag == nameOrTag) && o.activeInHierarchy && Engine.Solid (o));
		if (found == null)
			Console.WriteLine ("no active object to touch: " + nameOrTag);
		return found;
	}

	static void Look ()
	{
		var shown = Engine.sceneObjects.Where (o => o.activeInHierarchy).ToList ();
		Console.WriteLine ("scene " + Engine.sceneName + " at " + Time.time.ToString ("F2", CultureInfo.InvariantCulture) + " s");
		// Same-named objects are folded, e.g. three active star(Clone) copies print as
		// "star(Clone) x3".
		Console.WriteLine ("active: " + string.Join (", ", shown.GroupBy (o => o.name).Select (g => g.Count () > 1 ? g.Key + " x" + g.Count () : g.Key)));
		foreach (var text in shown.Select (o => o.GetComponent<Text> ()).Where (t => t != null && t.enabled))
			Console.WriteLine ("text " + text.gameObject.name + ": " + text.text);
		Console.WriteLine ("saved: " + string.Join (", ", Engine.saved.OrderBy (p => p.Key).Select (p => p.Key + "=" + p.Value)));
	}
}
