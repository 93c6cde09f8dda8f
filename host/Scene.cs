// The game's scene, built in code as Unity's scene file and inspector would build it: every
// object that the scripts name, with each public field wired. host/ and tests/ build it here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// The shop's order, which CharSelector stores and spriteList follows.
	/// </summary>
	static readonly string[] balls = {
		"football", "basketball", "stone", "volley", "tennis", "bowling", "billiard",
		"baseball", "dog", "cow", "pig", "tiger", "monkey", "panda"
	};
	static readonly string[] arenaNames = { "tree", "moon", "diwali", "halloween" };

	public MenuHelper menuHelper;
	public ClassicBallController classic;
	public DistanceBallController distance;
	public PlatformGenerator platforms;
	public PracticeBallController practice;
	public GameOverMenuManager gameOver;
	public settingsManager settings;
	public CharSelector ballShop;
	public ArenaSelector arenaShop;
	public GameObject[] screens;

	/// <summary>
	/// The hint screens' full-screen buttons, as their OnClick is wired in the scene.
	/// </summary>
	public Dictionary<GameObject, Action> hintButtons = new Dictionary<GameObject, Action> ();

	/// <summary>
	/// Starts the game afresh, with these values already stored, as on a new launch.
	/// </summary>
	public Scene (params (string key, int value)[] stored)
	{
		// Static fields outlive a Scene, so each one puts back the values a fresh launch begins
		// with; a test would otherwise inherit the last test's dead ball or loaded video.
		Engine.Reset ();
		MenuHelper.isRewardVideoLoaded = false;
		ClassicBallController.isAlive = true;
		DistanceBallController.isAlive = true;
		// Written before any script is added, so a script that reads prefs as it starts sees them.
		// A repeated key keeps its last value.
		foreach ((string key, int value) in stored)
			PlayerPrefs.SetInt (key, value);

		GameObject camera = Make ("Main Camera", null, 0, 0, -10);
		camera.AddComponent<Camera> ();
		GameObject helper = Make ("MenuHelper", null);
		helper.AddComponent<AudioSource> ();
		GameObject background = Make ("background", null);
		background.AddComponent<BackgroundManager> ();
		// Built in arenaNames order, which is the index ArenaSelector stores. Only tree, the
		// first, starts visible.
		GameObject[] arenas = arenaNames.Select (n => Show (Make (n, background), n).gameObject).ToArray ();
		foreach (GameObject arena in arenas.Skip (1))
			arena.SetActive (false);

		GameObject splash = Make ("splash", null);
		Picture ("logo", splash);
		GameObject menu = Make ("menu", null);
		Text totCoins = Label ("totCoins", menu, "0");
		// Only the last object is kept, so butEarn must stay the last name.
		GameObject butEarn = Buttons (menu, "playPractice", "playClassic", "playDistance", "openBallSelector",
			                     "openArenaSelector", "openSettings", "handleHelp", "showLeaderBoard", "setupAds", "butEarn").Last ();
		GameObject classicHint = Make ("classicHint", null);
		Picture ("classic help", classicHint);
		GameObject distanceHint = Make ("distanceHint", null);
		Picture ("distance help", distanceHint);
		GameObject helpManager = Make ("helpManager", null);
		Label ("help", helpManager, "TAP THE BALL TO KEEP IT UP");
		Buttons (helpManager, "handleHelp");

		GameObject practiceScreen = Make ("practice", null);
		Buttons (practiceScreen, "back", "gameOver");
		GameObject practiceBall = Ball ("ball", practiceScreen);
		practice = practiceBall.AddComponent<PracticeBallController> ();
		practice.ball = practiceBall;

		// Both modes share one list in the shop's order, so a stored character picks the same ball
		// in each.
		Sprite[] sprites = balls.Select (n => new Sprite { name = n }).ToArray ();
		// Made before the mode screens, because both controllers point at it.
		GameObject gameOverMenu = Make ("gameOverMenu", null);

		GameObject classicScreen = Make ("classic", null);
		GameObject classicBall = Ball ("ball", classicScreen);
		classic = classicBall.AddComponent<ClassicBallController> ();
		classic.ball = classicBall;
		classic.bottomWall = Make ("bottomWall", classicScreen, 0, -6);
		classic.classic = classicScreen;
		classic.gameOverMenu = gameOverMenu;
		classic.timerHint = Picture ("timerHint", classicScreen).gameObject;
		classic.timerText = Label ("timer", classicScreen, "3");
		classic.currCoinsText = Label ("coins", classicScreen, "0");
		classic.spriteList = sprites;
		classic.dieEffect = Effect ("dieEffect", classicScreen);
		classic.dieEffect1 = Effect ("dieEffect1", classicScreen);

		GameObject distanceScreen = Make ("distance", null);
		GameObject distanceBall = Ball ("ball", distanceScreen);
		distance = distanceBall.AddComponent<DistanceBallController> ();
		distance.ball = distanceBall;
		// A child of the camera, so it rises with it. While the camera stays at z -10, local z 10
		// puts the wall at world z 0, the ball's plane.
		distance.bottomWall = Make ("bottomWall", camera, 0, -6, 10);
		distance.distance = distanceScreen;
		distance.gameOverMenu = gameOverMenu;
		distance.timerHint = Picture ("timerHint", distanceScreen).gameObject;
		distance.timerText = Label ("timer", distanceScreen, "3");
		distance.spriteList = sprites;
		distance.dieEffect = Effect ("dieEffect", distanceScreen);
		distance.dieEffect1 = Effect ("dieEffect1", distanceScreen);
		// These are inspector values. The distance tests' heights and enemy hits depend on them.
		distance.VERTICAL_FORCE = 1000;
		distance.HORIZONTAL_FORCE = 50;
		// The generator sits on the distance ball itself, not on an object of its own.
		platforms = distanceBall.AddComponent<PlatformGenerator> ();
		platforms.mainCamera = camera;
		platforms.currCoinsText = Label ("score", distanceScreen, "0");
		platforms.generationPoint = Make ("generationPoint", distanceScreen).transform;
		// Index 5, for example, gives "moon 2 platform".
		platforms.platforms = Enumerable.Range (0, 8).Select (Platform).ToArray ();
		globalManager manager = Make ("globalManager", null).AddComponent<globalManager> ();
		manager.mainCamera = camera;
		manager.cameraTarget = distanceBall;
		// This is the same label the generator writes the score to.
		manager.scoreObject = platforms.currCoinsText.gameObject;

		gameOver = gameOverMenu.AddComponent<GameOverMenuManager> ();
		gameOver.bestText = Label ("best", gameOverMenu, "0");
		gameOver.currCoinsText = Label ("score", gameOverMenu, "0");
		gameOver.currCoinsTextBlk = Label ("score shadow", gameOverMenu, "0");
		gameOver.totCoinsText = Label ("totCoins", gameOverMenu, "0");
		// butUnlock must stay the last name, as butEarn does above.
		gameOver.butUnlock = Buttons (gameOverMenu, "replay", "back", "achievements", "showLeaderBoard", "butUnlock").Last ();
		gameOver.butEarn = Buttons (gameOverMenu, "butEarn") [0];

		GameObject settingsMenu = Make ("settingsMenu", null);
		settings = settingsMenu.AddComponent<settingsManager> ();
		settings.soundText = Label ("sound", settingsMenu, "SOUND");
		Buttons (settingsMenu, "setSystemAudio", "back");

		GameObject ballSelectorMenu = Make ("ballSelectorMenu", null);
		ballShop = ballSelectorMenu.AddComponent<CharSelector> ();
		// In balls order, so items [i] and the named fields below match stored character i, for
		// example 1 for basketball.
		Image[] items = balls.Select (n => Picture (n, ballSelectorMenu)).ToArray ();
		ballShop.footBall = items [0];
		ballShop.basketBall = items [1];
		ballShop.stoneBall = items [2];
		ballShop.volleyBall = items [3];
		ballShop.tennisBall = items [4];
		ballShop.bowlBall = items [5];
		ballShop.bilBall = items [6];
		ballShop.baseBall = items [7];
		ballShop.dog = items [8];
		ballShop.cow = items [9];
		ballShop.pig = items [10];
		ballShop.tiger = items [11];
		ballShop.monkey = items [12];
		ballShop.panda = items [13];
		// The first lock is hidden, not removed, so unlocks [i] still lines up with items [i].
		ballShop.unlocks = Locks (items);
		ballShop.totCoinsText = Label ("coins", ballSelectorMenu, "0");
		Buttons (ballSelectorMenu, "back");

		GameObject arenaSelectorMenu = Make ("arenaSelectorMenu", null);
		arenaShop = arenaSelectorMenu.AddComponent<ArenaSelector> ();
		Image[] arenaItems = arenaNames.Select (n => Picture (n, arenaSelectorMenu)).ToArray ();
		arenaShop.treeUnlock = arenaItems [0];
		arenaShop.moonUnlock = arenaItems [1];
		arenaShop.diwaliUnlock = arenaItems [2];
		arenaShop.hallowUnlock = arenaItems [3];
		arenaShop.unlocks = Locks (arenaItems);
		// These are the background objects built above, not copies.
		arenaShop.arenas = arenas;
		arenaShop.totCoinsText = Label ("coins", arenaSelectorMenu, "0");
		Buttons (arenaSelectorMenu, "back");

		menuHelper = helper.AddComponent<MenuHelper> ();
		menuHelper.menu = menu;
		menuHelper.classic = classicScreen;
		menuHelper.classicHint = classicHint;
		menuHelper.distance = distanceScreen;
		menuHelper.distanceHint = distanceHint;
		menuHelper.practice = practiceScreen;
		menuHelper.gameOverMenu = gameOverMenu;
		menuHelper.settingsMenu = settingsMenu;
		menuHelper.ballSelectorMenu = ballSelectorMenu;
		menuHelper.arenaSelectorMenu = arenaSelectorMenu;
		menuHelper.ballClassic = classicBall;
		menuHelper.splash = splash;
		menuHelper.helpManager = helpManager;
		menuHelper.butEarn = butEarn;
		menuHelper.totCoinsText = totCoins;
		// This is the game over label, so a reward updates the coins on both screens.
		menuHelper.gameOverTotCoinsText = gameOver.totCoinsText;
		menuHelper.sparkleEffect = Effect ("sparkle", helper);
		menuHelper.sparkleEffect1 = Effect ("sparkle1", helper);
		menuHelper.sparkleEffect2 = Effect ("sparkle2", helper);

		// Each hint's button hides the hint and shows its mode. Shell presses the first active one
		// on a tap.
		hintButtons [classicHint] = () => {
			classicHint.SetActive (false);
			classicScreen.SetActive (true);
		};
		hintButtons [distanceHint] = () => {
			distanceHint.SetActive (false);
			distanceScreen.SetActive (true);
		};
		// Look lists visible screens in this order, and the tests compare against it.
		screens = new[] { splash, menu, classicHint, distanceHint, helpManager, practiceScreen, classicScreen,
			distanceScreen, gameOverMenu, settingsMenu, ballSelectorMenu, arenaSelectorMenu
		};
		// Only the splash starts active.
		foreach (GameObject screen in screens.Skip (1))
			screen.SetActive (false);
		// Runs last, once every object exists, is wired and is hidden.
		Engine.Begin ();
	}

	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject (name);
		// Parented without keeping world position, so x, y and z are local to the parent.
		if (parent != null)
			o.transform.SetParent (parent.transform, false);
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static SpriteRenderer Show (GameObject o, string sprite)
	{
		SpriteRenderer renderer = o.AddComponent<SpriteRenderer> ();
		renderer.sprite = new Sprite { name = sprite };
		return renderer;
	}

	static Text Label (string name, GameObject parent, string text)
	{
		Text label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Image Picture (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Image> ();
	}

	/// <summary>
	/// A button shows an image; what it calls is named by the command that presses it.
	/// </summary>
	static GameObject[] Buttons (GameObject screen, params string[] names)
	{
		return names.Select (n => Picture (n, screen).gameObject).ToArray ();
	}

	static ParticleSystem Effect (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<ParticleSystem> ();
	}

	/// <summary>
	/// A lock over each shop item; the first item is free, so its lock is never shown.
	/// </summary>
	static GameObject[] Locks (Image[] items)
	{
		GameObject[] locks = items.Select (i => Picture ("lock", i.gameObject).gameObject).ToArray ();
		locks [0].SetActive (false);
		return locks;
	}

	static GameObject Ball (string name, GameObject screen)
	{
		// Starts at y -2 wearing balls [0], the free first ball.
		GameObject ball = Make (name, screen, 0, -2);
		ball.AddComponent<Rigidbody2D> ();
		ball.AddComponent<CircleCollider2D> ().radius = 0.5f;
		Show (ball, balls [0]);
		ball.AddComponent<AudioSource> ();
		return ball;
	}

	/// <summary>
	/// The platform prefabs: the four arenas, then their second sets. Each holds an enemy to the
	/// right of the middle, which a ball rising straight up passes and one pushed right meets.
	/// </summary>
	static GameObject Platform (int index)
	{
		GameObject platform = Make (arenaNames [index % 4] + (index < 4 ? "" : " 2") + " platform", null);
		Show (platform, platform.name);
		// At x 1.5 with radius 0.5, the enemy spans x 1 to 2, clear of a ball of radius 0.5
		// centred at 0.
		GameObject enemy = Make (Constants.ENEMY_ID, platform, 1.5f);
		Show (enemy, Constants.ENEMY_ID);
		enemy.AddComponent<CircleCollider2D> ().radius = 0.5f;
		Engine.MakePrefab (platform);
		return platform;
	}
}
