// Does the Unity player's part for these scripts, since Unity can't run here: builds the scene,
// plays its frames, turns typed commands into taps and prints what the screen shows.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Builds what the scene holds, the ad object first: it survives from an earlier scene.
	/// </summary>
	public static MainController Load () {
		Player.Clear ();
		new GameObject ().AddComponent<AdMobeController> ();
		new GameObject ().AddComponent<MoreGames> ().account = "Lone Pine Apps";
		new GameObject ().AddComponent<RadarBar> ();
		GameObject person = new GameObject ();
		person.AddComponent<Text> ();
		person.AddComponent<PersonElement> ();
		MainController main = new GameObject ().AddComponent<MainController> ();
		main.goScreen = new GameObject[] { new GameObject (), new GameObject () };
		main.radarParent = new GameObject ().transform;
		main.prefPerson = person;
		main.txtName = new GameObject ().AddComponent<Text> ();
		main.txtDist = new GameObject ().AddComponent<Text> ();
		main.pnlInputName = new GameObject ();
		main.pnlAD = new GameObject ();
		main.iF = new GameObject ().AddComponent<InputField> ();
		main.txtPersons = new TextAsset { text = File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "persons.txt")) };
		return main;
	}

	/// <summary>
	/// The points on the radar, in the order they were placed.
	/// </summary>
	public static PersonElement[] Points (MainController main) {
		return UnityEngine.Object.FindObjectsOfType<PersonElement> ().Where (pe => pe.transform.parent == main.radarParent).ToArray ();
	}
}

static class Program
{
	const string Commands = "commands: find, name TEXT, nearest, tap N, yes, no, back, more, turn DEGREES";

	static Stopwatch clock = Stopwatch.StartNew ();

	static void Main () {
		MainController main = Scene.Load ();
		Play (main, KeyCode.None);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null)
			Play (main, Tap (main, line));
	}

	/// <summary>
	/// Taps what the command names and returns the key it holds down for the next frame.
	/// </summary>
	static KeyCode Tap (MainController main, string line) {
		string[] words = line.Trim ().Split (' ', 2);
		string argument = words.Length > 1 ? words [1] : "";
		PersonElement[] points = Scene.Points (main);
		if (words [0] == "find") {
			main.Btn_Find_Click ();
		} else if (words [0] == "name" && main.pnlInputName.activeSelf) {
			main.iF.text = argument;
			main.Btn_EnterName_Click ();
		} else if (words [0] == "nearest") {
			main.Btn_Nearest_Click ();
		} else if (words [0] == "tap" && int.TryParse (argument, out int n) && n >= 1 && n <= points.Length) {
			points [n - 1].Btn_Person_Click ();
		} else if (words [0] == "yes" && main.pnlAD.activeSelf) {
			main.Btn_AD_YES_Click ();
		} else if (words [0] == "no" && main.pnlAD.activeSelf) {
			main.Btn_AD_NO_Click ();
		} else if (words [0] == "back") {
			return KeyCode.Escape;
		} else if (words [0] == "more") {
			UnityEngine.Object.FindObjectOfType<MoreGames> ().MoreGames_Show ();
		} else if (words [0] == "turn" && float.TryParse (argument, out float degrees)) {
			SensorHelper.rotation = Quaternion.Euler (0, degrees, 0);
		} else {
			Console.WriteLine (Commands);
		}
		return KeyCode.None;
	}

	static void Play (MainController main, KeyCode key) {
		Player.Frame ((float) clock.Elapsed.TotalSeconds, key);
		clock.Restart ();
		Print (main);
	}

	static void Print (MainController main) {
		Console.WriteLine ((main.goScreen [0].activeSelf ? "main" : "result") + " screen: " + main.txtName.text + " " + main.txtDist.text);
		int number = 0;
		foreach (PersonElement pe in Scene.Points (main))
			Console.WriteLine ("  point " + ++number + ": " + pe.GetComponent<Text> ().text + ", " + pe.distance + " km");
		Console.WriteLine ("  open panels:" + (main.pnlInputName.activeSelf ? " name" : "") + (main.pnlAD.activeSelf ? " ad" : "")
			+ "; radar turned " + (int) main.radarParent.eulerAngles.z + ", sweep bar at " + (int) UnityEngine.Object.FindObjectOfType<RadarBar> ().transform.eulerAngles.z);
	}
}
