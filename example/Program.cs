// The host's part: starts the game from its first scene, runs the frames and turns typed commands into the user's input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Passing touch among the arguments registers the touch scenes; lines are then run until
	/// Application.Quit sets Engine.quit or input ends.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args.Contains("touch"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Reset must come first, as it empties the scene list that Register fills; Load(0) builds the
	/// first scene without running a frame.
	/// </summary>
	public static void Start(bool touch)
	{
		Engine.Reset();
		Scenes.Register(touch);
		Engine.Load(0);
	}

	public static void Run(string line)
	{
		// Repeated spaces give no empty words, so a blank line does nothing.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "wait":
				// Seconds become frames: wait 0.5 gives 0.5 / (1/60) = 30 frames, and wait 0.01
				// rounds 0.6 up to one; a quit ends the loop early.
				for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "mouse":
				Input.SetMouseButton(int.Parse(w[1]), w[2] == "down");
				break;
			case "touch":
				Input.SetTouch(w[1] == "down");
				break;
			case "click":
				// Only active objects count, and the first with that name is taken; a fourth word
				// is passed as an int, and without it only parameterless methods receive the
				// message.
				var target = Engine.Objects.FirstOrDefault(o => o.name == w[1]);
				if (target == null) Console.WriteLine("no active " + w[1]);
				else target.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null);
				break;
			case "hit":
			case "part":
				// The remaining words join into the second tag, so that tag may contain spaces.
				Contact(w[0] == "hit", w[1], string.Join(" ", w.Skip(2)));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	// the object tagged a, with its children, meets (or parts from) the object tagged b nearest to it
	static void Contact(bool enter, string a, string b)
	{
		var one = GameObject.FindGameObjectWithTag(a);
		// Of the objects tagged b, the one nearest in world space to the first object tagged a is
		// chosen.
		var other = one == null ? null : GameObject.FindGameObjectsWithTag(b)
			.OrderBy(o => Vector3.Distance(o.transform.position, one.transform.position)).FirstOrDefault();
		if (other == null)
		{
			Console.WriteLine("nothing tagged " + (one == null ? a : b));
			return;
		}
		// If the other object has no collider, the message sent to each child carries no argument,
		// so only parameterless trigger methods there receive it.
		var otherCollider = (Component)other.GetComponent<Collider2D>() ?? other.GetComponent<Collider>();
		foreach (var t in one.transform.Hierarchy())
		{
			var collider = (Component)t.GetComponent<Collider2D>() ?? t.GetComponent<Collider>();
			if (collider == null) continue;
			var message = (enter ? "OnTriggerEnter" : "OnTriggerExit") + (collider is Collider2D ? "2D" : "");
			other.SendMessage(message, collider, SendMessageOptions.DontRequireReceiver);
			t.gameObject.SendMessage(message, otherCollider, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// At most two decimals, in invariant culture: 2 prints 2, and 0.333 prints 0.33.
	/// </summary>
	static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

	static void Show()
	{
		Console.WriteLine("scene " + Engine.SceneName);
		foreach (var go in Engine.Objects)
		{
			var parts = new System.Collections.Generic.List<string>();
			var text = go.GetComponent<Text>();
			if (text && text.enabled) parts.Add("\"" + text.text + "\"");
			var image = go.GetComponent<Image>();
			if (image && image.enabled)
			{
				var size = image.rectTransform.sizeDelta;
				var c = image.color;
				var at = image.rectTransform.anchoredPosition;
				// Colour is appended only when some channel differs from opaque white.
				parts.Add("image " + F(size.x) + "x" + F(size.y) + " at " + F(at.x) + "," + F(at.y) + (image.overrideSprite ? " sprite " + image.overrideSprite.name : "") +
					(c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " color " + F(c.r) + "," + F(c.g) + "," + F(c.b) + "," + F(c.a)));
			}
			var renderer = go.GetComponent<Renderer>();
			if (renderer && renderer.enabled)
			{
				var p = go.transform.position;
				parts.Add("at " + F(p.x) + "," + F(p.y) + "," + F(p.z));
			}
			var animator = go.GetComponent<Animator>();
			if (animator)
				parts.AddRange(new[] { "active", "end", "jump" }.Where(animator.GetBool));
			if (parts.Count > 0) Console.WriteLine(go.name + " " + string.Join(" ", parts));
		}
	}
}
