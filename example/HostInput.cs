using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The player's side of the host: button presses, the back key, time passing and a look at the
/// screen, one input line each.
/// </summary>
public static class HostInput
{
	public const float FrameTime = 1f / 30f;

	public static TextWriter Out = Console.Out;

	/// <summary>Runs input lines until the end, "quit", or the game quitting.</summary>
	public static void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (!Exec(line))
				break;
		}
	}

	/// <summary>
	/// press &lt;object&gt; &lt;method&gt; [int|string], back, wait &lt;seconds&gt;, screen, quit; also
	/// touch [x y] (a finger down at x,y, or lifted), slide &lt;object&gt; &lt;value&gt; (a slider moved to
	/// value) and pause/resume (the app leaving or coming back).
	/// Returns false once the input or the game has ended.
	/// </summary>
	public static bool Exec(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		switch (w[0])
		{
		case "quit":
			return false;
		case "press":
			if (w.Length < 3)
				break;
			Press(w[1], w[2], w.Length > 3 ? w[3] : null);
			return Host.Frame(FrameTime);
		case "back":
			Host.PressKey(KeyCode.Escape);
			return Host.Frame(FrameTime);
		case "wait":
			float s;
			if (w.Length < 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s))
				break;
			Host.Run(s);
			return Host.Frame(0f);
		case "touch":
			float x = 0f, y = 0f;
			bool down = w.Length > 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
			Host.SetTouch(down ? 1 : 0, down ? new Vector2(x, y) : Vector2.zero);
			return Host.Frame(FrameTime);
		case "slide":
			float v;
			GameObject slider = w.Length > 2 ? Find(w[1]) : null;
			if (slider == null || slider.GetComponent<UnityEngine.UI.Slider>() == null || !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
				break;
			slider.GetComponent<UnityEngine.UI.Slider>().value = v;
			return Host.Frame(FrameTime);
		case "pause":
		case "resume":
			AppPause(w[0] == "pause");
			return Host.Frame(FrameTime);
		case "screen":
			foreach (string t in ScreenTexts())
				Out.WriteLine(t);
			return true;
		}
		Out.WriteLine("unknown input: " + line);
		return true;
	}

	/// <summary>What Unity does when the app goes to the background or returns: OnApplicationPause to every active behaviour.</summary>
	public static void AppPause(bool paused)
	{
		foreach (GameObject go in Object.FindObjectsOfType<MonoBehaviour>().Select(m => m.gameObject).Distinct().ToList())
			go.SendMessage("OnApplicationPause", paused, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A button press: SendMessage to the named active object, with an int or string argument.</summary>
	public static bool Press(string objectName, string method, string arg = null)
	{
		GameObject go = Find(objectName);
		if (go == null)
		{
			Out.WriteLine("no active object: " + objectName);
			return false;
		}
		int n;
		if (arg == null)
			go.SendMessage(method);
		else if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
			go.SendMessage(method, n);
		else
			go.SendMessage(method, arg);
		return true;
	}

	/// <summary>
	/// The active object with this name, or whose path ends with it ("MenuShop/btnTab"); the one
	/// made last wins, as the top menu would catch the touch.
	/// </summary>
	public static GameObject Find(string name)
	{
		GameObject found = null;
		foreach (Transform t in AllActive())
		{
			if (t.name == name || t.name == name + "(Clone)" || Path(t).EndsWith("/" + name))
				found = t.gameObject;
		}
		return found;
	}

	/// <summary>"object: text" for every active TextMesh and Text, the stand-in for a look at the screen.</summary>
	public static List<string> ScreenTexts()
	{
		List<string> list = new List<string>();
		foreach (Transform t in AllActive())
		{
			TextMesh tm = t.GetComponent<TextMesh>();
			UnityEngine.UI.Text tx = t.GetComponent<UnityEngine.UI.Text>();
			string s = tm != null ? tm.text : (tx != null && tx.enabled ? tx.text : null);
			if (!string.IsNullOrEmpty(s))
				list.Add(Path(t).Replace("/UIAnchor/", "") + ": " + s.Replace("\n", " / "));
		}
		return list;
	}

	static IEnumerable<Transform> AllActive()
	{
		return Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).SelectMany(Maker.Walk);
	}

	static string Path(Transform t)
	{
		return t.parent == null ? "/" + t.name : Path(t.parent) + "/" + t.name;
	}
}
