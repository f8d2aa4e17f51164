// Stand-in for the in-app store: every purchase answers unpaid, so nothing is bought or granted.
using UnityEngine;

public static class Unibiller
{
	public static void initiatePurchase(string purchasableId, string developerPayload)
	{
		Debug.Log("Purchase " + purchasableId + " asked for: not paid");
	}
}
