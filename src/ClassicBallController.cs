/*
 * Runs the classic mode. A three-second countdown holds the ball kinematic, then each tap that
 * lands on the ball kicks it, and each kick adds one coin to the round. When the ball drops below
 * bottomWall, waitMethod hides it, plays the death effects and, after a short wait, calls
 * gameOver. gameOver adds the round to the saved totals, updates and reports the high score, and
 * swaps the classic panel for the game-over menu. OnEnable starts a fresh round each time the
 * panel is shown. A banner ad is built in Awake or OnEnable and disposed in OnDisable or
 * OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;

using AudienceNetwork;

public class ClassicBallController : MonoBehaviour
{

    public GameObject ball;
    public GameObject bottomWall;
    public GameObject classic;
    public GameObject gameOverMenu;
    public GameObject timerHint;
    public Sprite[] spriteList;
    public ParticleSystem dieEffect;
	public ParticleSystem dieEffect1;
    private Vector3 dirVector;
    private Rigidbody2D rigidBody;
    public Text currCoinsText;
    public Text timerText;

    private int currCoins;

    /// <summary>
    /// Multiplies the unit kick direction in applyForce.
    /// </summary>
    public int forceAmount = 1000;

    /// <summary>
    /// Seconds of countdown; reset restores it and Update decreases it every frame.
    /// </summary>
    private float timeLeft = 3.0f;

    private AdView adView;

    /// <summary>
    /// Static, so it is shared by every instance. setSprite sets it true and waitMethod sets it
    /// false, so the death sequence runs once even though Update keeps starting it while the ball
    /// stays low.
    /// </summary>
    public static bool isAlive = true;

    void Awake() {
        setupBanner();
    }

    void OnEnable()
    {   
        rigidBody = GetComponent<Rigidbody2D>();
        // The body is made non-kinematic here, and the countdown branch of Update then freezes it
        // until timeLeft drops below zero.
        rigidBody.isKinematic = false;
        reset();
        setSprite();
        PlayerPrefs.SetInt(MenuHelper.KEY_NEW_CLASSIC, 1);
        updateText(currCoinsText , "" + currCoins);
        // A new banner is created on each enable unless Awake's is still live, and OnDisable
        // disposes of it.
        if (!adView) setupBanner();
        Debug.Log("Start");
    }

    void OnDisable()
    {
        if (adView)
        {
            adView.Dispose();
            adView = null;
        }
        Debug.Log("AdViewTest was destroyed!");
    }

    // Update is called once per frame
    void Update()
    {


        timeLeft -= Time.deltaTime;
        // During the countdown the text shows (int)(timeLeft+1), e.g. 2.3 gives 3 and 0.4 gives 1.
        if(timeLeft < 0){

            timerText.enabled = false;
            timerHint.SetActive(false);

            rigidBody.isKinematic = false;

            if(Input.GetMouseButtonDown(0)){
                    // The ray starts at the tapped world point and points down, so only taps whose
                    // ray hits the ball count.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),
                     -Vector2.up);
 
                Vector3 position = hit.point;
                int section = 0;
                Debug.Log(transform.position.y + " ///// " + position.y);

                if (hit.transform != null && hit.transform.Equals(ball.transform)){

                    // A ball centre above the hit point means the lower half was tapped, and the
                    // hit point itself is used as the target.
                    if(transform.position.y > position.y){
                        Debug.Log("lower");
                        section = -1;
                        applyForce(position, section);
                    }
                    else{
                        Debug.Log("upper");
                        // For the upper half the target becomes the hit point crossed with
                        // forward, i.e. (y, -x), normalised; e.g. (1, 2) becomes (2, -1)/√5.
                        position = Vector3.Cross(position, Vector3.forward);
                        position.Normalize();
                        section = 1;
                        applyForce(position, section);
                    }
                }
            }
            // This check runs every frame after the countdown; isAlive makes repeated coroutines
            // do nothing.
            if(transform.position.y < bottomWall.transform.position.y){
                StartCoroutine(waitMethod());       
            }
        }
        else{
            rigidBody.isKinematic = true;
            updateText(timerText , "" + (int)(timeLeft+1));
        }
    }

    /// <summary>
    /// Clears the velocity so each kick starts from rest. It then turns the offset from the ball
    /// into a unit vector times section, forces y upward and scales both axes. E.g. unit (0.6,
    /// -0.8) with section -1 gives (-0.6, 0.8), then y 800 and x -545.45 at forceAmount 1000.
    /// </summary>
    public void applyForce(Vector3 posTouch, int section){
        dirVector = posTouch - transform.position;
        rigidBody.velocity = Vector2.zero;
        dirVector = dirVector*(section/(dirVector.magnitude));
        dirVector.y = Math.Abs(dirVector.y)*forceAmount;
        dirVector.x = (dirVector.x*forceAmount)/1.1f;
        rigidBody.AddForceAtPosition(dirVector, transform.position);
        currCoins++;
        updateText(currCoinsText , "" + currCoins);
        playAudio();
    }

    private void playAudio(){
            AudioSource aud = GetComponent<AudioSource> ();
            aud.Play();
    }

    public void updateText(Text text , string s){
        text.text = s;
    }

    public void gameOver(){
        PlayerPrefs.SetInt(MenuHelper.KEY_CURR_MODE,0);
        // This round's kicks are added to lifetime jumps and to total coins, and saved as the last
        // score.
        PlayerPrefs.SetInt(MenuHelper.KEY_TOTAL_JUMPS, PlayerPrefs.GetInt(MenuHelper.KEY_TOTAL_JUMPS) + currCoins);
        PlayerPrefs.SetInt(MenuHelper.KEY_CURRCOINS , currCoins);
        int high = PlayerPrefs.GetInt(MenuHelper.KEY_HIGHCOINS);
        if(currCoins > high){
            PlayerPrefs.SetInt(MenuHelper.KEY_HIGHCOINS , currCoins );
            // Only a new personal best is reported.
            postToLeaderBoard(currCoins);
        }

        int prev = PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS);
        int curr = prev + currCoins;
        PlayerPrefs.SetInt(MenuHelper.KEY_TOTALCOINS , curr);
        // init calls reset, so the next enable starts from zeroed counters.
        init();

    }

    public void init(){
        reset();
        classic.SetActive(false);
        gameOverMenu.SetActive(true);
    }

    /// <summary>
    /// Puts the ball back at (0, -2) and restarts the countdown with zero coins.
    /// </summary>
    public void reset(){
        timerHint.SetActive(true);
        timerText.enabled = true;
        timeLeft = 3.0f;
        currCoins = 0;
        Vector3 vec = Vector3.zero;
        vec.y = -2;
        ball.transform.position = vec;
    }

    public void postToLeaderBoard(int currCoins){
        // The callback ignores whether reporting succeeded.
        Social.ReportScore(currCoins, "YOUR_LEADERBOARD_ID", success => {
            return;
        });
    }

    public void setSprite(){
        isAlive = true;
        ball.GetComponent<SpriteRenderer>().enabled = true;
        ball.GetComponent<Collider2D>().enabled = true;
        // Restores the gravity that waitMethod set to 0.
        ball.GetComponent<Rigidbody2D>().gravityScale = 12;
        int character = PlayerPrefs.GetInt(MenuHelper.KEY_CHARACTER);
        // The index saved by CharSelector picks the sprite, so spriteList must have an entry for
        // every position.
        GetComponent<SpriteRenderer>().sprite = spriteList[character];
    }

    void OnDestroy() {
        if (adView)
        {
            adView.Dispose();
        }
        Debug.Log("AdViewTest was destroyed!");
    }

    private void setupBanner(){
        // Register ties the banner to this GameObject.
        adView = new AdView("YOUR_PLACEMENT_ID", AdSize.BANNER_HEIGHT_50);
        adView.Register(this.gameObject);

        // Set delegats to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate()
        {
            Debug.Log("Ad view loaded.");
            
            // The banner is shown only after it has loaded.
            adView.Show(9.6);
        });
        adView.AdViewDidFailWithError = (delegate(string error)
        {
            Debug.Log("Ad view failed to load with error: " + error);
        });
        adView.AdViewWillLogImpression = (delegate()
        {
            Debug.Log("Ad view logged impression.");
        });
        adView.AdViewDidClick = (delegate()
        {
            Debug.Log("Ad view clicked.");
        });

        adView.LoadAd();
    }

    IEnumerator waitMethod(){
        if(isAlive){
            isAlive = false;
            ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            ball.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            ball.GetComponent<SpriteRenderer>().enabled = false;
            ball.GetComponent<Collider2D>().enabled = false;
            ball.GetComponent<Rigidbody2D>().gravityScale = 0;
            dieEffect1.Play();
            dieEffect.Play();
            // The 0.3 s wait lets the death effects play before the panel is switched.
            yield return new WaitForSeconds(0.3f);
            gameOver();
        }
    }
}
