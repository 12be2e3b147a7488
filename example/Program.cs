/*
 * Runs the game without an engine window: registers the scenes built in code, queues scene 0, then
 * turns each line of standard input into frames, input state, messages to named objects or field
 * changes, and prints a line for any command it cannot carry out.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part: plays the build list from scene 0 and feeds the commands read from standard input.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
// This only queues the load; scene 0 is built at the start of the first frame command.
SceneManager.LoadScene(0);
for (string line; (line = Console.ReadLine()) != null;)
{
	var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	try
	{
		switch (word[0])
		{
			// Each frame passes 0.02 seconds, so "frames 50" is one second of game time at a time
			// scale of 1.
			case "frames": for (int i = int.Parse(word[1]); i > 0; i--) PlayerLoop.Frame(0.02f); break;
			// Fewer than two coordinates clear the touches.
			case "touch": Input.touches = word.Length > 2 ? new[] { new Touch { position = new Vector2(float.Parse(word[1]), float.Parse(word[2])) } } : new Touch[0]; break;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0); Input.mouseHeld = word[3] == "down"; break;
			case "scroll": Input.scroll = float.Parse(word[1]); break;
			// An optional fourth word is passed as an int when it parses, else as a string; "press
			// menu musicBtnClick" sends no argument.
			case "press": Find(word[1]).SendMessage(word[2], word.Length < 4 ? null : int.TryParse(word[3], out var n) ? n : word[3]); break;
			case "hit": Find(word[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(word[2]) }); break;
			case "set": Set(Find(word[1]), word[2], word[3]); break;
			case "load": SceneManager.LoadScene(word[1]); break;
			// Takes everything after the word show, so names with spaces work: "show Main Camera"
			// finds "Main Camera".
			case "show": Show(Find(line.Trim().Substring(4).Trim())); break;
			default: Console.WriteLine("unknown command: " + word[0]); break;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine("cannot read: " + line + " (" + e.Message + ")");
	}
}

static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

// Sets the first public field of that name found on any of the object's components, converting the
// text to the field's type, so "3.5" becomes a float.
static void Set(GameObject o, string name, string value)
{
	foreach (var c in o.GetComponents<Component>())
	{
		var field = c.GetType().GetField(name);
		if (field == null) continue;
		field.SetValue(c, Convert.ChangeType(value, field.FieldType));
		return;
	}
	throw new ArgumentException("no field " + name + " on " + o.name);
}

static void Show(GameObject o)
{
	Console.WriteLine(o.name + (o.tag == "Untagged" ? "" : " [" + o.tag + "]") + " position " + o.transform.position + " rotation " + o.transform.rotation);
	foreach (var c in o.GetComponents<Component>().Where(c => c is not Transform))
		foreach (var m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			if (m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object)
				&& (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0))
				Console.WriteLine("  " + c.GetType().Name + "." + m.Name + " = " + (m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
}
