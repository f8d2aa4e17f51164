using UnityEngine;

/// <summary>
/// Sits on "NGUI_Tutorial": shows the tutorial's steps one at a time, the first at the start of a
/// level played with the tutorial on.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public Save_score saves;
	public GameObject[] Steps;
	public bool Once;
	private int Step;

	void Start () {
		for (int i = 0; i < Steps.Length; i++)
		{
			Steps[i].SetActive(saves.Tutorial && i == 0);
		}
	}

	public void NextTutorial () {
		if (Step < Steps.Length - 1)
		{
			Steps[Step].SetActive(false);
			Step++;
			Steps[Step].SetActive(true);
		}
	}
}
