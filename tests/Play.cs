/*
 * Resets the engine's global state, loads scene 0 and feeds lines to Program.Act while capturing
 * console output; Menu and Level chain Run calls to navigate, and the last helpers read the UI,
 * prefs and scripts.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the example's scene 0 afresh and runs a player's lines; returns what they printed.
static class Play
{
	static Play () => Scenes.Register ();

	public static string Start (params string[] lines)
	{
		// Clears prefs, time scale, the Communicator singleton, sign-in and reachability so that
		// each test starts alike.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Communicator.GetInstance ().DestroyInstance ();
		PlayGamesPlatform.Instance.SignOut ();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.LoadScene (0);
		return Run (lines);
	}

	public static string Run (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string line in lines)
				Program.Act (line);
		} finally {
			// Runs even if a line throws, so later tests print to the real console.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static string Menu (params string[] lines) => Run (new [] { "LauncherScript.PlayButtonPressed", "wait 1" }) + Run (lines);

	/// <summary>
	/// Level(3, "x") runs play, wait 1, LevelButtonPressed 3, wait 1.1 and then x, and returns all
	/// their output joined.
	/// </summary>
	public static string Level (int level, params string[] lines) => Menu ("MainMenuScript.LevelButtonPressed " + level, "wait 1.1") + Run (lines);

	public static string Text (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	/// <summary>
	/// Find returns null for a missing or inactive object, which converts to false.
	/// </summary>
	public static bool Shown (string name) => GameObject.Find (name);

	public static int Pref (string key) => PlayerPrefs.GetInt (key);

	public static T Script<T> () where T : MonoBehaviour => UnityEngine.Object.FindObjectOfType<T> ();
}
