/*
 * Lets the player buy and pick one of four arenas, keeping ownership flags, the chosen arena index
 * and the coin total in PlayerPrefs. Start marks the tree arena owned, shows the coins, activates
 * the saved arena and greys out locked icons. Each public click handler first points sr at its
 * icon and then calls onClick, which either buys the arena for 500 coins or just selects it, and
 * shows the result through setArena. OnEnable refreshes the coin text whenever the menu is shown
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
public class ArenaSelector : MonoBehaviour
{
    public Image treeUnlock;
    public Image moonUnlock;
    public Image diwaliUnlock;
    public Image hallowUnlock;

    /// <summary>
    /// Indexed by arena position (0 tree, 1 moon, 2 diwali, 3 halloween); an entry is hidden once
    /// that arena is owned.
    /// </summary>
    public GameObject[] unlocks;
    
    /// <summary>
    /// Uses the same positions as unlocks; setArena leaves only arenas[position] active.
    /// </summary>
    public GameObject[] arenas;

    /// <summary>
    /// Shared by the click handlers and onClick: a handler must set it to the clicked icon before
    /// onClick recolours it.
    /// </summary>
    private Image sr;

    public Text totCoinsText;

    private string TREE= "tree";
    private string MOON= "moon";
    private string DIWALI="diwali";
    private string HALLOWEEN= "halloween"; 

    public static string KEY_ARENA = "arena";
        
    void Start()
    {   

        // Re-marked owned on every Start, so clicking the tree arena goes down the select branch
        // of onClick.
        PlayerPrefs.SetInt(TREE , 1);
        
        int currCoins = PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS);
        updateText(totCoinsText, "" + currCoins);
        
        // GetInt returns 0 for a key never saved, so a fresh install shows arena 0.
        setArena(PlayerPrefs.GetInt(KEY_ARENA));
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
    /// The tree icon is not checked here, so its colour and lock overlay stay as set in the scene.
    /// </summary>
    private void init(){


        sr = moonUnlock.GetComponent<Image>();
        if(PlayerPrefs.GetInt(MOON) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color =Color.white;
            unlocks[1].SetActive(false);
        }

        sr = diwaliUnlock.GetComponent<Image>();
        if(PlayerPrefs.GetInt(DIWALI) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[2].SetActive(false);
        }

        sr = hallowUnlock.GetComponent<Image>();
        if(PlayerPrefs.GetInt(HALLOWEEN) == 0){
            sr.color = Color.gray;
        }
        else{
            sr.color = Color.white;
            unlocks[3].SetActive(false);
        } 

    }

    private void onClick(string KEY, int position){

        Debug.Log("selected");

        // A stored 0, or a key never written, means the arena is not owned yet.
        if(PlayerPrefs.GetInt(KEY) == 0){

            // With fewer than 500 coins nothing changes, e.g. 499 coins leaves the flag, the
            // selection and the total as they were.
            if(PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS) >= 500){
            
                int prev = PlayerPrefs.GetInt(MenuHelper.KEY_TOTALCOINS);
                    // E.g. 650 coins leaves 150, and the arena is flagged owned and made current
                    // in one step.
                    int curr = prev - 500;
                    PlayerPrefs.SetInt(MenuHelper.KEY_TOTALCOINS , curr);
                    
                    PlayerPrefs.SetInt(KEY , 1);

                    PlayerPrefs.SetInt(KEY_ARENA , position);

                    sr.color = Color.white;

                    unlocks[position].SetActive(false);

                    updateText(totCoinsText, "" + curr);
                setArena(position);
            
            }
        }
        else{
            Debug.Log("selected");
            PlayerPrefs.SetInt(KEY_ARENA , position);
            setArena(position);
        }
    }

    public void setArena(int position){

        Debug.Log("arena");

        // All arenas are hidden before one is shown, so exactly one stays active when position is
        // within bounds.
        for(int i=0;i<arenas.Length; i++){
            arenas[i].SetActive(false);
        }    
        arenas[position].SetActive(true);
    }

    public void treeUnlockClick(){
        sr = treeUnlock.GetComponent<Image>();
            onClick(TREE , 0);
    }
    public void moonUnlockClick(){
        sr = moonUnlock.GetComponent<Image>();
            onClick(MOON , 1);
    }
    public void diwaliUnlockClick(){
        sr = diwaliUnlock.GetComponent<Image>();
            onClick(DIWALI , 2);
    }
    public void hallowUnlockClick(){
        sr = hallowUnlock.GetComponent<Image>();
            onClick(HALLOWEEN , 3);
    }

    public void updateText(Text text , string s){
        text.text = s;
    }
}
