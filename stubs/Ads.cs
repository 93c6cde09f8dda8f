// Stand-ins for the ad SDKs (AudienceNetwork, UnityEngine.Advertisements): ad services are not
// rebuilt here. An ad loads at once, reports the load through its delegate, and showing it is
// only said on standard error.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50
	}

	public class AdView
	{
		string placementId;

		public Action AdViewDidLoad;
		public Action<string> AdViewDidFailWithError;
		public Action AdViewWillLogImpression;
		public Action AdViewDidClick;

		public AdView (string placementId, AdSize size)
		{
			this.placementId = placementId;
		}

		public void Register (GameObject gameObject)
		{
		}

		public void LoadAd ()
		{
			if (AdViewDidLoad != null)
				AdViewDidLoad ();
		}

		public bool Show (double y)
		{
			Debug.Log ("Banner " + placementId + " shown at " + y);
			return true;
		}

		public void Dispose ()
		{
			Debug.Log ("Banner " + placementId + " disposed");
		}

		public static implicit operator bool (AdView adView)
		{
			return adView != null;
		}
	}

	public class InterstitialAd
	{
		string placementId;

		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdWillLogImpression;
		public Action InterstitialAdDidClick;

		public InterstitialAd (string placementId)
		{
			this.placementId = placementId;
		}

		public void Register (GameObject gameObject)
		{
		}

		public void LoadAd ()
		{
			Debug.Log ("Interstitial " + placementId + " loading");
			if (InterstitialAdDidLoad != null)
				InterstitialAdDidLoad ();
		}

		public bool Show ()
		{
			Debug.Log ("Interstitial " + placementId + " shown");
			return true;
		}

		public void Dispose ()
		{
			Debug.Log ("Interstitial " + placementId + " disposed");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady ()
		{
			// Fixed at true in this stub, unlike Unity Ads, which reports whether an ad has
			// loaded.
			return true;
		}

		public static void Show ()
		{
			Debug.Log ("Unity Ads video shown");
		}
	}
}
