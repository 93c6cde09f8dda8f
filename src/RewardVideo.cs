using UnityEngine;

using System.Collections.Generic;

public class RewardVideo : MonoBehaviour
{

	private AndroidJavaObject aObj;

	//Constructor is used to create the object of RewardVideoPlugin plugin.
	//It take walletElementName as argument.
	public RewardVideo (string walletElementName)
	{
		// Works only on Android; each Call names a Java method that must exist on this plugin
		// class.
		aObj = new AndroidJavaObject ("com.vmax.unity.plugin.android.RewardVideoPlugin", walletElementName);
	}
    
	//set delegate for callback
	public void setDelegate ()
	{
		aObj.Call ("setDelegate");
	}

	//set callback handler method name
	public void setCallbackHandlerName (string callbackHandlerName)
	{
		aObj.Call ("setCallbackHandlerName", callbackHandlerName);
	}

	//Below are the publisher function calls.
	//Used to enables or disable pre popup
	public void setPrePopupEnabled (bool enabled)
	{
		aObj.Call ("setPrePopupEnabled", enabled);
	}

	//Used to enables or disable post complete popup
	public void setPostPopupEnabled (bool enabled)
	{
		aObj.Call ("setPostPopupEnabled", enabled);
	}

	//Used to enables or disables no fill popup.
	public void setNoFillPopupEnabled (bool enabled)
	{
		aObj.Call ("setNoFillPopupEnabled", enabled);
	}

	//Used to enables or disables impression cap popup.
	public void setImpressionCapPopupEnabled (bool enabled)
	{
		aObj.Call ("setImpressionCapPopupEnabled", enabled);
	}

	//Used to enables or disables Ad Interruptedpopups.
	public void setAdInterruptedPopup (bool enabled)
	{
		aObj.Call ("setAdInterruptedPopup", enabled);
	}
    

	//pass custom data
	public void setCustomData (Dictionary<string, string> dictionary)
	{
		// Sent to the plugin as one flat JSON object whose values are all strings.
		string dicToString = FromDictionaryToJson (dictionary);
		Debug.Log ("Json :" + dicToString);
		aObj.Call ("setCustomData", dicToString);
	}

	//convert dictionary to string
	string FromDictionaryToJson (Dictionary<string, string> dictionary)
	{
		string result = "{";
		foreach (KeyValuePair<string, string> kvp in dictionary) {
			result += "\"" + kvp.Key + "\":\"" + kvp.Value + "\",";
		}
		// Drops the trailing comma; an empty dictionary gives "{}". Example: a→1, b→2 gives
		// {"a":"1","b":"2"} in enumeration order.
		result = (result.Length > 1 ? result.Substring (0, result.Length - 1) : result) + "}";
		return result;
	}

    
}
