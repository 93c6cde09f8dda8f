// Stand-in for the VMAX ad SDK's Unity plugin (VMAXPlugin, WalletElement): ad services are not
// rebuilt here. A video is cached at once and played at once; each event is sent back, as the
// plugin does, to the handler object named by setCallbackHandlerName.
using UnityEngine;

public class VMAXPlugin
{
	public static int UX_INTERSTITIAL = 1;
	public static int ORIENTATION_PORTRAIT = 1;

	string handlerName;
	int requestCode;
	string walletElementName;
	bool cached;

	public static void initVmaxSdk ()
	{
		Debug.Log ("VMAX SDK set up");
	}

	public VMAXPlugin (string adspotId, int uxType, bool autoRefresh)
	{
	}

	public void setAppOrientation (int orientation)
	{
	}

	public void setCallbackHandlerName (string name)
	{
		handlerName = name;
	}

	public void setRequestCode (int code)
	{
		requestCode = code;
	}

	public void setAdListener ()
	{
	}

	public void initRewardedVideo (string walletElementName)
	{
		this.walletElementName = walletElementName;
	}

	public void cacheAd ()
	{
		cached = true;
		Send ("adViewDidCacheAd", "" + requestCode);
	}

	/// <summary>
	/// Plays the cached video to its end; with none cached nothing happens.
	/// </summary>
	public void showAd ()
	{
		if (!cached)
			return;
		cached = false;
		Debug.Log ("VMAX reward video played");
		Send ("onRewardVideoCompleted", walletElementName);
	}

	public void onPause ()
	{
		Debug.Log ("VMAX paused");
	}

	public void onResume ()
	{
		Debug.Log ("VMAX resumed");
	}

	void Send (string method, string value)
	{
		GameObject handler = GameObject.Find (handlerName);
		if (handler != null)
			handler.SendMessage (method, value);
	}
}

public class WalletElement
{
	public WalletElement (string name)
	{
	}

	public void setCallbackHandlerName (string name)
	{
	}

	public void setWalletListener ()
	{
	}
}
