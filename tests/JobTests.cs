/*
 * Xunit tests that drive the garage and loading bar scripts through Program's builders and frame
 * stepper, one per job and then the rules under them. The constructor resets the static state that
 * the engine classes and the bar keep, because every test gets a new instance while statics last
 * the whole run. Tests also run one at a time for that reason. Console output, where Debug.Log
 * writes, is caught in log, and Logged hands it back and clears it so that a test checks only the
 * lines from one step. Most checks compare Program.Screen text, so the field order of that line is
 * part of what they test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-ins hold static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, then the rules that the jobs rest on. Each test starts a new
/// run on an Android player, as the example does, with what Debug.Log says caught in log.
/// </summary>
public class JobTests
{
	/// <summary>
	/// One writer per test instance. The constructor points Console at it, so both Program's prints
	/// and Debug.Log lines land here.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public JobTests ()
	{
		Console.SetOut (log);
		// PlayerPrefs and loadinBarMainMenu.isShow outlive a test. Without these resets a score,
		// an owned bike or a finished loading bar from the previous test would carry into the
		// next.
		PlayerPrefs.DeleteAll ();
		loadinBarMainMenu.isShow = false;
		Application.platform = RuntimePlatform.Android;
		Application.isEditor = false;
		Application.requestedLevel = null;
		Input.heldKeys.Clear ();
		// The bar test checks an absolute frame count, so the count must restart at zero.
		Time.frameCount = 0;
		// These match the Advertisement defaults: an ad is ready and is watched to the end unless
		// a test says otherwise.
		Advertisement.available = true;
		Advertisement.outcome = ShowResult.Finished;
	}

	/// <summary>The lines logged since the last call.</summary>
	string[] Logged ()
	{
		// RemoveEmptyEntries drops the empty piece after the final newline, and clearing the
		// builder makes the next call return only newer lines.
		string[] lines = log.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		log.GetStringBuilder ().Clear ();
		return lines;
	}

	[Fact]
	public void LoadingBarStepsEveryFourthFrameThenShowsTheMenuOncePerRun ()
	{
		loadinBarMainMenu bar = Program.BuildMainMenu ();
		for (int frame = 1; frame <= 4; frame++) {
			Program.Frame (bar);
			// frame / 4 is integer division, so the slider must read 0 after frames 1 to 3 and 1
			// after frame 4.
			Assert.Equal (frame / 4, bar.loadingSlider.value);
		}
		// The 1000 cap keeps the loop finite even if the canvas never shows; the exact count is
		// checked next.
		while (!bar.mainmenuCanvas.gameObject.activeSelf && Time.frameCount < 1000)
			Program.Frame (bar);
		Assert.Equal (404, Time.frameCount);
		Assert.Equal ("100", bar.loadingPercentText.text);
		Assert.False (bar.loadingBarCanvas.gameObject.activeSelf);

		// A second build in the same run, with no statics reset, must show the menu straight after
		// Start, with no frames run.
		bar = Program.BuildMainMenu ();
		Assert.True (bar.mainmenuCanvas.gameObject.activeSelf);
		Assert.False (bar.loadingBarCanvas.gameObject.activeSelf);
	}

	[Fact]
	public void GarageOpensOnBikeZeroWithTheStoredScoreAndStartsTheAds ()
	{
		PlayerPrefs.SetInt ("TotalScore", 1500);
		// timeScale is zeroed before the garage opens, so the assertion below proves the garage's
		// Start sets it back to 1.
		Time.timeScale = 0;
		gameplay garage = Program.OpenGarage ();
		// Bike 0 is expected to be usable from the start, with an empty price and no back button.
		Assert.StartsWith ("score 1500 | bike 0 | price  | shown: play next | main canvas on", Program.Screen (garage));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Advertisement.isInitialized);
		// The full log of opening the garage, in order: StartApp first, then AdMob, then the
		// StartApp splash.
		Assert.Equal (new[] { "StartApp starts", "StartApp loads an ad", "AdMob starts with YOUR_AD_MOB_ID and YOUR_AD_MOB_INTERSTITIAL_ID", "AdMob shows banner defaultBanner, SmartBanner at TOP_CENTER", "StartApp shows its splash" }, Logged ());
	}

	[Fact]
	public void AFinishedVideoUnlocksTheShownBikeWithoutSpendingPoints ()
	{
		PlayerPrefs.SetInt ("TotalScore", 100);
		gameplay garage = Program.OpenGarage ();
		// Four nextteam calls move from bike 0 to bike 4. TotalScore 100 is far below its 4,000
		// price, so only the video can unlock it.
		for (int i = 0; i < 4; i++)
			garage.nextteam ();
		garage.bikeselect ();
		garage.watchVideo ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car4"));
		Assert.StartsWith ("score 100 | bike 4 | price 4,000 | shown: play back | main canvas on", Program.Screen (garage));
	}

	[Theory]
	[InlineData (ShowResult.Skipped)]
	[InlineData (ShowResult.Failed)]
	public void ASkippedOrFailedVideoLeavesALockedBikeLockedAndAnOwnedOneOwned (ShowResult outcome)
	{
		Advertisement.outcome = outcome;
		// car2 is owned beforehand, so the same video outcome is checked on a locked bike (1) and
		// then on an owned one (2).
		PlayerPrefs.SetInt ("car2", 1);
		gameplay garage = Program.OpenGarage ();
		garage.nextteam ();
		garage.bikeselect ();
		garage.watchVideo ();
		Assert.Equal (0, PlayerPrefs.GetInt ("car1"));
		Assert.StartsWith ("score 0 | bike 1 | price 1,200 | shown: prices LockedBike buy next back | main canvas on", Program.Screen (garage));
		garage.nextteam ();
		garage.buyflycar ();
		garage.watchVideo ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car2"));
		Assert.StartsWith ("score 0 | bike 2 | price FREE | shown: play next back | main canvas on", Program.Screen (garage));
	}

	[Theory]
	[InlineData (RuntimePlatform.WindowsEditor)]
	[InlineData (RuntimePlatform.Android)]
	public void InTheEditorNeitherStartNorPlaylevelTouchesTheOtherAdServices (RuntimePlatform platform)
	{
		Application.platform = platform;
		Application.isEditor = true;
		Advertisement.available = false;
		// With isEditor set and no Unity ad ready, the empty log shows no other ad service is
		// reached, yet the level is still asked for.
		Program.OpenGarage ().playlevel ();
		Assert.Empty (Logged ());
		Assert.Equal ("crazylevelscene", Application.requestedLevel);
	}

	[Fact]
	public void CameraReachesTheShownBikesMarkerAndLooksAtIt ()
	{
		gameplay garage = Program.OpenGarage ();
		garage.nextteam ();
		// The garage's Start sets timeScale to 1, so these 300 frames move Time.time on by 5
		// seconds.
		for (int i = 0; i < 300; i++)
			Program.Frame (garage);
		Assert.True (Vector3.Distance (garage.pos2.position, garage.cam.position) < 0.001f);
		// cam.forward is the unit vector set by the last LookAt, so it must match the normalised
		// direction from the camera to bike 1.
		Assert.True (Vector3.Distance ((garage.bikes [1].transform.position - garage.cam.position).normalized, garage.cam.forward) < 0.001f);
	}

	[Fact]
	public void EscapeLoadsMainMenuOnAndroidOnly ()
	{
		gameplay garage = Program.OpenGarage ();
		// Escape stays held across both frames and only the platform changes, so the different
		// results come from the platform alone.
		Input.heldKeys.Add (KeyCode.Escape);
		Application.platform = RuntimePlatform.WindowsEditor;
		Program.Frame (garage);
		Assert.Null (Application.requestedLevel);
		Application.platform = RuntimePlatform.Android;
		Program.Frame (garage);
		Assert.Equal ("MainMenu", Application.requestedLevel);
	}

	[Fact]
	public void BrowsingShowsOneBikeAtATimeLockedOrOwnedAndStopsAtBothEnds ()
	{
		PlayerPrefs.SetInt ("car2", 1);
		gameplay garage = Program.OpenGarage ();
		// backteam at bike 0 must leave the index at 0.
		garage.backteam ();
		Assert.StartsWith ("score 0 | bike 0 | price  | shown: play next |", Program.Screen (garage));
		garage.nextteam ();
		Assert.StartsWith ("score 0 | bike 1 | price 1,200 | shown: prices LockedBike buy next back |", Program.Screen (garage));
		garage.nextteam ();
		Assert.StartsWith ("score 0 | bike 2 | price FREE | shown: play next back |", Program.Screen (garage));
		for (int i = 0; i < 3; i++)
			garage.nextteam ();
		// Three more nextteam calls from bike 2 stop at index 4, not 5, and the next button
		// disappears there.
		Assert.StartsWith ("score 0 | bike 4 | price 4,000 | shown: prices LockedBike buy back |", Program.Screen (garage));
		Assert.Contains ("8th Level", garage.unlocktext.text);
		for (int i = 0; i < 5; i++)
			garage.backteam ();
		// Five backteam calls from bike 4 end at 0. The expected price is now FREE, unlike the
		// empty text right after opening.
		Assert.StartsWith ("score 0 | bike 0 | price FREE | shown: play next |", Program.Screen (garage));
	}

	[Fact]
	public void BuyingBikeOneStoresItAndTakesItsPriceOffThePoints ()
	{
		// Runs Main end to end. The StringReader returns null after the three lines, which ends
		// the command loop.
		Console.SetIn (new StringReader ("nextteam\nbikeselect\nBUYCAR\n"));
		Program.Main (new[] { "1500" });
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		// 1500 minus the 1,200 price of bike 1 leaves 300.
		Assert.Equal (300, PlayerPrefs.GetInt ("TotalScore"));
		// [^1] is the last printed line, the screen after BUYCAR.
		Assert.Contains ("score 300 | bike 1 | price 1,200 | shown: play next back | main canvas on", Logged () [^1]);
	}

	[Theory]
	[InlineData (1200, "bikeselect", "buyCarCanv", "DNTBUYCAR")]
	[InlineData (1199, "bikeselect", "notEnoughscr", "OK")]
	[InlineData (5000, "buyflycar", "notEnoughscr", "OK")]
	public void EachOverlayHidesTheMainCanvasUntilItIsClosed (int points, string handler, string overlay, string close)
	{
		PlayerPrefs.SetInt ("TotalScore", points);
		gameplay garage = Program.OpenGarage ();
		garage.nextteam ();
		garage.gameObject.SendMessage (handler);
		Assert.Contains ("| shown: prices LockedBike buy next back " + overlay + " | main canvas off", Program.Screen (garage));
		garage.gameObject.SendMessage (close);
		Assert.Contains ("| shown: prices LockedBike buy next back | main canvas on", Program.Screen (garage));
		// Closing either dialog must not buy the bike.
		Assert.Equal (0, PlayerPrefs.GetInt ("car1"));
	}

	[Fact]
	public void WithNoAdReadyThePopupOpensAndPopupokClosesIt ()
	{
		Advertisement.available = false;
		gameplay garage = Program.OpenGarage ();
		garage.nextteam ();
		garage.bikeselect ();
		garage.watchVideo ();
		Assert.Contains ("| shown: prices LockedBike buy next back popup | main canvas off", Program.Screen (garage));
		garage.popupok ();
		Assert.Contains ("| shown: prices LockedBike buy next back | main canvas on", Program.Screen (garage));
		Assert.Equal (0, PlayerPrefs.GetInt ("car1"));
	}

	[Fact]
	public void PlaylevelLoadsTheLevelThenShowsTheFirstReadyAd ()
	{
		gameplay garage = Program.OpenGarage ();
		// Discards the log from the garage's Start, so only playlevel's lines are compared.
		Logged ();
		Time.timeScale = 0;
		garage.playlevel ();
		Assert.Equal ("crazylevelscene", Application.requestedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (new[] { "Unity Ads shows video" }, Logged ());
		// Once Unity Ads is not ready, playlevel falls back to AdMob. Its interstitial stays ready
		// only until shown, so the third call is expected to fall to StartApp, which also loads a
		// new ad.
		Advertisement.available = false;
		garage.playlevel ();
		Assert.Equal (new[] { "AdMob shows its interstitial" }, Logged ());
		garage.playlevel ();
		Assert.Equal (new[] { "StartApp shows its ad", "StartApp loads an ad" }, Logged ());
	}
}
