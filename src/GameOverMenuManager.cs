/*
 * Fills the game-over screen from PlayerPrefs and runs an Audience Network interstitial alongside
 * it. Start and OnEnable both read the saved mode, pick the best and current score keys for
 * classic (0) or distance (1), write them and the total coins into the texts, and show the unlock
 * button only when total coins reach 100. Awake creates and starts loading the interstitial. Its
 * load callback sets isLoaded, and each OnEnable then either shows the ad or asks for another
 * load. Update mirrors the static MenuHelper.isRewardVideoLoaded flag onto the earn button every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using AudienceNetwork;

public class GameOverMenuManager : MonoBehaviour
{


	/// <summary>
	/// butUnlock is visible only when total coins are 100 or more; butEarn follows reward video
	/// readiness each frame.
	/// </summary>
	public GameObject butUnlock;
	public GameObject butEarn;

	public  Text bestText;

	public  Text currCoinsText;

	public  Text currCoinsTextBlk;

	public  Text totCoinsText;

	/// <summary>
	/// Created once in LoadInterstitial from Awake and disposed in OnDestroy; ShowInterstitial
	/// dereferences it without a null check, so Awake must run first.
	/// </summary>
	private InterstitialAd interstitialAd;

	/// <summary>
	/// Set true only by the InterstitialAdDidLoad delegate and cleared right after Show, so one
	/// load yields at most one display.
	/// </summary>
	private bool isLoaded;

	void Awake ()
	{
		LoadInterstitial ();

	}



	// Use this for initialization
	void Start ()
	{


		int currMode = PlayerPrefs.GetInt (MenuHelper.KEY_CURR_MODE);
		int best = 0;
		int curr = 0;

		// Any other mode value, such as practice, leaves best and curr at 0, so the screen shows
		// "0".
		switch (currMode) {
		case 0://classic mode
				
			best = PlayerPrefs.GetInt (MenuHelper.KEY_HIGHCOINS);
			curr = PlayerPrefs.GetInt (MenuHelper.KEY_CURRCOINS);

			break;

		case 1:
				
			best = PlayerPrefs.GetInt (MenuHelper.KEY_DIST_HIGHCOINS);
			curr = PlayerPrefs.GetInt (MenuHelper.KEY_DIST_CURRCOINS);
	

			break;
		}

		// Concatenating with string.Empty turns the int into text, e.g. 42 becomes "42".
		updateText (bestText, string.Empty + best);
		updateText (currCoinsText, string.Empty + curr);
		updateText (currCoinsTextBlk, string.Empty + curr);

		int tot = PlayerPrefs.GetInt (MenuHelper.KEY_TOTALCOINS);
		updateText (totCoinsText, string.Empty + tot);
		butUnlock.SetActive (false);
		// Threshold check: 99 total coins keeps the button hidden, 100 shows it.
		if (tot >= 100) {
			butUnlock.SetActive (true);
		}


	}

	void OnEnable ()
	{
		int currMode = PlayerPrefs.GetInt (MenuHelper.KEY_CURR_MODE);
		int best = 0;
		int curr = 0;

		switch (currMode) {
		case 0://classic mode
				
			best = PlayerPrefs.GetInt (MenuHelper.KEY_HIGHCOINS);
			curr = PlayerPrefs.GetInt (MenuHelper.KEY_CURRCOINS);
			break;

		case 1://distance mode
				
			best = PlayerPrefs.GetInt (MenuHelper.KEY_DIST_HIGHCOINS);
			curr = PlayerPrefs.GetInt (MenuHelper.KEY_DIST_CURRCOINS);
			break;
		}

		updateText (bestText, string.Empty + best);
		updateText (currCoinsText, string.Empty + curr);
		updateText (currCoinsTextBlk, string.Empty + curr);

		int tot = PlayerPrefs.GetInt (MenuHelper.KEY_TOTALCOINS);
		updateText (totCoinsText, string.Empty + tot);
		if (tot >= 100) {
			butUnlock.SetActive (true);
		} else {
			butUnlock.SetActive (false);
		}

		// Runs on every enable; with no loaded ad it only requests one, so a later enable can show
		// it.
		ShowInterstitial ();



	}
	// Update is called once per frame
	void Update ()
	{
		if (MenuHelper.isRewardVideoLoaded) {

			butEarn.SetActive (true);
		} else {
			butEarn.SetActive (false);
		}
	}

	public void updateText (Text text, string s)
	{
		text.text = s;
	}


	public void LoadInterstitial ()
	{
		// 1. Initialize the Interstitial Ad
		this.interstitialAd = new InterstitialAd ("YOUR_PLACEMENT_ID");

		// 2. Register the ad with this gameObject so the ad events will
		//    be sent back via the delegates below
		this.interstitialAd.Register (this.gameObject);

		// 3. Setting up delegates to listen for ad events
		this.interstitialAd.InterstitialAdDidLoad = (delegate () {
			Debug.Log ("Interstitial ad loaded.");
			isLoaded = true;

		}
		);
		this.interstitialAd.InterstitialAdDidFailWithError = (delegate (string error) {
			Debug.Log ("Interstitial ad failed to load with error: " + error);
		});


		this.interstitialAd.InterstitialAdWillLogImpression = (delegate () {
			Debug.Log ("Interstitial ad logged impression.");
		});
		this.interstitialAd.InterstitialAdDidClick = (delegate () {
			Debug.Log ("Interstitial ad clicked.");
		});



		// 4. Initiate loading the ad
		this.interstitialAd.LoadAd ();
	
	}

	public void ShowInterstitial ()
	{
		// Trace: first enable finds isLoaded false and loads; after the callback, the next enable
		// shows and clears the flag; the one after that loads again.
		if (isLoaded) {
			this.interstitialAd.Show ();
			isLoaded = false;
		} else {
			interstitialAd.LoadAd ();
		}




	}

	void OnDestroy ()
	{
		// Dispose of interstitial ad when the scene is destroyed
		if (this.interstitialAd != null) {
			this.interstitialAd.Dispose ();
		}

		Debug.Log ("InterstitialAdTest was destroyed!");

	}

	public void achievements ()
	{
		// Opens the achievements UI of whichever social platform is active, which
		// MenuHelper.playGamesSetup activates when the network is reachable.
		Social.ShowAchievementsUI ();
	}

	


}
