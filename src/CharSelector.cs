/*
 * Lets the player buy and pick one of fourteen balls and animals, keeping an ownership flag per
 * item and the chosen index under MenuHelper.KEY_CHARACTER. The ball controllers read that index
 * to choose their sprite. Start marks the football owned, shows the coin total and greys out
 * locked icons. Each public click handler points sr at its icon and passes a key and a fixed
 * position to onClick. onClick either spends 100 coins to unlock the item, which also selects it,
 * or simply selects an item already owned. OnEnable refreshes the coin text each time the menu is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharSelector : MonoBehaviour
{
    public Image footBall;
    public Image stoneBall;

    public Image basketBall;
    public Image volleyBall;
    public Image tennisBall;
    public Image bowlBall;
    public Image bilBall;
    public Image baseBall;

    public Image dog;
    public Image panda;
    public Image tiger;
    public Image pig;
    public Image cow;
    public Image monkey;


    /// <summary>
    /// Indexed by position: 0 football, 1 basketball, 2 stone, 3 volley, 4 tennis, 5 bowl, 6 bil, 7
    /// base, 8 dog, 9 cow, 10 pig, 11 tiger, 12 monkey, 13 panda. The same numbers index spriteList
    /// in the ball controllers, so all three orders must stay aligned.
    /// </summary>
    public GameObject[] unlocks;

    /// <summary>
    /// Set by the click handler just before onClick, which recolours whatever icon it refers to.
    /// </summary>
    private Image sr;

    public Text totCoinsText;

    private string FOOTBALL= "footBall";
    private string STONEBALL= "stoneBall";
    
    private string BASKETBALL= "basketBall";
    private string VOLLEYBALL="volleyBall";
    private string TENNISBALL= "tennisBall"; 
    private string BOWLBALL = "bowlBall";
    private string BILBALL= "bilBall";
    private string BASEBALL= "baseBall";

    private string DOG= "dog";
    private string PANDA= "panda";
    private string TIGER= "tiger"; 
    private string PIG = "pig";
    private string COW= "cow";
    private string MONKEY="monkey";


    void Start()
    {   

        // Re-marked owned on every Start; an unset KEY_CHARACTER reads as 0, which is this item's
        // position.
        PlayerPrefs.SetInt(FOOTBALL , 1 );
        
        int currCoins = PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS);
        updateText(totCoinsText, "" + currCoins);
        
        // Start does not read the saved character; this menu only writes the selection.
        init();
    }
    void OnEnable(){
        int currCoins = PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS);
        updateText(totCoinsText, "" + currCoins);
    }

    void Update()
    {
    }

    /// <summary>
    /// The checks run in a different order from the positions, but each icon is paired with its own
    /// fixed unlocks index; the football is not checked.
    /// </summary>
    private void init(){


        sr = basketBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(BASKETBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color =Color.white;
            unlocks[1].SetActive(false);
        }

        sr = stoneBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(STONEBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[2].SetActive(false);
        }

        sr = volleyBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(VOLLEYBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[3].SetActive(false);
        }

        sr = tennisBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(TENNISBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[4].SetActive(false);
        }

        sr = bowlBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(BOWLBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[5].SetActive(false);
        }

        sr = bilBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(BILBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[6].SetActive(false);
        }

        sr = baseBall.GetComponent<Image>();
        if(PlayerPrefs.GetInt(BASEBALL) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[7].SetActive(false);
        }

        sr = dog.GetComponent<Image>();
        if(PlayerPrefs.GetInt(DOG) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[8].SetActive(false);
        }

        sr = cow.GetComponent<Image>();
        if(PlayerPrefs.GetInt(COW) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[9].SetActive(false);
        }

        sr = pig.GetComponent<Image>();
        if(PlayerPrefs.GetInt(PIG) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[10].SetActive(false);
        }

        sr = tiger.GetComponent<Image>();
        if(PlayerPrefs.GetInt(TIGER) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[11].SetActive(false);
        }

        sr = monkey.GetComponent<Image>();
        if(PlayerPrefs.GetInt(MONKEY) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[12].SetActive(false);
        }

        sr = panda.GetComponent<Image>();
        if(PlayerPrefs.GetInt(PANDA) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[13].SetActive(false);
        }

    }

    private void onClick(string KEY, int position){

        Debug.Log("selected");

        // 0 or a missing key means the item is still locked.
        if(PlayerPrefs.GetInt(KEY) == 0){

            // E.g. 230 coins becomes 130; with 99 or fewer nothing is bought or selected.
            if(PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS) >= 100){
            
                int prev = PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS);
                    int curr = prev - 100;
                    PlayerPrefs.SetInt(MenuHelper.KEY_TOTALCOINS , curr);
                    
                    PlayerPrefs.SetInt(KEY , 1);
                    // Buying selects the item at once, so no second click is needed.
                    PlayerPrefs.SetInt(MenuHelper.KEY_CHARACTER ,position);

                    sr.color = Color.white;

                    // Only this item's lock overlay is hidden; the icon brightens through sr.
                    unlocks[position].SetActive(false);

                    updateText(totCoinsText, "" + curr);
            }
        }
        else{
            Debug.Log("selected");
            // Owned items are selected with no change to coins or icons.
            PlayerPrefs.SetInt(MenuHelper.KEY_CHARACTER , position);
        }


    }

    
    /// <summary>
    /// Each handler's position must match the unlocks index that init uses for the same icon, e.g.
    /// basketball is 1 in both.
    /// </summary>
    public void basketBallClick(){ 
        sr = basketBall.GetComponent<Image>();
            onClick(BASKETBALL , 1);
    }
    public void volleyBallClick(){ 
        sr = volleyBall.GetComponent<Image>();
            onClick(VOLLEYBALL , 3);
    }
    public void baseBallClick(){ 
        sr = baseBall.GetComponent<Image>();
            onClick(BASEBALL , 7);
    }
    public void tennisBallClick(){ 
        sr = tennisBall.GetComponent<Image>();
            onClick(TENNISBALL , 4);
    }
    public void bowlBallClick(){ 
        sr = bowlBall.GetComponent<Image>();
            onClick(BOWLBALL , 5);
    }
    public void bilBallClick(){ 
        sr = bilBall.GetComponent<Image>();
            onClick(BILBALL , 6);
    }
    public void footBallClick(){ 
        sr = footBall.GetComponent<Image>();
            onClick(FOOTBALL , 0);
    }
    public void stoneBallClick(){ 
        sr = stoneBall.GetComponent<Image>();
            onClick(STONEBALL , 2);
    }
    
    public void dogClick(){ 
        sr = dog.GetComponent<Image>();
            onClick(DOG , 8);
    }
    public void cowClick(){ 
        sr = cow.GetComponent<Image>();
            onClick(COW , 9);
    }
    public void pandaClick(){ 
        sr = panda.GetComponent<Image>();
            // Panda is 13, the last unlocks slot, though its handler is not last in this list.
            onClick(PANDA , 13);
    }
    public void monkeyClick(){ 
        sr = monkey.GetComponent<Image>();
            onClick(MONKEY , 12);
    }
    public void tigerClick(){ 
        sr = tiger.GetComponent<Image>();
            onClick(TIGER , 11);
    }
    public void pigClick(){ 
        sr = pig.GetComponent<Image>();
            onClick(PIG , 10);
    }
    public void updateText(Text text, string s){
        text.text = s;
    }

}
