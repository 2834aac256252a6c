// The example: does Unity's part for the MainMenu and garage scenes, as on an Android player.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Drives the two scene scripts from the console. It builds the objects each scene's Start expects,
/// steps frames and prints one status line after each accepted command.
/// </summary>
public static class Program
{
	/// <summary>
	/// The garage methods that a single-word command may call through SendMessage. The list is also
	/// printed in the usage line.
	/// </summary>
	static readonly string[] handlers = { "nextteam", "backteam", "bikeselect", "BUYCAR", "DNTBUYCAR", "OK", "buyflycar", "watchVideo", "popupok", "playlevel" };

	/// <summary>
	/// The player is set up as Android outside the editor before any scene starts, so the scripts'
	/// platform checks see a device. An optional first argument seeds TotalScore, and int.Parse
	/// throws on a non-number.
	/// </summary>
	public static void Main (string[] args)
	{
		Application.platform = RuntimePlatform.Android;
		Application.isEditor = false;
		if (args.Length > 0)
			PlayerPrefs.SetInt ("TotalScore", int.Parse (args [0]));
		OpenMainMenu ();
		gameplay garage = OpenGarage ();
		Console.WriteLine (Screen (garage));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// RemoveEmptyEntries lets extra spaces through, so "  frames   3 " still gives two
			// words.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			// outcome starts at Finished so that "ad none" stores a defined result. Enum.TryParse
			// sets it only when the second word is read, ignoring case, so "ad skipped" and "ad
			// Skipped" both work.
			ShowResult outcome = ShowResult.Finished;
			// Checking the list first means SendMessage can only call the listed method names on
			// the garage.
			if (words.Length == 1 && handlers.Contains (words [0]))
				garage.gameObject.SendMessage (words [0]);
			else if (words.Length == 2 && words [0] == "frames" && int.TryParse (words [1], out frames))
				for (int i = 0; i < frames; i++)
					Frame (garage);
			else if (words.Length == 1 && words [0] == "escape") {
				// Escape is held for exactly one frame and then released, so Input.GetKey sees it
				// in that Update only.
				Input.heldKeys.Add (KeyCode.Escape);
				Frame (garage);
				Input.heldKeys.Clear ();
			} else if (words.Length == 2 && words [0] == "ad" && (words [1] == "none" || Enum.TryParse (words [1], true, out outcome))) {
				// "none" makes IsReady false. Any other accepted word makes it true and sets how
				// the next Show ends.
				Advertisement.available = words [1] != "none";
				Advertisement.outcome = outcome;
			} else {
				Console.WriteLine ("takes: " + string.Join (", ", handlers) + ", frames N, escape, ad finished|skipped|failed|none");
				// continue skips the screen line and level handling for an unrecognised line.
				continue;
			}
			Console.WriteLine (Screen (garage));
			// The level is read and cleared after the screen line, so that line still shows "level
			// asked" and each request is acted on once.
			string level = Application.requestedLevel;
			Application.requestedLevel = null;
			// A MainMenu request rebuilds both scenes from scratch, and the new garage replaces
			// the old one for later commands.
			if (level == "MainMenu") {
				OpenMainMenu ();
				garage = OpenGarage ();
				Console.WriteLine (Screen (garage));
			} else if (level == "crazylevelscene")
				Console.WriteLine ("crazylevelscene is asked for: the levels are not part of this project");
		}
	}

	/// <summary>The MainMenu scene, started: the menu canvas hidden until the bar is done.</summary>
	public static loadinBarMainMenu BuildMainMenu ()
	{
		// Each field the bar reads gets its own GameObject. The menu canvas is deactivated before
		// Start, so OpenMainMenu can wait on its activeSelf.
		loadinBarMainMenu bar = new GameObject ("MainMenu").AddComponent<loadinBarMainMenu> ();
		bar.loadingSlider = Add<Slider> ("loadingSlider");
		bar.loadingPercentText = Add<Text> ("loadingPercentText");
		bar.mainmenuCanvas = Add<Canvas> ("mainmenuCanvas");
		bar.loadingBarCanvas = Add<Canvas> ("loadingBarCanvas");
		bar.mainmenuCanvas.gameObject.SetActive (false);
		// Start is sent only after every field is set, so it sees the finished wiring.
		bar.gameObject.SendMessage ("Start");
		return bar;
	}

	/// <summary>Builds the MainMenu scene and runs frames until its menu shows.</summary>
	public static void OpenMainMenu ()
	{
		loadinBarMainMenu bar = BuildMainMenu ();
		// The condition is checked before the first frame. At most one progress line prints per
		// frame, at slider 25, 50, 75 and 100. For example, a slider at 50 with step at 50 prints
		// once and moves step on to 75.
		for (int step = 25; !bar.mainmenuCanvas.gameObject.activeSelf; Frame (bar))
			if (bar.loadingSlider.value >= step) {
				Console.WriteLine ("loading " + bar.loadingPercentText.text + "%");
				step += 25;
			}
		Console.WriteLine ("main menu shows");
	}

	/// <summary>The garage scene, wired as in the editor, started.</summary>
	public static gameplay OpenGarage ()
	{
		GameObject scene = new GameObject ("garage");
		scene.AddComponent<AudioSource> ();
		gameplay garage = scene.AddComponent<gameplay> ();
		garage.cam = new GameObject ("camera").transform;
		garage.cam.position = new Vector3 (0, 3, -12);
		garage.bikes = new GameObject[5];
		Transform[] markers = new Transform[5];
		// Bike i sits at x = 5i, and its marker pos(i+1) is 2 up and 8 in front. For example, bike
		// 2 is at (10, 0, 0) and pos3 at (10, 2, -8).
		for (int i = 0; i < 5; i++) {
			garage.bikes [i] = new GameObject ("bike" + i);
			garage.bikes [i].transform.position = new Vector3 (i * 5, 0, 0);
			markers [i] = new GameObject ("pos" + (i + 1)).transform;
			markers [i].position = new Vector3 (i * 5, 2, -8);
		}
		garage.pos1 = markers [0];
		garage.pos2 = markers [1];
		garage.pos3 = markers [2];
		garage.pos4 = markers [3];
		garage.pos5 = markers [4];
		garage.maincanvas = Add<Canvas> ("maincanvas");
		garage.buyCarCanv = new GameObject ("buyCarCanv");
		garage.popup = new GameObject ("popup");
		garage.notEnoughscr = new GameObject ("notEnoughscr");
		garage.LockedBike = new GameObject ("LockedBike");
		// LockedBike starts hidden; the tests expect it to show only while a locked bike is in
		// view.
		garage.LockedBike.SetActive (false);
		garage.prices = new GameObject ("prices");
		garage.score = Add<Text> ("score");
		garage.carprice = Add<Text> ("carprice");
		garage.unlocktext = Add<Text> ("unlocktext");
		garage.buy = Add<Button> ("buy");
		garage.play = Add<Button> ("play");
		garage.next = new GameObject ("next");
		garage.back = new GameObject ("back");
		scene.SendMessage ("Start");
		return garage;
	}

	/// <summary>One frame at 60 a second: time moves on, scaled, and Update runs.</summary>
	public static void Frame (Component scene)
	{
		// Update sees frameCount raised by one and time raised by timeScale/60. At timeScale 0.5
		// each frame adds 1/120 s, and at 0 time stands still.
		Time.frameCount++;
		Time.time += Time.timeScale / 60;
		scene.gameObject.SendMessage ("Update");
	}

	/// <summary>One line of what the garage shows.</summary>
	public static string Screen (gameplay garage)
	{
		// This order fixes the order of names after "shown:", which the tests compare as text.
		// Only active parts are listed, by GameObject name.
		GameObject[] parts = { garage.prices, garage.LockedBike, garage.buy.gameObject, garage.play.gameObject, garage.next, garage.back, garage.buyCarCanv, garage.notEnoughscr, garage.popup };
		// bike is the index of the first active bike, or -1 if none is active. An unset price
		// prints as nothing, giving "price  |".
		return "score " + garage.score.text + " | bike " + Array.FindIndex (garage.bikes, bike => bike.activeSelf)
			+ " | price " + garage.carprice.text + " | shown: " + string.Join (" ", parts.Where (part => part.activeSelf).Select (part => part.name))
			+ " | main canvas " + (garage.maincanvas.enabled ? "on" : "off") + " | camera " + garage.cam.position
			+ (Application.requestedLevel == null ? "" : " | level asked: " + Application.requestedLevel);
	}

	/// <summary>
	/// Each component gets its own new GameObject named after it, so SetActive on one object hides
	/// only that component.
	/// </summary>
	static T Add<T> (string name) where T : Component, new ()
	{
		return new GameObject (name).AddComponent<T> ();
	}
}
