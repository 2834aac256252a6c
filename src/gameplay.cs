/*
 * Runs a bike selection screen where a camera glides between five marker transforms and keeps
 * looking at whichever of five bike objects the static count selects. nextteam and backteam move
 * count and the visible bike together, and set the price text, lock overlay and buy/play buttons
 * from purchase flags read from PlayerPrefs in Start. bikeselect checks the saved score against
 * the shown price before opening the buy canvas. BUYCAR deducts the price and stores the flag,
 * while a finished rewarded video stores the flag without deducting anything. playlevel loads the
 * level scene and, on an Android device, tries a chain of ads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml.XPath;
using UnityEngine.Advertisements;

public class gameplay : MonoBehaviour {
	[Space(1)]
	[Header("Camera")]
	public Transform cam;
	[Space(1)]
	[Header("Players")]
	public GameObject[] bikes;
	/// <summary>
	/// Camera markers, one per bike index: count 0 moves the camera to pos1, count 1 to pos2, and
	/// so on up to count 4 and pos5.
	/// </summary>
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	/// <summary>
	/// Index of the bike on show, from 0 to 4 through nextteam and backteam. It is static, so it
	/// outlives a scene load, which is why Start sets it back to 0. Update, the purchase methods
	/// and the reward handlers all branch on it.
	/// </summary>
	public static int count = 0;
	[Space(1)]
	[Header("Canvas")]
	public Canvas maincanvas;
	public GameObject buyCarCanv;
	public GameObject popup;
	public GameObject notEnoughscr;
	public GameObject LockedBike;
	[Space(1)]
	[Header("Texts")]
	public GameObject prices;
	public Text score;
	public Text carprice;
	public Text unlocktext;
	[Space(1)]
	[Header("Buttons")]
	public Button buy;
	public Button play;
	public GameObject next; 
    public GameObject back;
    string car1;
	string car2;
	string car3;
	string car4;
	/// <summary>
	/// Purchase flags, 1 for bought and 0 for not. Start loads only the first four from the keys
	/// car1 to car4.
	/// </summary>
	int purchasedcar1;
	int purchasedcar2;
	int purchasedcar3;
	int purchasedcar4;
	int purchasedcar5;
	int purchasedcar6;
	int purchasedcar7;
	int purchasedcar8;
	int purchasedcar9;
	public AudioClip sound_touch;
	private AudioSource audio;
	private AudioClip defaultClip;
	private float startTime;
	private float journeyLength;
	/// <summary>
	/// Cached copy of the TotalScore preference. BUYCAR and the video handlers read it again from
	/// PlayerPrefs before using it.
	/// </summary>
	int scorecount;
	public float speed = 2;
    int i;
    /// <summary>
    /// shownBike is the bikes index made active. hiddenBike is the index just left, which is
    /// deactivated after each step.
    /// </summary>
    int shownBike;
    int hiddenBike;
    // Use this for initialization
    void Start () 
	{
		// The second argument turns test mode off.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        // The ad plugins start only on a real Android device. In the editor these calls are
        // skipped.
        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            StartApp.StartAppWrapper.init();
            StartApp.StartAppWrapper.loadAd();
            // Initializes the Google-Mobile-Ads-Unity plugin.
            admob.Admob.Instance().initAdmob(Adpack.AD_MOB_ID, Adpack.AD_MOB_INTERSTITIAL_ID);
            admob.Admob.Instance().loadInterstitial();
            admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
            StartApp.StartAppWrapper.showSplash();
        }
		// Measured once from the camera's starting place to pos2. Every branch in Update divides
		// by this value, whichever marker it moves to.
		journeyLength = Vector3.Distance(cam.position, pos2.position);
		startTime = Time.time; 
		// Time.time is scaled time. If a scale of 0 were carried over, the lerp fraction in Update
		// would stay frozen.
		Time.timeScale = 1;
		// Being static, count could still hold an index from an earlier visit. Resetting it keeps
		// the camera, the buttons and bikes[0] in step.
		count = 0;
		audio = GetComponent<AudioSource>();
		audio.volume = 1.0f;
		defaultClip = audio.clip;
		buyCarCanv.SetActive (false);

		popup.SetActive (false);

		notEnoughscr.SetActive (false);

		// GetInt returns 0 for a missing key, so a first run starts with a score of 0 and every
		// purchase flag at 0.
		scorecount = PlayerPrefs.GetInt ("TotalScore");
		purchasedcar1 = PlayerPrefs.GetInt ("car1");
		purchasedcar2 = PlayerPrefs.GetInt ("car2");
		purchasedcar3 = PlayerPrefs.GetInt ("car3");
		purchasedcar4 = PlayerPrefs.GetInt ("car4");
        back.SetActive(false);


        score.text = scorecount.ToString ();

		// Hides indices 0 to 4, so bikes must hold at least five entries. Only the first bike is
		// then shown, which matches count 0.
		for (int i = 0; i <= 4; i++)
		{
			bikes [i].SetActive (false);
		}
		bikes [0].SetActive (true);
        buy.gameObject.SetActive(false);
        prices.SetActive (false);
    }
	
	// Update is called once per frame
	void Update () 
	{
        // Runs every frame, so the camera keeps facing the selected bike while it moves.
        cam.LookAt(bikes[count].transform.position);
        // On Android the back button arrives as KeyCode.Escape. Pressing it returns to the main
        // menu scene.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }

        
        // Each branch lerps from the camera's current position, so every frame covers a growing
        // share of the remaining gap. startTime is set in Start and on each bike change, so with
        // journeyLength 10 and speed 2 the fraction reaches 1 five seconds after the change, when
        // the camera arrives at the marker that count selects.
        if (count == 1)
        {
            float distCovered = (Time.time - startTime) * speed;
            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney = distCovered / journeyLength;
            // Set our position as a fraction of the distance between the markers.
            cam.transform.position = Vector3.Lerp(cam.position, pos2.position, fracJourney);
        }


        if (count == 2)
        {
            float distCovered = (Time.time - startTime) * speed;
            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney = distCovered / journeyLength;
            // Set our position as a fraction of the distance between the markers.
            cam.transform.position = Vector3.Lerp(cam.position, pos3.position, fracJourney);
        }


        if (count == 3)
        {
            float distCovered = (Time.time - startTime) * speed;
            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney = distCovered / journeyLength;
            // Set our position as a fraction of the distance between the markers.
            cam.transform.position = Vector3.Lerp(cam.position, pos4.position, fracJourney);
        }


        if (count == 4)
        {
            float distCovered = (Time.time - startTime) * speed;
            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney = distCovered / journeyLength;
            // Set our position as a fraction of the distance between the markers.
            cam.transform.position = Vector3.Lerp(cam.position, pos5.position, fracJourney);
        }

        // Index 0 moves back to pos1, which backteam reaches when it steps down to the first bike.
        if (count == 0)
        {
            float distCovered = (Time.time - startTime) * speed;
            // Fraction of journey completed = current distance divided by total distance.
            float fracJourney = distCovered / journeyLength;
            // Set our position as a fraction of the distance between the markers.
            cam.transform.position = Vector3.Lerp(cam.position, pos1.position, fracJourney);
        }
	}



	/// <summary>
	/// Plays the touch clip over whatever is already playing, at 0.4 volume.
	/// </summary>
	void Play_ButtonClickSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_touch,0.4f);
	}

	/// <summary>
	/// Waits 0.1 seconds, then puts back the clip saved in Start and plays it on a loop.
	/// </summary>
	IEnumerator waitSeconds()
	{
		yield return new WaitForSeconds (0.1f);

		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play ();
	}
	/// <summary>
	/// Steps to the next bike. shownBike and count advance together, and hiddenBike is the bike
	/// being left. Each branch sets the price, lock and button state for the bike now shown.
	/// </summary>
	public void nextteam()
    {
        Play_ButtonClickSound();
        // Steps forward only while shownBike is below 4, so the furthest index reached is 4, the
        // last of the five bikes.
        if (shownBike < 4||shownBike==0)
        {
            shownBike++;
            back.SetActive(true);
            hiddenBike = shownBike - 1;
            count++;
            // Restarting the timer makes the lerp in Update start over from the camera's current
            // position.
            startTime = Time.time;
            LockedBike.SetActive(false);
            // For example, count 2 with purchasedcar2 at 0 shows the "2,000" price and the Buy
            // button, and hides Play. With the flag at 1 it shows Play instead.
            if (count == 1&&purchasedcar1==0)
            {
                prices.SetActive(true);
                carprice.text = "1,200";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 2nd Level </color>";
                prices.SetActive(true);
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                LockedBike.SetActive(true);
            }
            else if (count == 1 && purchasedcar1 == 1)
            {
                prices.SetActive(false);
                carprice.text = "FREE";
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                LockedBike.SetActive(false);
            }
            else if (count == 2 && purchasedcar2 == 0)
            {
                prices.SetActive(true);
                carprice.text = "2,000";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 4th Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                LockedBike.SetActive(true);
            }
            else if (count == 2 && purchasedcar2 == 1)
            {
                prices.SetActive(false);
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                carprice.text = "FREE";
                LockedBike.SetActive(false);
            }
            else if (count == 3 && purchasedcar3 == 0)
            {
                prices.SetActive(true);
                carprice.text = "3,000";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 6th Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                LockedBike.SetActive(true);
            }
            else if (count == 3 && purchasedcar3 == 1)
            {
                prices.SetActive(false);
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                LockedBike.SetActive(false);
                carprice.text = "FREE";
            }
            else if (count == 4 && purchasedcar4 == 0)
            {
                prices.SetActive(true);
                carprice.text = "4,000";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 8th Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                LockedBike.SetActive(true);
                // Index 4 is the last bike, so the next button is hidden in both of its branches.
                next.SetActive(false);
            }
            else if (count == 4 && purchasedcar4 == 1)
            {
                prices.SetActive(false);
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                carprice.text = "FREE";
                LockedBike.SetActive(false);
                next.SetActive(false);
            }
            // The new bike is activated before the old one is hidden.
            bikes[shownBike].SetActive(true);
            bikes[hiddenBike].SetActive(false);
        }
    }
    /// <summary>
    /// Steps to the previous bike, mirroring nextteam. It does nothing at index 0, so shownBike and
    /// count never go below 0.
    /// </summary>
    public void backteam()
    {
        Play_ButtonClickSound();
        if (shownBike >0)
        {
            
            shownBike--;
            hiddenBike = shownBike + 1;
            count--;
            startTime = Time.time;
            
            // Bike 0 is always free. Here the back button is hidden because no earlier bike
            // exists.
            if (count == 0)
            {
                prices.SetActive(false);
                carprice.text = "FREE";
                back.SetActive(false);
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                LockedBike.SetActive(false);
            }
            else if (count == 1 && purchasedcar1 == 0)
            {
                prices.SetActive(true);
                carprice.text = "1,200";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 2nd Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                LockedBike.SetActive(true);
                // Stepping back from index 4 restores the next button that nextteam hid there.
                next.SetActive(true);
            }
            else if (count == 1 && purchasedcar1 == 1)
            {
                prices.SetActive(false);
                carprice.text = "FREE";
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                LockedBike.SetActive(false);
                next.SetActive(true);
            }
            else if (count == 2 && purchasedcar2 == 0)
            {
                prices.SetActive(true);
                carprice.text = "2,000";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 4th Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                LockedBike.SetActive(true);
                next.SetActive(true);
            }
            else if (count == 2 && purchasedcar2 == 1)
            {
                prices.SetActive(false);
                carprice.text = "FREE";
                buy.gameObject.SetActive(false);
                LockedBike.SetActive(false);
                play.gameObject.SetActive(true);
                next.SetActive(true);
            }
            else if (count == 3 && purchasedcar3 == 0)
            {
                prices.SetActive(true);
                carprice.text = "3,000";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 6th Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                next.SetActive(true);
                LockedBike.SetActive(true);
            }
            else if (count == 3 && purchasedcar3 == 1)
            {
                prices.SetActive(false);
                carprice.text = "FREE";
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                next.SetActive(true);
                LockedBike.SetActive(false);
            }
            else if (count == 4 && purchasedcar4 == 0)
            {
                prices.SetActive(true);
                carprice.text = "4,000";
                unlocktext.text = "This item will automatically Unlocked after <color=red> 8th Level </color>";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
                next.SetActive(true);
                LockedBike.SetActive(true);
            }
            else if (count == 4 && purchasedcar4 == 1)
            {
                prices.SetActive(false);
                carprice.text = "FREE";
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
                next.SetActive(true);
                LockedBike.SetActive(false);
            }
            bikes[shownBike].SetActive(true);
            bikes[hiddenBike].SetActive(false);
        }
    }
	/// <summary>
	/// Only opens the not-enough screen and hides the main canvas. Nothing is bought or stored.
	/// </summary>
	public void buyflycar()
	{
		notEnoughscr.SetActive (true);
		maincanvas.enabled = false;


	}
	/// <summary>
	/// Compares the cached score with the price of the shown bike. For example, 1500 at count 1
	/// passes the 1200 check and opens the buy canvas, but 1500 at count 2 fails the 2000 check and
	/// opens the not-enough screen instead. At count 0 it only swaps Buy for Play.
	/// </summary>
	public void bikeselect()
	{
		Play_ButtonClickSound ();
        if (count == 0)
        {
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
        }

        else if (count == 1 && scorecount >= 1200)
        {
            buyCarCanv.SetActive(true);
            maincanvas.enabled = false;
        }
        else if (count == 2 && scorecount >= 2000)
        {
            buyCarCanv.SetActive(true);
            maincanvas.enabled = false;
        }
        else if (count == 3 && scorecount >= 3000)
        {
            buyCarCanv.SetActive(true);
            maincanvas.enabled = false;
        }
        else if (count == 4 && scorecount >= 4000)
        {
            buyCarCanv.SetActive(true);
            maincanvas.enabled = false;
        }
        else
        {
            notEnoughscr.SetActive(true);
            maincanvas.enabled = false;
        }
    }
	/// <summary>
	/// Buys the bike at index count. The price is taken away from the stored score and read back,
	/// so 2500 at count 1 becomes 1300, both in PlayerPrefs and in the score text. This method does
	/// not compare the score with the price; bikeselect does that before it opens the buy canvas.
	/// Count 0 matches no branch, so only the buy canvas closes.
	/// </summary>
	public void BUYCAR()
	{
		Play_ButtonClickSound ();
		// Reloading from PlayerPrefs makes the deduction start from the saved total rather than
		// from a cached value.
		scorecount = PlayerPrefs.GetInt ("TotalScore");
		purchasedcar1 = PlayerPrefs.GetInt ("car1");
		buyCarCanv.SetActive (false);
		if (count == 1)
		{
			PlayerPrefs.SetInt ("car1", 1);
			purchasedcar1 = PlayerPrefs.GetInt ("car1");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 1200);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			maincanvas.enabled = true;
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 2)
        {
            PlayerPrefs.SetInt ("car2", 1);
			purchasedcar2 = PlayerPrefs.GetInt ("car2");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 2000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			maincanvas.enabled = true;
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 3)
        {
            PlayerPrefs.SetInt ("car3", 1);
			purchasedcar3 = PlayerPrefs.GetInt ("car3");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 3000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			maincanvas.enabled = true;
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 4)
        {
			PlayerPrefs.SetInt ("car4", 1);
			purchasedcar4 = PlayerPrefs.GetInt ("car4");
			PlayerPrefs.SetInt ("TotalScore", scorecount - 4000);
			scorecount = PlayerPrefs.GetInt ("TotalScore");
			score.text = scorecount.ToString ();
			buy.gameObject.SetActive (false);
			play.gameObject.SetActive (true);
			maincanvas.enabled = true;
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
    }
    
    /// <summary>
    /// Called when a rewarded video finishes. It sets the purchase flag for the shown bike to 1
    /// without changing TotalScore, then refreshes the score text from the saved value. Last, it
    /// closes the not-enough screen and turns the main canvas back on.
    /// </summary>
    public void ifVideoWatched()
    {
        scorecount = PlayerPrefs.GetInt("TotalScore");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        buyCarCanv.SetActive(false);
        if (count == 1)
        {
            PlayerPrefs.SetInt("car1", 1);
            purchasedcar1 = PlayerPrefs.GetInt("car1");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 2)
        {
            PlayerPrefs.SetInt("car2", 1);
            purchasedcar2 = PlayerPrefs.GetInt("car2");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 3)
        {
            PlayerPrefs.SetInt("car3", 1);
            purchasedcar3 = PlayerPrefs.GetInt("car3");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 4)
        {
            PlayerPrefs.SetInt("car4", 1);
            purchasedcar4 = PlayerPrefs.GetInt("car4");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 5)
        {
            PlayerPrefs.SetInt("car5", 1);
            purchasedcar1 = PlayerPrefs.GetInt("car5");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 6)
        {
            PlayerPrefs.SetInt("car6", 1);
            purchasedcar2 = PlayerPrefs.GetInt("car6");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            prices.SetActive(false);
            LockedBike.SetActive(false);
        }
        if (count == 7)
        {
            PlayerPrefs.SetInt("car7", 1);
            purchasedcar1 = PlayerPrefs.GetInt("car7");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
        }
        if (count == 8)
        {
            PlayerPrefs.SetInt("car8", 1);
            purchasedcar1 = PlayerPrefs.GetInt("car8");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
        }
        notEnoughscr.SetActive(false);
        maincanvas.enabled = true;
    }
    /// <summary>
    /// Runs when the rewarded video is skipped or fails. No points are given, and a bike already
    /// owned stays owned. Afterwards the not-enough screen is closed and the main canvas restored.
    /// </summary>
    public void ifVideoNotWatched()
    {
        scorecount = PlayerPrefs.GetInt("TotalScore");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        buyCarCanv.SetActive(false);
        // Only car1 is reloaded above. For bikes 2 to 4 the check uses the flags cached in Start
        // or by a purchase made during this visit.
        if (count == 1 && purchasedcar1 == 0)
        {
            PlayerPrefs.SetInt("car1", 0);
            purchasedcar1 = PlayerPrefs.GetInt("car1");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        if (count == 2 && purchasedcar2 == 0)
        {
            PlayerPrefs.SetInt("car2", 0);
            purchasedcar2 = PlayerPrefs.GetInt("car2");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        if (count == 3 && purchasedcar3 == 0)
        {
            PlayerPrefs.SetInt("car3", 0);
            purchasedcar3 = PlayerPrefs.GetInt("car3");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        if (count == 4 && purchasedcar4 == 0)
        {
            PlayerPrefs.SetInt("car4", 0);
            purchasedcar4 = PlayerPrefs.GetInt("car4");
            scorecount = PlayerPrefs.GetInt("TotalScore");
            score.text = scorecount.ToString();
            buy.gameObject.SetActive(true);
            play.gameObject.SetActive(false);
        }
        notEnoughscr.SetActive(false);
        maincanvas.enabled = true;
    }
	/// <summary>
	/// Plays the click and asks for the rewarded video. The result arrives in AdCallbackhanler.
	/// </summary>
	public void watchVideo ()
    {
        Play_ButtonClickSound();
        ShowAd("rewardedVideo");
    }

	/// <summary>
	/// When the rewardedVideo placement is ready, it is shown with AdCallbackhanler as the result
	/// callback. If not, the popup replaces the not-enough screen and the main canvas stays hidden
	/// until popupok.
	/// </summary>
	public void ShowAd (string zone = "rewardedVideo")
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhanler;

		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show ("rewardedVideo", options);
		} 
		else
		{
			popup.SetActive (true);
			notEnoughscr.SetActive(false);
			maincanvas.enabled = false;
		}
	}


	/// <summary>
	/// Finished grants the bike. Skipped and Failed both go to ifVideoNotWatched, so the bike stays
	/// as it was.
	/// </summary>
	private void AdCallbackhanler(ShowResult result)
	{
		switch (result) 
		{
				case ShowResult.Finished:
				{
	            	ifVideoWatched ();
	            	break;
				}


				case ShowResult.Skipped:
				{
					Debug.Log ("Ad Skipped");
	            	ifVideoNotWatched ();
					break;
				}

				case ShowResult.Failed:
				{
					Debug.Log ("Ad failed");
					ifVideoNotWatched ();
					break;
				}
		}
	}
	/// <summary>
	/// Grants the same reward as a Finished result.
	/// </summary>
	void onRewardedVideoCompleted() 
	{
		ifVideoWatched ();
	}

	/// <summary>
	/// Closes both the not-enough screen and the popup, then shows the main canvas again.
	/// </summary>
	public void popupok()
	{
		notEnoughscr.SetActive (false);
		popup.SetActive (false);
		maincanvas.enabled = true;

	}

	/// <summary>
	/// Declines the purchase. The buy canvas closes and nothing is stored.
	/// </summary>
	public void DNTBUYCAR()
	{
		Play_ButtonClickSound ();
		buyCarCanv.SetActive (false);
		maincanvas.enabled = true;
	}
	/// <summary>
	/// Closes both the not-enough screen and the buy canvas, then shows the main canvas.
	/// </summary>
	public void OK()
	{
		Play_ButtonClickSound ();
		notEnoughscr.SetActive (false);
		buyCarCanv.SetActive (false);

		maincanvas.enabled = true;
	}
	/// <summary>
	/// Requests the level scene first; the remaining lines still run in this call. On an Android
	/// device it tries a video ad first, then an interstitial if that is ready, and otherwise shows
	/// the other network's ad and loads the next one.
	/// </summary>
	public void playlevel()
	{
		Play_ButtonClickSound();
		Application.LoadLevel("crazylevelscene");
		Time.timeScale = 1;
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			if (Advertisement.IsReady("video"))
			{
				Advertisement.Show("video");
			}
			
			else
			{
				if (admob.Admob.Instance().isInterstitialReady())
				{
					admob.Admob.Instance().showInterstitial();
				}
				else
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
				}
			}
		}


	}

    
}
