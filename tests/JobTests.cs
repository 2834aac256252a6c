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
	readonly StringWriter log = new StringWriter ();

	public JobTests ()
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		loadinBarMainMenu.isShow = false;
		Application.platform = RuntimePlatform.Android;
		Application.isEditor = false;
		Application.requestedLevel = null;
		Time.frameCount = 0;
		Advertisement.available = true;
		Advertisement.outcome = ShowResult.Finished;
	}

	/// <summary>The lines logged since the last call.</summary>
	string[] Logged ()
	{
		string[] lines = log.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		log.GetStringBuilder ().Clear ();
		return lines;
	}

	[Fact]
	public void GarageOpensOnBikeZeroWithTheStoredScoreAndStartsTheAds ()
	{
		PlayerPrefs.SetInt ("TotalScore", 1500);
		Time.timeScale = 0;
		gameplay garage = Program.OpenGarage ();
		Assert.StartsWith ("score 1500 | bike 0 | price  | shown: play next | main canvas on", Program.Screen (garage));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Advertisement.isInitialized);
		Assert.Equal (new[] { "StartApp starts", "StartApp loads an ad", "AdMob starts with YOUR_AD_MOB_ID and YOUR_AD_MOB_INTERSTITIAL_ID", "AdMob shows banner defaultBanner, SmartBanner at TOP_CENTER", "StartApp shows its splash" }, Logged ());
	}

	[Fact]
	public void AFinishedVideoUnlocksTheShownBikeWithoutSpendingPoints ()
	{
		PlayerPrefs.SetInt ("TotalScore", 100);
		gameplay garage = Program.OpenGarage ();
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
	public void ASkippedOrFailedVideoLeavesTheBikeLocked (ShowResult outcome)
	{
		Advertisement.outcome = outcome;
		gameplay garage = Program.OpenGarage ();
		garage.nextteam ();
		garage.bikeselect ();
		garage.watchVideo ();
		Assert.Equal (0, PlayerPrefs.GetInt ("car1"));
		Assert.StartsWith ("score 0 | bike 1 | price 1,200 | shown: prices LockedBike buy next back | main canvas on", Program.Screen (garage));
	}
}
