// Stands in for the Unity player, which plays a scene's frames, and for its input, settings
// and device services; it draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<Component> components = new List<Component> ();

		/// <summary>
		/// What a service hands back later, such as an ad's load result.
		/// </summary>
		internal static Action later;

		/// <summary>
		/// Drops every component and answer, so that a scene built next starts from none.
		/// </summary>
		public static void Clear () {
			components.Clear ();
			later = null;
		}

		/// <summary>
		/// Plays one frame with key held down: Awake once for each new component, then, on active
		/// objects, Start once and Update, all in the order the components were made, and last
		/// the answers that came in.
		/// </summary>
		public static void Frame (float deltaTime, KeyCode key = KeyCode.None) {
			Time.deltaTime = deltaTime;
			Input.down = key;
			Component[] made = components.ToArray ();
			foreach (Component component in made) {
				if (!component.awoken) {
					component.awoken = true;
					Call (component, "Awake");
				}
			}
			foreach (Component component in made) {
				if (component.gameObject.activeSelf) {
					if (!component.started) {
						component.started = true;
						Call (component, "Start");
					}
					Call (component, "Update");
				}
			}
			while (later != null) {
				Action due = later;
				later = null;
				due ();
			}
		}

		static void Call (Component component, string method) {
			component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, null);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key) => key == down;
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		static NetworkReachability? reachability;

		/// <summary>
		/// Set by Quit: the host plays no more frames.
		/// </summary>
		public static bool hasQuit { get; private set; }

		/// <summary>
		/// This machine's own, unless a test sets it: a local network while an interface other than loopback is up.
		/// </summary>
		public static NetworkReachability internetReachability {
			get => reachability ?? (NetworkInterface.GetAllNetworkInterfaces ().Any (n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up) ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}

		public static void Quit () => hasQuit = true;

		/// <summary>
		/// There is no browser: the address is printed.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("Open " + url);
	}

	/// <summary>
	/// Keeps its values in a file outside the checkout, which Save writes and the next run reads back.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "Radar", "prefs.json");
		static Dictionary<string, string> values;

		/// <summary>
		/// Setting another file (as a test does) drops what was not saved and reads that file.
		/// </summary>
		public static string path {
			get => file;
			set {
				file = value;
				values = null;
			}
		}

		static Dictionary<string, string> Values => values ??= File.Exists (file) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (file)) : new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out string value) ? int.Parse (value) : defaultValue;

		public static string GetString (string key) => Values.TryGetValue (key, out string value) ? value : "";

		public static void SetInt (string key, int value) => Values [key] = value.ToString ();

		public static void SetString (string key, string value) => Values [key] = value;

		public static void Save () {
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			File.WriteAllText (file, JsonSerializer.Serialize (Values));
		}
	}
}
