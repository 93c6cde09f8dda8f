/*
 * Switches the game's UI panels and wires up sign-in, ads and audio. Each show method activates
 * one panel and deactivates the rest. KEY_MODE records the last mode started so replay can reopen
 * it. Start initialises the ad SDK, shows the splash (which also starts Play Games sign-in),
 * applies the saved mute setting and prepares the rewarded video. A coroutine then swaps the
 * splash for the main menu after 2.5 seconds. The ad plugin calls methods on this GameObject by
 * name; these keep the static isRewardVideoLoaded flag current and grant 50 coins per completed
 * video.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/*
 * This is a utility class which manages all the UI chages. This class
 * also manages ads, audio, game services thus follow singleton design 
 * pattern.
 *
 **/
public class MenuHelper : MonoBehaviour
{
	/**
  * Various game modes of the game.
  */
	public int KEY_MODE = -1;

	/*Public references to all UI components*/
	public GameObject menu;

	/// <summary>
	/// Each mode panel has a hint panel that is shown in its place until the matching KEY_NEW_*
	/// preference is 1.
	/// </summary>
	public GameObject classic;

	public GameObject classicHint;

	public GameObject distance;

	public GameObject distanceHint;

	public GameObject practice;

	public GameObject gameOverMenu;

	public GameObject settingsMenu;

	public GameObject ballSelectorMenu;

	public GameObject arenaSelectorMenu;

	public GameObject ballClassic;

	public GameObject splash;

	public GameObject helpManager;

	public GameObject butEarn;

	public Text totCoinsText;

	public Text gameOverTotCoinsText;

	/// <summary>
	/// Static so GameOverMenuManager can read it without a reference; only the ad callbacks in this
	/// class write it.
	/// </summary>
	public static bool isRewardVideoLoaded = false;


	/*
	 * KEYS for simple player pref for the game
	 */
	public static string KEY_CURR_MODE= "currentMode";

	public static string KEY_HIGHCOINS = "highCoins";

	public static string KEY_CURRCOINS = "currCoins";//currency of the game

	public static string KEY_TOTALCOINS = "totalCoins";

	public static string KEY_TOTAL_JUMPS = "totalJumps";

	/// <summary>
	/// The distance best and current values are stored apart from the classic ones; the total coins
	/// are the same for both modes.
	/// </summary>
	public static string KEY_DIST_HIGHCOINS = "distHighCoins";

	public static string KEY_DIST_CURRCOINS = "distCurrCoins";//currency of the game

	public static string KEY_DIST_TOTALCOINS = "totalCoins";

	public static string KEY_CHARACTER = "character";

	/// <summary>
	/// 0 means sound on and any other value pauses the AudioListener; a missing key reads as 0, so
	/// sound starts on.
	/// </summary>
	public static string KEY_SYSTEM_SOUND = "system_sound";

	public static string KEY_NEW_DISTANCE = "new_distance";

	public static string KEY_NEW_CLASSIC = "new_classic";

	/*ads references*/
	string walletElementName = "Gold Coins";

	/// <summary>
	/// The same walletElementName is passed to the wallet, the reward video and the plugin so they
	/// all refer to one currency element.
	/// </summary>
	WalletElement walletElement1;

	RewardVideo rewardVideo;

	/// <summary>
	/// Created in setupRewardVideos during Start; the ad callbacks, OnApplicationPause and
	/// playRewardAd all dereference it.
	/// </summary>
	VMAXPlugin vmaxPlugin;

	/// <summary>
	/// All three effects play together when a reward video completes.
	/// </summary>
	public ParticleSystem sparkleEffect;
	public ParticleSystem sparkleEffect1;
	public ParticleSystem sparkleEffect2;



	// Use this for initialization
	void Awake ()
	{
		// Caps rendering at 60 frames per second for the whole app.
		Application.targetFrameRate = 60;
		 
	}

	void Start ()
	{
		// The SDK is initialised before setupRewardVideos builds plugin objects that depend on it.
		VMAXPlugin.initVmaxSdk ();
		// playSplash also begins Play Games sign-in and schedules the switch to the main menu.
		playSplash ();
		getAudioVal ();

		// adding ad events on this game object to receive the callbacks
		setupRewardVideos ();

	}

	//init all the UI to disable state
	public void init ()
	{
		splash.SetActive (false);

		menu.SetActive (true);

		// Refreshes the coin total each time the main menu is shown, including returns through
		// back().
		totCoinsText.text = string.Empty + PlayerPrefs.GetInt (KEY_TOTALCOINS);

		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (false);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);
		// helpManager is closed only here; the play and open methods leave it as it is.
		helpManager.SetActive (false);
	}

	void Update ()
	{
		// Checked every frame, so the earn button appears or disappears as soon as an ad callback
		// changes the flag.
		if (isRewardVideoLoaded) {
				
			butEarn.SetActive (true);
		} else {
			butEarn.SetActive (false);
		}

	}


	//show practice mode
	public void playPractice ()
	{
		
		// 2 marks practice; replay uses this value to reopen the same mode.
		KEY_MODE = 2;
		menu.SetActive (false);
		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (true);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);
	}

	//show classic mode
	public void playClassic ()
	{
		KEY_MODE = 0;

		menu.SetActive (false);
		// GetInt returns 0 for a missing key, so the hint shows until KEY_NEW_CLASSIC has been
		// stored as 1.
		if (PlayerPrefs.GetInt (KEY_NEW_CLASSIC) == 1) {
			classic.SetActive (true);
			classicHint.SetActive (false);
		} else {
			classic.SetActive (false);
			classicHint.SetActive (true);
		}


		

		distance.SetActive (false);
		practice.SetActive (false);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);
	}

	public void playDistance ()
	{
		KEY_MODE = 1;
		menu.SetActive (false);
		classic.SetActive (false);

		if (PlayerPrefs.GetInt (KEY_NEW_DISTANCE) == 1) {

			distance.SetActive (true);
			distanceHint.SetActive (false);
		} else {
			distanceHint.SetActive (true);
			distance.SetActive (false);
		}
		practice.SetActive (false);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);

	}

	//open gameOverMAin Menu
	public void gameOver ()
	{
		menu.SetActive (false);
		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (false);

		gameOverMenu.SetActive (true);

		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);
	}

	//BUTTON EVENT FOR REPLAY CURRENT MODE
	public void replay ()
	{
		// KEY_MODE starts at -1, so replay before any mode was started does nothing.
		if (KEY_MODE == 0) {
			playClassic ();
		} else if (KEY_MODE == 1) {
			playDistance ();
		} else if (KEY_MODE == 2) {
			playPractice ();
		}
	}

	//BUTTON EVENT FOR SHOWING SETTINGS
	public void openSettings ()
	{
		menu.SetActive (false);
		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (false);
		gameOverMenu.SetActive (false);

		settingsMenu.SetActive (true);

		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);
	}

	//BUTTON EVENT FOR SHOWING BALL SELECTOR MENU
	public void openBallSelector ()
	{
		menu.SetActive (false);
		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (false);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);

		ballSelectorMenu.SetActive (true);

		arenaSelectorMenu.SetActive (false);
	}

	//BUTTON EVENT FOR SHOWING ARENA SELECTOR MENU
	public void openArenaSelector ()
	{
		menu.SetActive (false);
		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (false);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);

		arenaSelectorMenu.SetActive (true);
	}

	public void handleHelp ()
	{
		// Toggles the help overlay without touching the other panels.
		if (helpManager.activeSelf) {
			helpManager.SetActive (false);
		} else {
			helpManager.SetActive (true);
		}
	}

	//BUTTON EVENT FOR SHOWING SETTINGS
	public void handleSettings ()
	{
		
		if (settingsMenu.activeSelf) {
			settingsMenu.SetActive (false);
		} else {
			settingsMenu.SetActive (true);
		}

	}

	//BUTTON EVENT TO RETURN TO MAIN MENU
	public void back ()
	{
		init ();
	}

	//SETUP PLAY GAMES AUTHENTICATION
	public void playGamesSetup ()
	{
		// Offline, Play Games is neither configured nor activated, so the Social calls use Unity's
		// default platform.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
			            Builder ()
					.EnableSavedGames ()
					.RequireGooglePlus ()
					.Build ();

			// The configuration must be set before Activate so that saved games and the Google+
			// requirement apply.
			PlayGamesPlatform.InitializeInstance (config);

			PlayGamesPlatform.DebugLogEnabled = true;
			//ACTIVATES THE GOOGLE PLAY GAMES PLATFORM
			PlayGamesPlatform.Activate ();
			// The sign-in result is only logged; nothing else depends on it.
			Social.localUser.Authenticate ((bool success) => {
				//DEBUG
				Debug.Log (success);
			});

		}
	}

	//BUTTON EVENT FOR DISPLAYING LEADERBOARDS
	public void showLeaderBoard ()
	{
		Social.ShowLeaderboardUI ();
	}

	//SHOW ADS
	public void setupAds ()
	{

		// If no ad is ready, nothing is shown and nothing is retried.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();

		}


	}

	//PLAY SPLASH ANIMATION
	private void playSplash ()
	{
		splash.SetActive (true);
		menu.SetActive (false);
		classic.SetActive (false);
		distance.SetActive (false);
		practice.SetActive (false);
		gameOverMenu.SetActive (false);
		settingsMenu.SetActive (false);
		ballSelectorMenu.SetActive (false);
		arenaSelectorMenu.SetActive (false);
			

		playGamesSetup ();
		StartCoroutine (stopSplash ());

	}

	//STOP SPLASH ANIMATION
	private IEnumerator stopSplash ()
	{
		// After 2.5 seconds the main menu replaces the splash, and the music starts.
		yield return new WaitForSeconds (2.5f);
		init ();
		playAudio ();

	}

	//PLAY AUDIO
	private void playAudio ()
	{

		AudioSource aud;

		aud = GetComponent<AudioSource> ();


		aud.Play ();
		// Play(ulong) takes a delay in samples at 44.1 kHz, so 44100 means about one second.
		aud.Play (44100);
	}

	//GET SYSTEM AUDIO SETTINGS
	private void getAudioVal ()
	{
		int val = PlayerPrefs.GetInt (KEY_SYSTEM_SOUND);
		if (val == 0) {
			AudioListener.pause = false;
		} else {
			AudioListener.pause = true;
		}

	}

	/*SETUP VIDEO ADS AND WALLET FUNCTIONS*/
	private void setupRewardVideos ()
	{
		// Callback handler names are set to this GameObject's name so the native plugins deliver
		// events to the public methods below.
		walletElement1 = new WalletElement (walletElementName);
		walletElement1.setCallbackHandlerName (this.gameObject.name);
		walletElement1.setWalletListener ();

		rewardVideo = new RewardVideo (walletElementName);
		rewardVideo.setDelegate ();
		rewardVideo.setCallbackHandlerName (this.gameObject.name);

		vmaxPlugin = new VMAXPlugin ("YOUR_ADSPOT_ID", VMAXPlugin.UX_INTERSTITIAL, false);
		vmaxPlugin.setAppOrientation (VMAXPlugin.ORIENTATION_PORTRAIT);
		vmaxPlugin.setCallbackHandlerName (this.gameObject.name);
		vmaxPlugin.setRequestCode (3);
		vmaxPlugin.setAdListener ();
		vmaxPlugin.initRewardedVideo (walletElementName);
		// Starts caching the first rewarded video; success arrives through adViewDidCacheAd.
		vmaxPlugin.cacheAd ();

	}

	/// <summary>
	/// Any load or cache failure clears the flag, hiding the earn button, and asks for another
	/// cache.
	/// </summary>
	public void didFailedToLoadAd (string requestCode)
	{
		isRewardVideoLoaded = false;
		vmaxPlugin.cacheAd ();
	}

	public void adViewDidCacheAd (string requestCode)
	{
		Debug.Log ("Reward ad cached");
		// Either the cache or the load callback marks the video as available.
		isRewardVideoLoaded = true;
	}

	public void adViewDidLoadAd (string requestCode)
	{
		Debug.Log ("Reward ad loaded");
		isRewardVideoLoaded = true;
	}

	public void didFailedToCacheAd (string requestCode)
	{

		isRewardVideoLoaded = false;
		vmaxPlugin.cacheAd ();
	}

	/// <summary>
	/// These handlers are empty receivers for plugin events that need no action.
	/// </summary>
	public void onVideoCompleted (string requestCode)
	{
	}

	public void didInteractWithAd (string requestCode)
	{
	}

	public void willDismissAd (string requestCode)
	{
	}

	public void willLeaveApp (string requestCode)
	{
	}

	public void willPresentAd (string requestCode)
	{
	}

	public void onUpdateVirtualCurrency (string virtualCurrency)
	{
	}

	public void onUpdateFailedVirtualCurrency (string failedmsg)
	{
	}

	public void onRewardVideoPlaybackError (string error)
	{
		// Playback errors and interruptions ask for a new cache so another video can be requested.
		vmaxPlugin.cacheAd ();
	}

	public void onRewardVideoInterrupted (string message)
	{
		vmaxPlugin.cacheAd ();
	}

	public void onRewardVideoCompleted (string reward)
	{
		sparkleEffect.Play ();
		sparkleEffect1.Play ();
		sparkleEffect2.Play ();
		// Adds 50 to the shared total, e.g. 120 becomes 170, then writes it to both the main menu
		// and the game-over coin texts.
		int val = PlayerPrefs.GetInt (KEY_TOTALCOINS) + 50;
		PlayerPrefs.SetInt (KEY_TOTALCOINS, val);

		updateText (gameOverTotCoinsText, string.Empty + val);
		updateText (totCoinsText, string.Empty + val);

		vmaxPlugin.cacheAd ();
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Passes app pause and resume to the ad plugin.
		if (pauseStatus == true)
			vmaxPlugin.onPause ();
		else
			vmaxPlugin.onResume ();
	}


	void OnApplicationQuit ()
	{
	}

	/*BUUTON TO SHOW REWARD VIDEO*/
	public void playRewardAd ()
	{

		vmaxPlugin.showAd ();
	}


	/*FUNCTION TO UPDATE THE COINS TEXT*/
	public void updateText (Text text, string s)
	{
		text.text = s;
	}





}
