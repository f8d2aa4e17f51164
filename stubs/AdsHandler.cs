// Stand-in for the ad network: it logs that an ad was asked for and shows none.
using UnityEngine;

public class AdsHandler
{
	public static AdsHandler Instance = new AdsHandler();

	public void LoadAd()
	{
		Debug.Log("Ad asked for, none shown");
	}
}
