/*
 * Stores itself in the static instance and survives scene loads, and its screen methods act on
 * that instance's objects. Start shows the loading screen for 6 seconds, then runs
 * ShowAdvertisement, which adds a black screen after 1.5 seconds, requests an ad unless the
 * DisableAds preference is 1, and closes both screens 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class LoadMaster : MonoBehaviour
{

    public static LoadMaster instance;

    public GameObject loadingScreen;
    public GameObject blackScreen;

    int testInt = 0;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(instance);

    }

    void Start()
    {
        StartCoroutine(ShowStartLoadingScreen());
    }

    public void ShowLoadingScreen()
    {
        instance.loadingScreen.SetActive(true);
    }

    public void CloseLoadingScreen()
    {

        instance.loadingScreen.SetActive(false);
    }

    public void ShowBlackScreen()
    {
        instance.blackScreen.SetActive(true);
    }

    public void CloseBlackScreen()
    {

        instance.blackScreen.SetActive(false);
    }

    IEnumerator ShowStartLoadingScreen()
    {
        ShowLoadingScreen();
        yield return new WaitForSeconds(6.0f);
        StartCoroutine(ShowAdvertisement());
    }

    public IEnumerator ShowAdvertisement()
    {
        ShowLoadingScreen();
        yield return new WaitForSeconds(1.5f);
        ShowBlackScreen();


		// Any exception from the ad request is swallowed, so both screens still close afterwards.
		try
		{
		    if (PlayerPrefs.GetInt("DisableAds") != 1)
			{
		        AdsHandler.Instance.LoadAd();
			}
		}
		catch { }


        yield return new WaitForSeconds(1.5f);


        CloseLoadingScreen();
        CloseBlackScreen();
    }
}
