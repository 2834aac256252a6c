/// <summary>
/// The AdMob ids that gameplay.Start hands to the plug-in. Placeholders: put the app's own ids here.
/// </summary>
public static class Adpack {
	public const string AD_MOB_ID = "YOUR_AD_MOB_ID";
	public const string AD_MOB_INTERSTITIAL_ID = "YOUR_AD_MOB_INTERSTITIAL_ID";
}
