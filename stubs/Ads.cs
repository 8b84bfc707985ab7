// Stand-ins for the ad plug-ins on the objects "admob" and "ads_airpush", which are not rebuilt here:
// there is no ad service, so they print the ads they would show.
using System;
using UnityEngine;

[Serializable]
public class admob : MonoBehaviour
{
	public bool interstitialLoaded;

	public virtual void RequestInterstitial()
	{
		interstitialLoaded = true;
	}

	public virtual void ShowInterstitial()
	{
		if (interstitialLoaded)
		{
			Console.WriteLine("admob: interstitial shown");
			interstitialLoaded = false;
		}
	}
}

[Serializable]
public class ads_airpush : MonoBehaviour
{
	public virtual void Start_sTartaps()
	{
		Console.WriteLine("ads_airpush: ad started");
	}
}
