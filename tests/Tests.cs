/*
 * Checks the radar scripts by driving MainController and PersonElement through the host's Scene
 * and Player.Frame, then reading back screens, labels, prefs and console output. Each instance
 * points PlayerPrefs at a fresh temp file and captures Console into a StringWriter, so Count can
 * tally messages that LocalAdClient and the scripts print. Dispose deletes the file. Tests set
 * Application.internetReachability to decide whether queued ad loads succeed, and they play a
 * frame after a tap whenever its result arrives through Player.later.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the scene as the example does and plays its frames, with prefs of its own.
/// </summary>
public class Tests : IDisposable
{
	/// <summary>
	/// xUnit makes one instance per test, so each test gets its own file name, and prefs start
	/// empty because nothing is there yet.
	/// </summary>
	string prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json");
	StringWriter output = new StringWriter ();

	public Tests () {
		PlayerPrefs.path = prefs;
		// Console.SetOut is process-wide, so each constructor redirects output to this test's own
		// writer before anything prints.
		Console.SetOut (output);
	}

	public void Dispose () {
		// File.Delete does nothing when Save never wrote the file.
		File.Delete (prefs);
	}

	/// <summary>
	/// The network is set before the first frame, which runs every Awake and Start and then the
	/// queued later answers, so loads requested in that frame see this value.
	/// </summary>
	MainController Start (NetworkReachability network = NetworkReachability.ReachableViaLocalAreaNetwork) {
		MainController main = Scene.Load ();
		Application.internetReachability = network;
		Player.Frame (0);
		return main;
	}

	static string Label (PersonElement pe) => pe.GetComponent<Text> ().text;

	/// <summary>
	/// Splitting on the text gives one more piece than there are matches: "a shown b shown" split
	/// on "shown" gives 3 pieces, so Count returns 2.
	/// </summary>
	int Count (string text) => output.ToString ().Split (text).Length - 1;

	[Fact]
	public void StartSeedsThePersonsFromTheNamesFileOnceAndPlacesPoints () {
		MainController main = Start ();
		// The seeded persons must match the names in persons.txt, split on ';', in the same order.
		string[] names = main.txtPersons.text.Split (';');
		Assert.Equal (names, MainController.persons.Select (p => p.name));
		PersonElement[] points = Scene.Points (main);
		// Between one and four points, each a different person, ordered by increasing distance.
		Assert.InRange (points.Length, 1, 4);
		Assert.Equal (points.Length, points.Select (pe => pe.id).Distinct ().Count ());
		Assert.Equal (points.Select (pe => pe.distance).OrderBy (d => d), points.Select (pe => pe.distance));

		// Setting path again drops the in-memory values and rereads the file, so this checks what
		// was actually saved.
		PlayerPrefs.path = prefs;
		Assert.Equal (names.Length, PlayerPrefs.GetInt ("person count"));
		PlayerPrefs.SetString ("person_name_0", "Saved");
		PlayerPrefs.Save ();
		// Once prefs hold a person count, the names come from prefs rather than the file, as the
		// edited name 0 shows.
		Start ();
		Assert.Equal ("Saved", MainController.persons [0].name);
	}

	[Fact]
	public void FindAddsANewNameVisibleAndFindsItAgainInAnyCase () {
		MainController main = Start ();
		int count = MainController.persons.Count;
		main.Btn_Find_Click ();
		// An empty name adds nobody and leaves the name panel open.
		main.Btn_EnterName_Click ();
		Assert.Equal (count, MainController.persons.Count);
		Assert.True (main.pnlInputName.activeSelf);

		main.iF.text = "Zoe";
		main.Btn_EnterName_Click ();
		Assert.False (main.pnlInputName.activeSelf);
		PersonElement zoe = Scene.Points (main).Last ();
		Assert.Equal ((count, "Zoe", zoe.distance + " km"), (zoe.id, Label (zoe), main.txtDist.text));
		PlayerPrefs.path = prefs;
		Assert.Equal (("Zoe", 1, count + 1), (PlayerPrefs.GetString ("person_name_" + count), PlayerPrefs.GetInt ("person_vis_" + count), PlayerPrefs.GetInt ("person count")));

		int points = Scene.Points (main).Length;
		// Clearing txtDist proves that the repeated search writes the distance again.
		main.txtDist.text = "";
		main.Btn_Find_Click ();
		// A name differing only in case finds Zoe again, adding no person and no point.
		main.iF.text = "zOE";
		main.Btn_EnterName_Click ();
		Assert.Equal (count + 1, MainController.persons.Count);
		Assert.Equal (points, Scene.Points (main).Length);
		Assert.Equal (zoe.distance + " km", main.txtDist.text);
	}

	[Fact]
	public void NearestShowsTheFirstPointsDistance () {
		MainController main = Start ();
		main.txtDist.text = "";
		main.Btn_Nearest_Click ();
		Assert.Equal ("nearest at", main.txtName.text);
		Assert.Equal (Scene.Points (main) [0].distance + " km", main.txtDist.text);
	}

	[Fact]
	public void WatchingAnAdOnALocalNetworkRevealsTheTappedPerson () {
		// The names are saved before Start, so the persons are P0 to P3 and a revealed label can
		// be checked against "P" plus its id.
		for (int i = 0; i < 4; i++)
			PlayerPrefs.SetString ("person_name_" + i, "P" + i);
		PlayerPrefs.SetInt ("person count", 4);
		MainController main = Start (NetworkReachability.NotReachable);
		PersonElement pe = Scene.Points (main) [0];
		pe.Btn_Person_Click ();
		Assert.False (main.pnlAD.activeSelf);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		pe.Btn_Person_Click ();
		Assert.True (main.pnlAD.activeSelf);
		main.Btn_AD_NO_Click ();
		Assert.False (main.pnlAD.activeSelf);
		Assert.Equal ("?", Label (pe));

		// An ad that fails to load still reveals.
		pe.Btn_Person_Click ();
		Application.internetReachability = NetworkReachability.NotReachable;
		// With the network off, the load queued around YES fails in the next frame, yet the person
		// is revealed and saved as visible, and nothing is shown.
		main.Btn_AD_YES_Click ();
		Player.Frame (0);
		Assert.Equal (0, Count ("Interstitial shown"));
		Assert.Equal ("P" + pe.id, Label (pe));
		PlayerPrefs.path = prefs;
		Assert.Equal (1, PlayerPrefs.GetInt ("person_vis_" + pe.id));

		// Hiding the person again in memory lets the same point offer the ad once more, this time
		// with a network.
		MainController.persons [pe.id].visible = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		pe.Btn_Person_Click ();
		main.Btn_AD_YES_Click ();
		Player.Frame (0);
		Assert.Equal (1, Count ("Interstitial shown"));
		Assert.True (MainController.persons [pe.id].visible);
	}

	[Fact]
	public void InterstitialsComeAtStartThenOnTheThirdScreenChangeThenEveryTenth () {
		MainController main = Start ();
		for (int change = 1; change <= 13; change++) {
			// Start shows one interstitial. The check at change 4 sees the one from the third
			// click, and the thirteenth click brings the third; each click is followed by a frame
			// that runs the queued loads.
			Assert.Equal (change < 4 ? 1 : 2, Count ("Interstitial shown"));
			main.Btn_Nearest_Click ();
			Player.Frame (0);
		}
		Assert.Equal (3, Count ("Interstitial shown"));
	}

	[Fact]
	public void BackClosesTheAdOfferThenReturnsToTheMainScreenThenQuits () {
		MainController main = Start ();
		main.Btn_Find_Click ();
		Scene.Points (main) [0].Btn_Person_Click ();
		// Input.GetKeyDown compares against the key passed to Frame, so each Escape counts for
		// exactly one frame.
		Player.Frame (0, KeyCode.Escape);
		Assert.Equal ((1, false, true), (main.screenN, main.pnlAD.activeSelf, main.pnlInputName.activeSelf));
		Player.Frame (0, KeyCode.Escape);
		Assert.Equal ((0, true, false, false), (main.screenN, main.goScreen [0].activeSelf, main.goScreen [1].activeSelf, main.pnlInputName.activeSelf));
		Assert.False (Application.hasQuit);
		Player.Frame (0, KeyCode.Escape);
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void RadarTurnsWithTheHeadingAndTheSweepBarAt72DegreesASecond () {
		MainController main = Start ();
		SensorHelper.rotation = Quaternion.Euler (0, 90, 0);
		// Half a second at 72 degrees a second turns the bar 36 degrees backward, which the angle
		// wrap stores as 324, while the radar's z takes the heading's y of 90.
		Player.Frame (0.5f);
		Assert.Equal (90, main.radarParent.eulerAngles.z);
		Assert.Equal (360 - 36, UnityEngine.Object.FindObjectOfType<RadarBar> ().transform.eulerAngles.z, 3);
	}

	[Fact]
	public void MoreGamesOpensTheDevelopersStorePage () {
		Start ();
		UnityEngine.Object.FindObjectOfType<MoreGames> ().MoreGames_Show ();
		// OpenURL prints the address, so it is read from captured output, with the account's
		// spaces encoded as '+'.
		Assert.Contains ("store/apps/developer?id=Lone+Pine+Apps", output.ToString ());
	}

	[Fact]
	public void ABannerThatFailsToLoadPrintsTheMessage () {
		Start (NetworkReachability.NotReachable);
		// One for the banner, two for the interstitial loads at start.
		Assert.Equal (3, Count ("Interstitial Failed to load: "));
		// "shown" matches both "Banner shown at" and "Interstitial shown", so neither kind of ad
		// appeared.
		Assert.Equal (0, Count ("shown"));
	}
}
