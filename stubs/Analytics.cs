// Stand-in for the analytics service: gua is set when the component wakes, and each event is
// logged instead of sent.
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static Analytics gua;

	void Awake()
	{
		gua = this;
	}

	public void sendEventHit(string category, string action, string label, int value)
	{
		Debug.Log("Analytics " + category + " " + action + " " + label + " " + value);
	}
}
