// The start's stand-in for the player's finger and eyes: typed lines, read between frames, touch the
// screen as NGUI's camera delivers a touch, type into inputs and print what the screen shows.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static partial class GameStart
{
	/// <summary>
	/// Runs the player loop, taking one typed line after another between frames, until `quit`
	/// or the end of the input. tap PATH, hold PATH FRAMES, drag PATH X Y FRAMES, type PATH TEXT,
	/// show, wait FRAMES, cut game|battle, quit; a path with spaces is written in double quotes.
	/// </summary>
	public static void Play(TextReader commands, TextWriter screen)
	{
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			for (string line; (line = commands.ReadLine()) != null;)
				lines.Add(line);
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		IEnumerator<bool> command = null;
		while (!UnityPlayer.QuitRequested)
		{
			// a command takes the frames it needs; the next one starts in the frame the last one ends
			while (command == null || !command.MoveNext())
			{
				string line;
				if (!lines.TryTake(out line))
				{
					if (lines.IsCompleted)
						return;
					command = null;
					break;
				}
				List<string> words = Words(line);
				if (words.Count == 0)
					continue;
				if (words[0] == "quit")
					return;
				command = Command(words, screen).GetEnumerator();
			}
			UnityPlayer.Frame();
			Input.mouseButtonDown = Input.mouseButtonUp = false;
			Input.touches = new Touch[0];
			Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
		}
	}

	// Each yield lets one frame run.
	static IEnumerable<bool> Command(List<string> words, TextWriter screen)
	{
		int frames;
		switch (words[0])
		{
			case "show":
				Show(screen);
				yield break;
			case "wait":
				frames = words.Count > 1 ? int.Parse(words[1]) : 1;
				for (int i = 0; i < frames; i++)
					yield return true;
				yield break;
			case "cut":
				// the game or battle link lost as a lost network loses it, so the client's reconnect runs
				Net.ServerSession session = words.Count < 2 ? null : words[1] == "game" ? Net.ServerSessionTemplate<Net.GameServerSession>.Ins
					: words[1] == "battle" ? Net.ServerSessionTemplate<Net.BattleServerSession>.Ins : null;
				if (session == null || !session.IsConnection)
					screen.WriteLine("no link to cut at " + (words.Count > 1 ? words[1] : "(no link)"));
				else
					session.NetClient.BreakLink();
				yield break;
			case "tap":
			case "hold":
			case "drag":
			case "type":
				break;
			default:
				screen.WriteLine("unknown command: " + string.Join(" ", words));
				yield break;
		}

		GameObject target = words.Count > 1 ? Find(words[1]) : null;
		if (target == null)
		{
			screen.WriteLine("no active object at " + (words.Count > 1 ? words[1] : "(no path)"));
			yield break;
		}
		if (words[0] == "type")
		{
			UIInput input = target.GetComponent<UIInput>();
			if (input == null)
				screen.WriteLine("no input at " + words[1]);
			else
				input.value = string.Join(" ", words.GetRange(2, words.Count - 2));
			yield break;
		}

		bool world = !OnScreen(target.transform);
		if (!world && words[0] != "drag" && !TakesTouches(target))
		{
			screen.WriteLine("no touch taken at " + words[1]);
			yield break;
		}

		// a tap is a press let go in the next frame; a drag moves the press by X, Y pixels
		frames = words[0] == "hold" ? int.Parse(words[2]) : words[0] == "drag" ? int.Parse(words[4]) : 1;
		Vector2 move = words[0] == "drag" ? new Vector2(float.Parse(words[2]), float.Parse(words[3])) : Vector2.zero;
		Vector2 start = ScreenPoint(target, world);
		Vector2 at = start;

		Touch(target, world, at, TouchPhase.Began);
		for (int i = 1; i <= frames; i++)
		{
			yield return true;
			Vector2 next = start + move * ((float)i / frames);
			if (next != at)
			{
				Vector2 delta = next - at;
				at = next;
				Touch(target, world, at, TouchPhase.Moved);
				if (!world)
					target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
			}
		}
		Touch(target, world, at, TouchPhase.Ended);
		if (!world && move == Vector2.zero)
			target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		yield return true;
	}

	// On an NGUI widget the camera sends OnPress; in the world the engine's mouse and touch hold it.
	static void Touch(GameObject target, bool world, Vector2 at, TouchPhase phase)
	{
		UICamera.lastTouchPosition = at;
		Input.mousePosition = new Vector3(at.x, at.y, 0f);
		if (!world)
		{
			if (phase != TouchPhase.Moved)
				target.SendMessage("OnPress", phase == TouchPhase.Began, SendMessageOptions.DontRequireReceiver);
			return;
		}
		Input.mouseButtonDown = phase == TouchPhase.Began;
		Input.mouseButtonUp = phase == TouchPhase.Ended;
		Touch touch = new Touch();
		touch.position = at;
		touch.phase = phase;
		Input.touches = new[] { touch };
	}

	// An NGUI widget, or an object under one, is on the screen; others are in the world.
	static bool OnScreen(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			foreach (Component c in t.GetComponents<Component>())
			{
				if (c.GetType().Assembly == typeof(UIWidget).Assembly)
					return true;
			}
		}
		return false;
	}

	// The point on the screen where the object shows: through the camera above it, or the world's camera.
	static Vector2 ScreenPoint(GameObject target, bool world)
	{
		Camera camera = target.GetComponentInParent<Camera>();
		if (camera == null && world)
			camera = Camera.main;
		if (camera == null)
			return new Vector2(Screen.width / 2, Screen.height / 2);
		Vector3 point = camera.WorldToScreenPoint(target.transform.position);
		return new Vector2(point.x, point.y);
	}

	// The active objects in the order the screen holds them, each root, then its children, by path;
	// a second active object of one path is named apart by a number after its name (Row#2).
	static List<KeyValuePair<string, GameObject>> Objects()
	{
		List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
		Dictionary<string, int> seen = new Dictionary<string, int>();
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			if (go.transform.parent == null)
				Collect(go.transform, "", list, seen);
		}
		return list;
	}

	static void Collect(Transform t, string parent, List<KeyValuePair<string, GameObject>> list, Dictionary<string, int> seen)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		string path = parent + t.name;
		int count;
		seen[path] = count = seen.TryGetValue(path, out count) ? count + 1 : 1;
		if (count > 1)
			path += "#" + count;
		list.Add(new KeyValuePair<string, GameObject>(path, t.gameObject));
		foreach (Transform child in t)
			Collect(child, path + "/", list, seen);
	}

	// The active object at a full path, or at its last parts; of several, the newest that takes touches.
	static GameObject Find(string path)
	{
		GameObject found = null;
		foreach (KeyValuePair<string, GameObject> pair in Objects())
		{
			if (pair.Key != path && !pair.Key.EndsWith("/" + path))
				continue;
			if (found == null || TakesTouches(pair.Value) || !TakesTouches(found))
				found = pair.Value;
		}
		return found;
	}

	static readonly Dictionary<Type, bool> s_Touchable = new Dictionary<Type, bool>();

	// NGUI's camera touches what has a collider, or a script that answers a press or click; not a
	// disabled collider, nor a disabled image button, whose collider follows it.
	static bool TakesTouches(GameObject go)
	{
		UIImageButton button = go.GetComponent<UIImageButton>();
		if (button != null && !button.isEnabled)
			return false;
		Collider collider = go.GetComponent<Collider>();
		if (collider != null)
			return collider.enabled;
		foreach (Component c in go.GetComponents<Component>())
		{
			bool answers;
			if (!s_Touchable.TryGetValue(c.GetType(), out answers))
			{
				answers = false;
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && !answers; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						answers |= m.Name == "OnClick" || m.Name == "OnPress";
				}
				s_Touchable[c.GetType()] = answers;
			}
			if (answers && (!(c is Behaviour) || ((Behaviour)c).enabled))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Prints each active object that shows a label, a sprite or a texture, a slider or a toggle, or
	/// takes touches: its path, the label's text in quotes, the sprite or texture in brackets, the
	/// slider's value or the toggle's state in angle brackets, "(tap)".
	/// </summary>
	public static void Show(TextWriter screen)
	{
		foreach (KeyValuePair<string, GameObject> pair in Objects())
		{
			GameObject go = pair.Value;
			StringBuilder line = new StringBuilder();
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && label.text.Length > 0)
				line.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
				line.Append(" [").Append(sprite.spriteName).Append(']');
			UITexture texture = go.GetComponent<UITexture>();
			if (texture != null && texture.enabled && texture.mainTexture != null)
				line.Append(" [").Append(texture.mainTexture.name).Append(']');
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null)
				line.Append(" <").Append(slider.value.ToString("0.##", CultureInfo.InvariantCulture)).Append('>');
			UIToggle toggle = go.GetComponent<UIToggle>();
			if (toggle != null)
				line.Append(toggle.value ? " <on>" : " <off>");
			if (TakesTouches(go))
				line.Append(" (tap)");
			if (line.Length > 0)
				screen.WriteLine(pair.Key + line);
		}
		screen.WriteLine("--");
	}

	// A line's words; a word in double quotes may hold spaces.
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		for (int i = 0; i < line.Length;)
		{
			if (char.IsWhiteSpace(line[i]))
			{
				i++;
				continue;
			}
			int end;
			if (line[i] == '"' && (end = line.IndexOf('"', i + 1)) > 0)
			{
				words.Add(line.Substring(i + 1, end - i - 1));
				i = end + 1;
				continue;
			}
			for (end = i; end < line.Length && !char.IsWhiteSpace(line[end]); end++) { }
			words.Add(line.Substring(i, end - i));
			i = end;
		}
		return words;
	}
}
