// Stand-in for the StartApp ad SDK (namespace StartApp): no ad network; each call logs what it does.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init ()
		{
			Debug.Log ("StartApp starts");
		}

		public static void loadAd ()
		{
			Debug.Log ("StartApp loads an ad");
		}

		public static void showAd ()
		{
			Debug.Log ("StartApp shows its ad");
		}

		public static void showSplash ()
		{
			Debug.Log ("StartApp shows its splash");
		}
	}
}
