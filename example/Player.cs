// The start: plays the engine's part. It loads the build's first scene, runs frames and turns a
// player's typed commands, one a line on standard input, into the calls the engine would make.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start () {
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load (0);
		Settle ();
	}

	// One frame for the action, and one more after each scene load, so the new scene has started.
	static void Settle () {
		for (int n = 0; n < 10 && Engine.Frame (); n++) { }
	}

	public static void Run (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
			case "click":
				Find (w[1]).SendMessage (w[2], w.Length > 3 ? (object)double.Parse (w[3], CultureInfo.InvariantCulture) : null);
				break;
			case "key":
				Engine.Press (Enum.Parse<KeyCode> (w[1]));
				break;
			case "enter": case "stay": case "exit":
				Trigger ("OnTrigger" + char.ToUpper (w[0][0]) + w[0].Substring (1), Find (w[1]), Find (w[2]));
				break;
			case "toggle":
				Find (w[1]).GetComponent<Toggle> ().isOn = w[2] == "on";
				break;
			case "wait":
				for (double t = 0; t < double.Parse (w[1], CultureInfo.InvariantCulture) - 1e-6 && !Engine.quit; t += Engine.frameLength)
					Engine.Frame ();
				return;
			case "show":
				Show ();
				return;
			default:
				Console.WriteLine ("unknown command " + w[0]);
				return;
			}
			Settle ();
		} catch (Exception e) {
			Console.WriteLine ("cannot " + line + ": " + e.Message);
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
	}

	// The physics engine's trigger message, to the scripts of both objects.
	static void Trigger (string message, GameObject a, GameObject b) {
		Collider ca = a.collider, cb = b.collider;
		if (!ca || !cb || !ca.enabled || !cb.enabled) throw new ArgumentException ("no enabled collider on both");
		a.SendMessage (message, cb, SendMessageOptions.DontRequireReceiver);
		if (b) b.SendMessage (message, ca, SendMessageOptions.DontRequireReceiver);
	}

	static void Show () {
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType (typeof (GameObject))) {
			var seen = g.name;
			var text = g.GetComponent<Text> ();
			if (text) seen += " text \"" + text.text + "\"";
			var image = g.GetComponent<Image> ();
			if (image) seen += " fill " + image.fillAmount.ToString ("0.000", CultureInfo.InvariantCulture);
			var toggle = g.GetComponent<Toggle> ();
			if (toggle) seen += toggle.isOn ? " on" : " off";
			var animator = g.GetComponent<Animator> ();
			if (animator && animator.state != null) seen += " playing " + animator.state;
			var camera = g.GetComponent<Camera> ();
			if (camera) seen += camera.enabled ? " camera on" : " camera off";
			var renderer = g.GetComponent<Renderer> ();
			if (renderer) seen += " material " + renderer.material;
			Console.WriteLine (seen);
		}
	}
}
