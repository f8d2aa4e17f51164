using UnityEngine;

public class level_complete : MonoBehaviour {

	public Save_score saves;

	/// <summary>
	/// Uses one bought skip: the level counts as done and the level selection is loaded.
	/// </summary>
	public void SkipLevel () {
		saves.Bought_SkipLevel--;
		saves.save_progress();
		PlayerPrefs.SetInt("LoadSceneNumber",2);
		GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);
	}
}
