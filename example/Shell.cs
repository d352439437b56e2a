/*
 * Drives the game from typed lines: Start registers the scenes and loads the first, then each line
 * goes to Execute, which splits it into words and dispatches on the first. Input commands set
 * their input and run a single Engine.Step, so scripts see it in exactly one frame before
 * Input.Clear ends it, while wait runs whole frames. show finds objects even when inactive,
 * whereas call reaches only active ones before falling back to a class with a static Instance.
 * Describe turns an object's components into one printed line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Reads the typed commands: frames, taps, keys, button calls, triggers, scene loads, prefs, the
/// ad outcome, and show, which prints an object's state.
/// </summary>
public static class Shell
{
	public const string Help = "commands: wait SECONDS | tap | key NAME | call OBJECT.Method [ARG] | trigger OBJECT OTHER | exit OBJECT OTHER"
		+ " | invisible OBJECT | load SCENE | pref KEY VALUE | prefs | ads RewardPlayer|AdsSkipped|NoAdsFound | spectrum V... | show OBJECT...";

	/// <summary>Registers the scenes and loads scene 0, as the game starts.</summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadNow(0);
	}

	/// <summary>The object of that name, active or not; an active one first.</summary>
	public static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Engine.Objects().FirstOrDefault(g => g.name == name);
	}

	/// <summary>
	/// Numbers are read in the invariant culture, integers first: 3 gives an int, 2.5 a float, and
	/// 2,5 or abc stay strings.
	/// </summary>
	static object Parse(string text)
	{
		int i;
		float f;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return text;
	}

	public static void Execute(string line)
	{
		// Splits on whitespace while a double-quoted part stays one word without its quotes: call
		// X.M "a b" gives call, X.M and a b.
		string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		// Empty lines and lines starting with # do nothing.
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			// Runs whole frames of 1/60 s, rounded: wait 1 runs 60 frames, wait 0.01 runs one.
			case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			// Input is set and one frame runs, so Update sees the tap or key once before the frame
			// clears it.
			case "tap": Engine.Tap(); Engine.Step(); break;
			case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); Engine.Step(); break;
			// Every word after the target is joined and parsed once: call X.M 5 passes the int 5,
			// call X.M 5 6 the string 5 6.
			case "call": Call(arg, words.Length > 2 ? Parse(string.Join(" ", words.Skip(2))) : null); break;
			case "trigger":
			case "exit":
				var target = Find(arg);
				if (target == null) { Engine.Print("no object " + arg); break; }
				// Other is an active object of that name, or a new object named and tagged after
				// the word, so a handler checking the tag sees it.
				var other = GameObject.Find(words[2]) ?? new GameObject(words[2]) { tag = words[2] };
				Engine.Trigger(target, other, words[0] == "trigger");
				break;
			case "invisible": Find(arg)?.SendMessage("OnBecameInvisible"); break;
			case "load": Engine.Load(arg); break;
			case "pref": PlayerPrefs.SetInt(arg, int.Parse(words[2])); break;
			case "prefs":
				foreach (var p in PlayerPrefs.All()) Engine.Print("  " + p.Key + " = " + Format(p.Value));
				break;
			case "ads": Service.Outcome = arg; break;
			case "spectrum": Engine.spectrum = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray(); break;
			case "show":
				foreach (var name in words.Skip(1)) Engine.Print(Describe(name));
				break;
			default: Engine.Print(Help); break;
		}
	}

	/// <summary>
	/// Runs a method as a button would: the object becomes the selected one and gets the message.
	/// A name that is no object but a class of the game with a static Instance (the wallet, the
	/// milestone counters) has the method run on that instance; what it returns is printed.
	/// </summary>
	static void Call(string target, object value)
	{
		// Splits at the last dot, so A.B.Open names the object or class A.B and the method Open.
		int dot = target.LastIndexOf('.');
		string objectName = target.Substring(0, dot), method = target.Substring(dot + 1);
		var g = GameObject.Find(objectName);
		if (g != null)
		{
			var events = EventSystem.current;
			// Selecting the object first lets the called method read it from EventSystem.current,
			// as after a click.
			if (events != null) events.currentSelectedGameObject = g;
			g.SendMessage(method, value);
			return;
		}
		// With no active object of that name, the name is looked up as a type in the assembly
		// holding Main, and must be the type's full name.
		var type = typeof(Main).Assembly.GetType(objectName);
		var instance = type?.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
		// The first method of that name that takes one parameter when a value was given, or none
		// otherwise; a static method runs even without an Instance.
		var m = type?.GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (value == null ? 0 : 1));
		if (m == null || !m.IsStatic && instance == null) { Engine.Print("no object " + objectName); return; }
		// The value is converted to the parameter's type, so the int 5 becomes 5f for a float
		// parameter.
		object result = m.Invoke(m.IsStatic ? null : instance, value == null ? null : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) });
		if (m.ReturnType != typeof(void)) Engine.Print(target + " = " + Format(result));
	}

	static string Format(object value)
	{
		// Invariant culture so a float prints as 2.5 whatever the machine's culture; null prints
		// as an empty string.
		return value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value + "";
	}

	public static string Describe(string name)
	{
		var g = Find(name);
		if (g == null) return name + ": no such object";
		var t = g.transform;
		string s = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + " pos " + t.position + " scale " + t.localScale;
		if (t.eulerAngles.z != 0) s += " angle " + Format(t.eulerAngles.z);
		var text = g.GetComponent<Text>();
		if (text != null) s += " text \"" + text.text + "\"";
		var mesh = g.GetComponent<TextMesh>();
		if (mesh != null) s += " text \"" + mesh.text + "\"";
		var image = g.GetComponent<Image>();
		if (image != null) s += " fill " + Format(image.fillAmount) + " color " + image.color + (image.sprite == null ? "" : " sprite " + image.sprite.name);
		var sprite = g.GetComponent<SpriteRenderer>();
		if (sprite != null) s += " color " + sprite.color + (sprite.sprite == null ? "" : " sprite " + sprite.sprite.name);
		var light = g.GetComponent<Light>();
		if (light != null) s += " light " + light.color + (light.enabled ? "" : " off");
		var slider = g.GetComponent<Slider>();
		if (slider != null) s += " value " + Format(slider.value);
		var body = g.GetComponent<Rigidbody2D>();
		if (body != null) s += " velocity " + body.velocity;
		var animator = g.GetComponent<Animator>();
		if (animator != null) s += " animator{" + string.Join(", ", animator.parameters.Select(p => p.Key + "=" + p.Value)) + "}" + (animator.enabled ? "" : " off");
		foreach (var label in GUI.labels.Where(l => l.Item1 == g))
			s += " label \"" + label.Item3 + "\" at x " + label.Item2.x + (label.Item4 == null ? "" : " size " + label.Item4.fontSize);
		var scripts = g.GetComponents<MonoBehaviour>().Where(b => b.enabled && !(b is iTween)).Select(b => b.GetType().Name);
		return s + " scripts [" + string.Join(", ", scripts) + "]";
	}
}
