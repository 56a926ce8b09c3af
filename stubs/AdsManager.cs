// Stand-in for the ad service: no ad network is reached; each call logs which ad was asked for.
using UnityEngine;

public class AdsManager {

	public static AdsManager Instance = new AdsManager();

	public void ShowHeyzapp () { Debug.Log("Ad asked for: Heyzap"); }
	public void ShowInterstitial () { Debug.Log("Ad asked for: interstitial"); }
	public void ShowUnityadd () { Debug.Log("Ad asked for: Unity Ads"); }
}
