// Does the engine's part: builds the game's scenes (Scenes.cs), loads scene 0, then runs a
// player's actions from standard input, one a line (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.LoadScene (0);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Act (line);
	}

	public static void Act (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case null:
				break;
			case "wait":
				Engine.Run (Number (words [1]));
				break;
			case "set":
				Set (GameObject.Find (words [1]), words [2]);
				break;
			case "drive":
				DriftDetector car = Object.FindObjectOfType<DriftDetector> ();
				car.rearLeft.sidewaysSlip = Number (words [1]);
				car.rearRight.sidewaysSlip = Number (words [2]);
				Communicator.GetInstance ().carSpeed = Number (words [3]);
				break;
			case "crash":
				GameObject.FindGameObjectWithTag ("Player").SendMessage ("OnCollisionEnter", new Collision ());
				break;
			case "screen":
				foreach (GameObject g in Object.FindObjectsOfType<GameObject> ())
					Console.WriteLine (g.name + Value (g));
				break;
			default:
				Call (words [0].Split ('.'), words.Skip (1).FirstOrDefault ());
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("Cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	static float Number (string word) => float.Parse (word, CultureInfo.InvariantCulture);

	// A tap on a Toggle (on or off) or a drag of a Slider; its handler is a line of its own.
	static void Set (GameObject g, string value)
	{
		if (g.GetComponent<Toggle> () is Toggle toggle)
			toggle.isOn = value == "on";
		else
			g.GetComponent<Slider> ().value = Number (value);
	}

	static string Value (GameObject g)
	{
		if (g.GetComponent<Text> () is Text text)
			return ": " + text.text;
		if (g.GetComponent<Toggle> () is Toggle toggle)
			return toggle.isOn ? ": on" : ": off";
		if (g.GetComponent<Slider> () is Slider slider)
			return ": " + slider.value.ToString (CultureInfo.InvariantCulture);
		if (g.GetComponent<Image> () is Image image)
			return ": " + (image.sprite ? image.sprite.name + ", " : "") + "alpha " + image.color.a.ToString (CultureInfo.InvariantCulture)
				+ ", scale " + g.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
		return "";
	}

	// Calls a public handler on the scene's active script of that type, as its button would.
	// Billing is not part of this example: its callback is left to the tests.
	static void Call (string[] names, string argument)
	{
		MonoBehaviour script = Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().Name == names [0]);
		MethodInfo method = script?.GetType ().GetMethod (names [1]);
		if (method == null || method.Name == "OnPurchaseSuccessful") {
			Console.WriteLine ("No handler " + string.Join (".", names) + " on screen");
			return;
		}
		method.Invoke (script, method.GetParameters ().Select (p => Convert.ChangeType (argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
	}
}
