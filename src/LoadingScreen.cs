using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	/// <summary>
	/// Every caller passes 2: the loading overlay and ad, then the scene that LoadSceneNumber
	/// names; 4 loads the scene named by PreviousScene again.
	/// </summary>
	public void OpenClose (int State) {
		LoadMaster.instance.StartCoroutine(LoadMaster.instance.ShowAdvertisement());
		if (PlayerPrefs.GetInt("LoadSceneNumber") == 4)
		{
			Application.LoadLevel(PlayerPrefs.GetString("PreviousScene"));
		}
		else
		{
			Application.LoadLevel(PlayerPrefs.GetInt("LoadSceneNumber"));
		}
	}
}
