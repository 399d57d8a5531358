// The start: plays the engine's part. It loads scene 0, runs until the menu is up, then takes
// commands, one a line, from standard input: show [OBJECT], click OBJECT METHOD [ARG],
// type OBJECT TEXT, wait SECONDS, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.StartGame();
		string line;
		// Input ends at end of stream or at a line that trims to quit; blank lines are skipped,
		// and each other line is echoed after "> " so the output reads as a transcript.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) { continue; }
			Console.WriteLine("> " + line.Trim());
			// At most four words: the fourth keeps the rest of the line, so type Name big red dog
			// sets the text big red dog, and click passes its whole tail as one argument.
			Command(line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries));
		}
		PlayerPrefs.Save();
	}

	static void Command(string[] words)
	{
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// The second word of wait is a number, so only wait escapes the object check; a one-word
		// show lists every root, and anything missing words, or type on an object without Text,
		// falls to Unknown command.
		if (words.Length > 1 && target == null && words[0] != "wait") { Console.WriteLine("No active object named " + words[1]); }
		else if (words[0] == "show") { Show(target); }
		else if (words[0] == "click" && words.Length > 2) { Click(target, words[2], words.Length > 3 ? words[3] : null); }
		else if (words[0] == "type" && words.Length > 2 && target.GetComponent<Text>() != null) { target.GetComponent<Text>().text = string.Join(" ", words.Skip(2)); }
		else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) { Engine.Run(seconds); }
		else { Console.WriteLine("Unknown command: " + string.Join(" ", words)); }
	}

	// Calls the public method of a script on the object, as a button's On Click would.
	static void Click(GameObject target, string methodName, string arg)
	{
		// Scripts are tried in component order; the first with a public instance method of that
		// name takes the call, and the return below stops there even when the call fails.
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
			if (method == null) { continue; }
			// A method with parameters gets one argument: an int when the word parses, else the
			// word itself, null when none was given; a count or type mismatch makes Invoke throw,
			// and the second catch prints the parameter types.
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { int.TryParse(arg, out int number) ? number : arg };
			try { method.Invoke(script, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
			catch (Exception) { Console.WriteLine(methodName + " takes (" + string.Join(", ", method.GetParameters().Select(p => p.ParameterType.Name)) + ")"); }
			return;
		}
		Console.WriteLine("No public method " + methodName + " on " + target.name);
	}

	static void Show(GameObject target)
	{
		// Naming an object prints only its subtree, with that object's own position and rotation;
		// otherwise every root is listed, kept ones included.
		foreach (GameObject root in target != null ? new[] { target } : Engine.RootObjects.ToArray())
		{
			if (root.activeInHierarchy) { Print(root, 0, target != null); }
		}
		foreach (string label in Engine.Labels) { Console.WriteLine("GUI: " + label); }
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}

	static void Print(GameObject go, int depth, bool named = false)
	{
		string line = new string(' ', depth * 2) + go.name;
		string scripts = string.Join(", ", go.GetComponents<MonoBehaviour>().Select(m => m.GetType().Name));
		if (scripts.Length > 0) { line += " [" + scripts + "]"; }
		if (go.GetComponent<Text>() is Text text) { line += " \"" + text.text + "\""; }
		if (go.GetComponent<TextMesh>() is TextMesh mesh) { line += " \"" + mesh.text + "\""; }
		if (go.GetComponent<Image>() is Image image)
		{
			line += " image" + (image.sprite ? " " + image.sprite.name : "");
			// Fill, colour and alpha appear only below 1, so an untouched image prints just its
			// sprite.
			if (image.fillAmount < 1f) { line += string.Format(CultureInfo.InvariantCulture, " fill {0:0.00}", image.fillAmount); }
			if (image.color.r < 1f || image.color.g < 1f || image.color.b < 1f) { line += string.Format(CultureInfo.InvariantCulture, " colour ({0:0.0}, {1:0.0}, {2:0.0})", image.color.r, image.color.g, image.color.b); }
			if (image.color.a < 1f) { line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.00}", image.color.a); }
		}
		if (go.GetComponent<Button>() is Button button) { line += button.interactable ? " button on" : " button off"; }
		if (go.GetComponent<AudioSource>() is AudioSource audio) { line += (audio.isPlaying ? " playing" : " stopped") + (audio.mute ? " muted" : ""); }
		Vector3 scale = go.transform.localScale;
		if (scale.x != 1f || scale.y != 1f || scale.z != 1f) { line += " scale " + scale; }
		// Horses and the named object print positions; children are never counted as named.
		if (go.GetComponent<HorseScripts>() != null || named) { line += " at " + go.transform.position; }
		if (named) { line += " rotation " + go.transform.eulerAngles; }
		Console.WriteLine(line);
		for (int i = 0; i < go.transform.childCount; i++)
		{
			// A child inactive by its own flag is skipped along with its whole subtree.
			if (go.transform.GetChild(i).gameObject.activeSelf) { Print(go.transform.GetChild(i).gameObject, depth + 1); }
		}
	}
}
