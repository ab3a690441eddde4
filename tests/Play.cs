using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the example afresh from the splash, with cleared PlayerPrefs, and keeps what it prints.
public abstract class Play
{
	static readonly string prefs = Path.GetTempFileName ();
	protected readonly StringWriter output = new StringWriter ();

	protected Play () {
		PlayerPrefs.path = prefs;
		Preferences.Instance.Reset ();
		Console.SetOut (output);
		Player.Start ();
	}

	protected static void Run (params string[] lines) {
		foreach (var line in lines) Player.Run (line);
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static bool Shown (string name) { return GameObject.Find (name) != null; }
	protected static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
	protected string Said { get { return output.ToString (); } }
	protected string[] Lines (string part) { return Said.Split ('\n').Select (l => l.Trim ()).Where (l => l.Contains (part)).ToArray (); }
}
