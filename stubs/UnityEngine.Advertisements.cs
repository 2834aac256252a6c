// Stand-in for Unity Ads (namespace UnityEngine.Advertisements): no ad network. The host says
// whether an ad is available and how the viewer ends it; by default one is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;
		public static bool available = true;
		public static ShowResult outcome = ShowResult.Finished;

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady (string placementId)
		{
			return isInitialized && available;
		}

		public static void Show (string placementId)
		{
			Debug.Log ("Unity Ads shows " + placementId);
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Show (placementId);
			options.resultCallback (outcome);
		}
	}
}
