// Stand-in for the AdMob plug-in (namespace admob): no ad network. The banner only logs; an
// interstitial is ready once loaded, until it is shown.
using UnityEngine;

namespace admob
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { TOP_CENTER }

	public class Admob
	{
		static Admob instance;
		bool interstitialReady;

		public static Admob Instance ()
		{
			if (instance == null)
				instance = new Admob ();
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId)
		{
			Debug.Log ("AdMob starts with " + bannerId + " and " + interstitialId);
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName)
		{
			Debug.Log ("AdMob shows banner " + instanceName + ", " + size + " at " + position);
		}

		public void loadInterstitial ()
		{
			interstitialReady = true;
		}

		public bool isInterstitialReady ()
		{
			return interstitialReady;
		}

		public void showInterstitial ()
		{
			Debug.Log ("AdMob shows its interstitial");
			interstitialReady = false;
		}
	}
}
