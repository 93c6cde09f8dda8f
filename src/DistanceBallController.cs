/*
 * Runs the distance mode with the same countdown, banner and death sequence as the classic mode.
 * After the countdown, a tap anywhere on the screen clears the ball's velocity, pushes it up and
 * pushes it sideways according to which half of the screen was tapped. The round ends when the
 * ball drops below bottomWall or touches an object named Constants.ENEMY_ID. gameOver saves
 * nothing; it resets the ball and timer and shows the game-over menu. rigidBody is fetched in
 * Start, while OnEnable only restores the sprite, physics and banner.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using AudienceNetwork;

public class DistanceBallController : MonoBehaviour
{

    public GameObject ball;
    public GameObject bottomWall;
    public GameObject distance;
    public GameObject gameOverMenu;
    public GameObject timerHint;
    public Sprite[] spriteList;
    public ParticleSystem dieEffect;
	public ParticleSystem dieEffect1;
    private Vector3 dirVector;  
    public Text timerText;
    private Rigidbody2D rigidBody;

    private float timeLeft = 3.0f;

    public int forceAmount = 1000;
    /// <summary>
    /// Magnitudes handed to the Utils force helpers on each tap.
    /// </summary>
    public float HORIZONTAL_FORCE = 5.0f;
    public float VERTICAL_FORCE = 5.0f;

    private AdView adView;  

    /// <summary>
    /// Static and separate from ClassicBallController.isAlive; it keeps waitMethod from running
    /// twice when a fall and an enemy hit overlap.
    /// </summary>
    public static bool isAlive = true;

    void Awake() {
        setupBanner();
    }

    // Start is called before the first frame update
    void Start()
    {   
        // reset does not touch rigidBody, so running it before the lookup is fine.
        reset();
        rigidBody = GetComponent<Rigidbody2D>();
    }


    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        if(timeLeft < 0){

            timerText.enabled = false;
            timerHint.SetActive(false);
            rigidBody.isKinematic = false;
            if(Input.GetMouseButtonDown(0)){
                // A raw screen-space position, not a world point, because only which half was
                // tapped matters.
                Vector3 position = Input.mousePosition;
                int section = 0;
                Debug.Log(transform.position.x + " ///// " + position.x);
                // Runs in this order: clear the velocity, push up, then push sideways, so each tap
                // gives the same response whatever the current speed.
                Utils.zeroOutVelocity2D(rigidBody);
                Utils.applyForceUp2D(rigidBody, VERTICAL_FORCE);
                if(Utils.isScreenPositionLeftHalf(position)){
                    Utils.applyForceRight2D(rigidBody, HORIZONTAL_FORCE);
                }
                else{
                    Utils.applyForceLeft2D(rigidBody, HORIZONTAL_FORCE);
                }
                playAudio();
            }
            // This is checked every frame after the countdown; the isAlive guard absorbs the
            // repeated calls.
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
    /// Same maths as the classic kick, but x is divided by 6 and no coins are counted. E.g. unit
    /// (0.6, -0.8) with section 1 gives y 800 and x 100 at forceAmount 1000.
    /// </summary>
    public void applyForce(Vector3 posTouch, int section){
        dirVector = posTouch - transform.position;
        rigidBody.velocity = Vector2.zero;
        dirVector = dirVector*(section/(dirVector.magnitude));
        dirVector.y = Math.Abs(dirVector.y)*forceAmount;
        dirVector.x = (dirVector.x*forceAmount)/6;
        rigidBody.AddForceAtPosition(dirVector, transform.position);
        playAudio();
    }

    private void playAudio(){
            AudioSource aud = GetComponent<AudioSource> ();
            aud.Play();
    }

    public void updateText(Text text , string s){
        text.text = s;
    }

    /// <summary>
    /// No score or coins are written for this mode.
    /// </summary>
    public void gameOver(){
        init();
    }

    public void init(){
        reset();
        distance.SetActive(false);
        gameOverMenu.SetActive(true);
    }

    public void reset(){
        timerHint.SetActive(true);
        timerText.enabled = true;
        timeLeft = 3.0f;
        Vector3 vec = Vector3.zero;
        vec.y = -2;
        ball.transform.position = vec;
    }
    /// <summary>
    /// Only the sprite, physics and banner are restored here; position and timer are reset in init
    /// after game over.
    /// </summary>
    void OnEnable()
    {   
        setSprite();
        // Written as 1 on every enable.
        PlayerPrefs.SetInt(MenuHelper.KEY_NEW_DISTANCE, 1);
        if (!adView) setupBanner();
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

    public void setSprite(){
        isAlive = true;
        ball.GetComponent<SpriteRenderer>().enabled = true;
        ball.GetComponent<Collider2D>().enabled = true;
        // Lower gravity than the classic mode's 12, and restores the 0 set by waitMethod.
        ball.GetComponent<Rigidbody2D>().gravityScale = 8;
        int character = PlayerPrefs.GetInt(MenuHelper.KEY_CHARACTER);
        GetComponent<SpriteRenderer>().sprite = spriteList[character];
    }

    void OnCollisionEnter2D(Collision2D other){

        // Matches the other object's name, not its tag, so renaming an enemy object stops it from
        // ending the round.
        if(other.gameObject.name.Equals(Constants.ENEMY_ID)){
            StartCoroutine(waitMethod());
        }
    }
     /// <summary>
     /// Disposes of the banner if the object is destroyed without OnDisable having already cleared
     /// it.
     /// </summary>
     void OnDestroy() {
        if (adView)
        {
            adView.Dispose();
        }
        Debug.Log("AdViewTest was destroyed!");
    }

   

    private void setupBanner(){
        adView = new AdView("YOUR_PLACEMENT_ID", AdSize.BANNER_HEIGHT_50);
        adView.Register(this.gameObject);

        // Set delegats to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate()
        {
            Debug.Log("Ad view loaded.");
            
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
            // A longer 0.5 s pause than classic before the game-over menu appears.
            yield return new WaitForSeconds(0.5f);
            gameOver();
        }
    }
}
