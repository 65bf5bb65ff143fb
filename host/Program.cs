// The start: registers both scenes with the engine stand-in, loads scene 0, runs frames and takes typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Printed once at start and again for any empty or unknown command.
	/// </summary>
	const string usage = "Commands: click BUTTON, key KEY, shoot OBJECT DAMAGE, touch OBJECT OBJECT, wait SECONDS, show, prefs, quit";
	/// <summary>
	/// Set by the quit command or by the Application.quitting handler; either ends the read loop in
	/// Main at the next check.
	/// </summary>
	static bool quit;

	public static void Main()
	{
		// Subscribed before Start, so a game script that calls Application.Quit during the first
		// frame also stops the loop.
		Application.quitting += () => quit = true;
		Start();
		Console.WriteLine(usage);
		string line;
		// The loop also ends when input runs out, because ReadLine then gives null.
		while (!quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		// Each builder is stored under the build index that the comments in Scenes give it: 0 for
		// the menu and 1 for the hunt.
		Engine.scenes[0] = Scenes.Menu;
		Engine.scenes[1] = Scenes.Hunt;
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	// Runs one command, then one frame, except for wait, show, prefs and quit.
	public static void Run(string line)
	{
		// RemoveEmptyEntries makes repeated spaces harmless; a blank line gives no words, so
		// FirstOrDefault is null and the default branch prints the usage.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A missing word (IndexOutOfRangeException), an unknown object (ArgumentException from
		// Find) or a bad number is logged as an error instead of ending the program; for click,
		// key, shoot and touch the frame below still runs.
		try
		{
			switch (words.FirstOrDefault())
			{
				case "click":
					Button button = Find(words[1]).GetComponent<Button>();
					// An object with no Button, a non-interactable one, or one under an inactive
					// parent is reported and not clicked; a Button whose onClick is null does
					// nothing.
					if (button && button.interactable && button.gameObject.activeInHierarchy)
						button.onClick?.Invoke();
					else
						Console.WriteLine(words[1] + " can't be clicked now");
					break;
				case "key":
					// Parsing ignores case, so "escape" gives KeyCode.Escape; a name outside the
					// enum throws and is logged.
					Engine.Press(Enum.Parse<KeyCode>(words[1], true));
					break;
				case "shoot":
					GameObject target = Find(words[1]);
					GameObject hole = new GameObject("BulletHole");
					hole.AddComponent<vp_HitscanBullet>();
					// The hole is parented under the target before Damage is sent, so it is
					// already in place while the target handles the message.
					hole.transform.SetParent(target.transform);
					target.SendMessage("Damage", new vp_DamageInfo(float.Parse(words[2], CultureInfo.InvariantCulture), null, vp_DamageInfo.DamageType.Unknown));
					break;
				case "touch":
					if (!Engine.Touch(Find(words[1]), Find(words[2])))
						Console.WriteLine(words[1] + " and " + words[2] + " ignore each other");
					break;
				case "wait":
					// The frame count is seconds divided by Engine.step and rounded to the nearest
					// integer, with halves going to the even one; a value under half a step, or a
					// negative one, runs no frame.
					for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step); i > 0; i--)
						Engine.Frame();
					// Returning here skips the shared frame at the end, since the loop has already
					// advanced time.
					return;
				case "show":
					Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume + (AudioListener.pause ? ", audio paused" : ""));
					foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
						Show(go.transform, "");
					Engine.DrawGizmos();
					return;
				case "prefs":
					// Prints the file that PlayerPrefs writes, or an empty line before anything
					// has been saved.
					Console.WriteLine(File.Exists(PlayerPrefs.file) ? File.ReadAllText(PlayerPrefs.file) : "");
					return;
				case "quit":
					quit = true;
					return;
				default:
					Console.WriteLine(usage);
					return;
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}
		// Exactly one frame follows each click, key, shoot or touch, even a failed one.
		Engine.Frame();
	}

	// Finds an object of the active scene by name or by the #id that show prints.
	public static GameObject Find(string name)
	{
		// Roots are searched in order and depth-first, and the first match wins, so with a
		// repeated name (each level button has a child "Lock") only the earliest is found; use the
		// #id from show to reach the others. Inactive objects are searched too.
		return SceneManager.GetActiveScene().GetRootGameObjects().Select(g => Find(g.transform, name)).FirstOrDefault(g => g != null)
			?? throw new ArgumentException("no object " + name);
	}

	static GameObject Find(Transform t, string name)
	{
		// The "#" + instance id form is the one that Show prints.
		if (t.gameObject.name == name || "#" + t.gameObject.GetInstanceID() == name)
			return t.gameObject;
		return Enumerable.Range(0, t.childCount).Select(i => Find(t.GetChild(i), name)).FirstOrDefault(g => g != null);
	}

	static void Show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		// An inactive object and its whole subtree are left out, so hidden panels do not appear
		// even though Find can still reach them.
		if (!go.activeSelf)
			return;
		Text text = go.GetComponent<Text>();
		RawImage image = go.GetComponent<RawImage>();
		Animation anim = go.GetComponent<Animation>();
		// One line per object: its id, name and world position, then its tag, text, texture name
		// and current clip with that clip's speed, each only when present.
		Console.WriteLine(indent + "#" + go.GetInstanceID() + " " + go.name + " " + t.position
			+ (go.tag != "Untagged" ? " tag " + go.tag : "")
			+ (text ? " text \"" + text.text + "\"" : "")
			+ (image && image.texture ? " texture " + image.texture.name : "")
			+ (anim && anim.playing != null ? " clip " + anim.playing + " speed " + anim[anim.playing].speed : ""));
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i), indent + "  ");
	}
}
