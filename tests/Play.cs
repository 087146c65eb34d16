using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// drives the example's scenes as a user does, and reads what they print
public abstract class Play
{
	/// <summary>
	/// Console is process-wide, so each test points it at its own writer and test runs are kept
	/// serial
	/// </summary>
	StringWriter output = new StringWriter();

	protected Play(bool touch = false)
	{
		Console.SetOut(output);
		Host.Start(touch);
	}

	// runs the commands, one a line, and gives what they printed
	protected string Do(string commands)
	{
		// cleared first, so Do gives only what these commands printed
		output.GetStringBuilder().Clear();
		foreach (var line in commands.Split('\n')) Host.Run(line);
		return output.ToString();
	}

	/// <summary>
	/// throws if no object has the name
	/// </summary>
	protected static T Find<T>(string name) where T : Component =>
		Engine.Objects.First(o => o.name == name).GetComponent<T>();

	protected static string Pref(string key) => PlayerPrefs.GetString(key);
	protected static int Int(string key) => PlayerPrefs.GetInt(key);

	protected const string ToMenu = "wait 13";
	protected const string ToGame = "wait 13\nclick menu play\nwait 1";
	/// <summary>
	/// waits 10 s for the game's intro before the press that launches
	/// </summary>
	protected const string PlayAndLaunch = "click menu play\nwait 10\nmouse 0 down\nwait 0.1\nmouse 0 up\nwait 1.5";
	protected const string Launch = ToMenu + "\n" + PlayAndLaunch;
}
