using UnityEngine;
using UnityEngine.UI;

/*Manages the Settings menu*/

public class settingsManager : MonoBehaviour
{

	public Text soundText;

	// Use this for initialization
	void Start ()
	{
		getAudioVal ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/*function to handle system mute*/
	public void setSystemAudio ()
	{
		
		int sound = PlayerPrefs.GetInt (MenuHelper.KEY_SYSTEM_SOUND);

		// Flips 1 to 0 and anything else to 1, then applies it at once.
		PlayerPrefs.SetInt (MenuHelper.KEY_SYSTEM_SOUND, sound == 1 ? 0 : 1);
		getAudioVal ();
	}

	//get audio val from playerprefs
	private void getAudioVal ()
	{
		int val = PlayerPrefs.GetInt (MenuHelper.KEY_SYSTEM_SOUND);
		
		// 0 or unset means sound on; the label shows the current state.
		if (val == 0) {
			AudioListener.pause = false;
			soundText.text = "SOUND";
		} else {
			AudioListener.pause = true;
			soundText.text = "NO SOUND";
		}
	}
        

}
