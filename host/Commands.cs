// The host's command layer: what a player does on the screen, one command a line, each followed
// by frames until the game is idle. Program reads the commands from standard input; tests call
// Run directly and read what it returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Headless;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>Game time after which a command stops waiting for the game to become idle.</summary>
	public const float IdleTimeout = 30f;

	const string Help = "commands: screen | click NAME | tap NAME | swipe NAME left|right | toggle NAME on|off | select NAME INDEX | type NAME TEXT | key KEYCODE | wait SECONDS | hold NAME SECONDS | quit";

	/// <summary>Set by `quit`.</summary>
	public static bool QuitRequested { get; private set; }

	/// <summary>Runs one command line, then (for commands that act) frames until idle; returns
	/// the text it printed, each line ending in a newline.</summary>
	public static string Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0)
			return "";
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string name = rest, arg = "";
		int last = rest.LastIndexOf(' ');
		if (last > 0 && (verb == "swipe" || verb == "toggle" || verb == "select" || verb == "hold"))
		{
			name = rest.Substring(0, last).Trim();
			arg = rest.Substring(last + 1);
		}
		else if (last > 0 && verb == "type")
		{
			int first = rest.IndexOf(' ');
			name = rest.Substring(0, first);
			arg = rest.Substring(first + 1);
		}
		if (verb == "screen")
			return ScreenTree();
		if (verb == "quit")
		{
			QuitRequested = true;
			return "";
		}
		var before = ShownTexts();
		_shown = new Dictionary<Text, string>();
		string output;
		switch (verb)
		{
			case "click" when rest != "": output = Click(name); break;
			case "tap" when rest != "": output = Tap(name, 0); break;
			case "hold" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float held): output = Tap(name, held); break;
			case "swipe" when arg == "left" || arg == "right": output = Swipe(name, arg == "left" ? -1 : 1); break;
			case "toggle" when arg == "on" || arg == "off": output = SetToggle(name, arg == "on"); break;
			case "select" when int.TryParse(arg, out int index): output = SelectOption(name, index); break;
			case "type" when name != "": output = TypeText(name, arg); break;
			case "key": output = Key(rest); break;
			case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (double end = Time.time + seconds; Time.time < end - 1e-4;)
					Step();
				output = "waited " + rest + " s";
				break;
			default: _shown = null; return Help + "\n";
		}
		RunUntilIdle();
		var now = ShownTexts();
		foreach (var shown in _shown.Where(s => !before.Contains(s.Key) && !now.Contains(s.Key)))
			output += "\nshown meanwhile: " + shown.Value;
		_shown = null;
		return output + "\n";
	}

	// Texts shown while a command runs, by component, as last seen: those gone again by its end
	// (a timed tooltip, a toast, a damage number, a held stone's tooltip) are reported with the
	// command, as `screen` can no longer show them. Null between commands.
	static Dictionary<Text, string> _shown;

	static void Step()
	{
		Engine.Step();
		if (_shown != null)
			foreach (var text in ShownTexts())
				_shown[text] = text.gameObject.name + " \"" + text.text.Replace("\r", "").Replace("\n", " / ") + "\"";
	}

	static List<Text> ShownTexts()
	{
		return Active().SelectMany(a => a.go.GetComponents<Text>()).Where(t => t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text)).ToList();
	}

	/// <summary>Runs at least one frame, then frames until the engine is idle and the game's
	/// Timeline has no queued task, or IdleTimeout seconds of game time have passed.</summary>
	public static void RunUntilIdle()
	{
		float start = Time.time;
		do
			Step();
		while (!(Engine.IsIdle && TimelineIdle()) && Time.time - start < IdleTimeout);
	}

	// Timeline is game code: idle when every channel's queue is empty (or when there is no Timeline).
	static bool TimelineIdle()
	{
		var type = Type.GetType("Timeline, Game");
		var instance = type?.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
		var map = type?.GetField("_channelToActionMap", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(instance) as IDictionary;
		return map == null || map.Values.Cast<ICollection>().All(queue => queue.Count == 0);
	}

	// ---- what is on the screen ----

	// Active objects with their paths ("Root/Child/Name"), depth first in sibling order.
	static IEnumerable<(GameObject go, string path)> Active()
	{
		foreach (var root in Engine.Roots)
			if (root.activeSelf)
				foreach (var found in Walk(root.transform, root.name))
					yield return found;
	}

	static IEnumerable<(GameObject go, string path)> Walk(Transform t, string path)
	{
		yield return (t.gameObject, path);
		for (int i = 0; i < t.childCount; i++)
		{
			var child = t.GetChild(i);
			if (child.gameObject.activeSelf)
				foreach (var found in Walk(child, path + "/" + child.name))
					yield return found;
		}
	}

	// Enabled components of type T on active objects named NAME (or whose path ends in NAME);
	// NAME#N takes the N-th such object in screen order (1-based), for same-named siblings.
	static List<(T component, string path)> Find<T>(string name)
	{
		int hash = name.LastIndexOf('#');
		int n = hash > 0 && int.TryParse(name.Substring(hash + 1), out int index) ? index : 0;
		if (n > 0)
			name = name.Substring(0, hash);
		var found = Active().Where(a => a.path == name || a.path.EndsWith("/" + name))
			.Select(a => a.go.GetComponents<T>().Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).Select(c => (c, a.path)).ToList())
			.Where(components => components.Count > 0).ToList();
		return n == 0 ? found.SelectMany(components => components).ToList() : n <= found.Count ? found[n - 1] : new List<(T, string)>();
	}

	static string ScreenTree()
	{
		var sb = new StringBuilder();
		foreach (var root in Engine.Roots)
			if (root.activeSelf)
				Print(root.transform, 0, sb);
		return sb.Length == 0 ? "(nothing on screen)\n" : sb.ToString();
	}

	// Prints an object when it shows text or takes input, or when one of its children does.
	static void Print(Transform t, int depth, StringBuilder sb)
	{
		var go = t.gameObject;
		var line = new StringBuilder();
		foreach (var c in go.GetComponents<Behaviour>().Where(c => c.isActiveAndEnabled))
		{
			if (c is Button button)
				line.Append(button.interactable ? " [button]" : " [button, disabled]");
			else if (c is Toggle toggle)
				line.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
			else if (c is Dropdown dropdown)
				line.Append(" [dropdown: " + (dropdown.value < dropdown.options.Count ? dropdown.options[dropdown.value].text : "") + "]");
			else if (c is InputField input)
				line.Append(" [input: \"" + input.text + "\"]");
			else if (c is Text text && !string.IsNullOrEmpty(text.text))
				line.Append(" \"" + text.text.Replace("\r", "").Replace("\n", " / ") + "\"");
		}
		if (go.GetComponents<IPointerClickHandler>().Any() || go.GetComponents<IPointerDownHandler>().Any())
			line.Append(" [tap]");
		if (go.GetComponents<IDragHandler>().Any())
			line.Append(" [swipe]");
		var children = new StringBuilder();
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				Print(t.GetChild(i), depth + 1, children);
		if (line.Length > 0 || children.Length > 0)
			sb.Append(new string(' ', depth * 2)).Append(go.name).Append(line).Append('\n').Append(children);
	}

	// ---- input ----

	static string Click(string name)
	{
		var found = Find<Button>(name);
		if (found.Count == 0)
			return "no active button " + name;
		var (button, path) = found.Last();
		if (!button.interactable)
			return path + " is not interactable";
		if (Behind(button.gameObject, path) is string behind)
			return behind;
		Focus(button.gameObject);
		return "clicked " + path + Try(() => button.onClick.Invoke());
	}

	// A tap holds the pointer down for one frame, a hold for the seconds given.
	static string Tap(string name, float hold)
	{
		var found = Find<MonoBehaviour>(name).Where(f => f.component is IPointerDownHandler || f.component is IPointerUpHandler || f.component is IPointerClickHandler).ToList();
		if (found.Count == 0)
			return "no active object " + name + " that takes taps";
		string path = found.Last().path;
		// One object only: siblings of the same name share its path.
		var target = found.Last().component.gameObject;
		if (Behind(target, path) is string behind)
			return behind;
		var handlers = found.Where(f => f.component.gameObject == target).Select(f => f.component).ToList();
		var data = new PointerEventData();
		Engine.SetMouse(handlers[0].transform.position);
		Engine.MouseDown();
		string errors = Try(() => handlers.OfType<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(data)));
		double end = Time.time + hold;
		do
			Step();
		while (Time.time < end - 1e-4);
		Engine.MouseUp();
		errors += Try(() => handlers.OfType<IPointerUpHandler>().ToList().ForEach(h => h.OnPointerUp(data)));
		errors += Try(() => handlers.OfType<IPointerClickHandler>().ToList().ForEach(h => h.OnPointerClick(data)));
		return (hold > 0 ? "held " : "tapped ") + path + errors;
	}

	// Drags far enough for every dragger in the game: ChoiceView follows the pointer up to 100
	// from its start and counts past 80; Compass follows it within ±300 of world zero and counts
	// from 240. So the pointer ends at least 400 from where it started and beyond ±400.
	static string Swipe(string name, int direction)
	{
		var found = Find<IDragHandler>(name);
		if (found.Count == 0)
			return "no active object " + name + " that can be swiped";
		string path = found.Last().path;
		var target = ((Component)found.Last().component).gameObject;
		if (Behind(target, path) is string behind)
			return behind;
		var handlers = found.Where(f => ((Component)f.component).gameObject == target).Select(f => f.component).ToList();
		var data = new PointerEventData();
		var start = ((Component)handlers[0]).transform.position;
		float end = direction > 0 ? Math.Max(start.x + 400, 400) : Math.Min(start.x - 400, -400);
		Engine.SetMouse(start);
		Engine.MouseDown();
		string errors = Try(() => handlers.ForEach(h => h.OnDrag(data)));
		const int steps = 5;
		for (int i = 1; i <= steps; i++)
		{
			Engine.SetMouse(new Vector3(start.x + (end - start.x) * i / steps, start.y, start.z));
			Step();
			errors += Try(() => handlers.ForEach(h => h.OnDrag(data)));
		}
		Engine.MouseUp();
		errors += Try(() => handlers.OfType<IEndDragHandler>().ToList().ForEach(h => h.OnEndDrag(data)));
		return "swiped " + path + (direction > 0 ? " right" : " left") + errors;
	}

	// An active Shade's full-screen image takes the pointer, as in Unity: an object drawn before
	// it (earlier in screen order) and outside its dialog (the shade's parent) is behind it.
	static string Behind(GameObject target, string path)
	{
		var active = Active().ToList();
		var shade = active.Skip(active.FindIndex(a => a.go == target) + 1)
			.FirstOrDefault(a => a.go.GetComponents<Shade>().Any(s => s.isActiveAndEnabled) && !Under(target.transform, a.go.transform.parent));
		return shade.go == null ? null : path + " is behind " + shade.path;
	}

	static bool Under(Transform t, Transform parent)
	{
		for (; t != null; t = t.parent)
			if (t == parent)
				return true;
		return false;
	}

	static string SetToggle(string name, bool on)
	{
		var found = Find<Toggle>(name);
		if (found.Count == 0)
			return "no active toggle " + name;
		var (toggle, path) = found.Last();
		if (!toggle.interactable)
			return path + " is not interactable";
		Focus(toggle.gameObject);
		return path + " is " + (on ? "on" : "off") + Try(() => toggle.isOn = on);
	}

	static string SelectOption(string name, int index)
	{
		var found = Find<Dropdown>(name);
		if (found.Count == 0)
			return "no active dropdown " + name;
		var (dropdown, path) = found.Last();
		if (index < 0 || index >= dropdown.options.Count)
			return path + " has " + dropdown.options.Count + " options (0 to " + (dropdown.options.Count - 1) + ")";
		Focus(dropdown.gameObject);
		return path + ": selected " + index + " \"" + dropdown.options[index].text + "\"" + Try(() => dropdown.value = index);
	}

	static string TypeText(string name, string text)
	{
		var found = Find<InputField>(name);
		if (found.Count == 0)
			return "no active input field " + name;
		var (input, path) = found.Last();
		Focus(input.gameObject);
		return path + ": typed \"" + text + "\"" + Try(() => input.text = text);
	}

	static string Key(string key)
	{
		if (!Enum.TryParse(key, true, out KeyCode code) || !Enum.IsDefined(code))
			return "unknown key " + key;
		Engine.PressKey(code);
		return "pressed " + code;
	}

	// As Unity's event system does, a pressed selectable becomes the selected object.
	static void Focus(GameObject go)
	{
		if (EventSystem.current == null)
			new GameObject("EventSystem").AddComponent<EventSystem>();
		EventSystem.current.SetSelectedGameObject(go);
	}

	// Like Unity's event system, a handler's exception is logged and input goes on.
	static string Try(Action handler)
	{
		try
		{
			handler();
			return "";
		}
		catch (Exception e)
		{
			Debug.LogException(e);
			return " (it threw " + e.GetType().Name + ": " + e.Message + ")";
		}
	}
}
