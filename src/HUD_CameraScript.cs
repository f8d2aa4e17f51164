using UnityEngine;

/// <summary>
/// Sits on "UI Root": the camera flags that the level sets, the level's sounds, and the HUD's two
/// buttons, found by the name of the collider tapped as PauseMenuScript finds its own.
/// </summary>
public class HUD_CameraScript : MonoBehaviour {

	public Save_score saves;

	public bool ForkLiftPrevention;
	public bool ConstructionAnimation;
	public bool GotoFinish;
	public bool GotoBack;
	public bool GotoFront;
	public bool GotoLeft;
	public bool GotoRight;
	public bool GotoTop;
	public bool GotoTrailerView;

	public AudioClip BuySound;
	public AudioSource BuySoundSource;
	public AudioClip FinishSound1;
	public AudioSource FinishSoundSource1;
	public AudioClip FinishSound2;
	public AudioSource FinishSoundSource2;
	public AudioClip FinishSound3;
	public AudioSource FinishSoundSource3;
	public AudioClip StarSound;
	public AudioSource StarSoundSource;
	public AudioClip CarCrash;
	public AudioSource CarCrashSource;

	void Update () {
		Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;

		Ray ray = cam.ScreenPointToRay(Input.mousePosition);

		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			MainCarScript MCS = GameObject.Find("Car").GetComponent<MainCarScript>();

			// The pause menu's resume gives back the velocity kept here.
			if (hit.transform.name == "Pause_btn")
			{
				saves.CarVel = MCS.TempCar.rigidbody.velocity;
				saves.Pause = true;
				GetComponent<PauseMenuScript>().PauseMenu.SetActive(true);
				GetComponent<PauseMenuScript>().enabled = true;
			}

			// The first tap rewinds; the second drives on from the chosen point.
			if (hit.transform.name == "FlashBack_btn")
			{
				if (!MCS.ActivateFlashBack)
				{
					MCS.ActivateFlashBack = true;
				}
				else
				{
					MCS.ActivateFlashBack = false;
					MCS.FlashBackDrive = true;
					MCS.FBD = true;
				}
			}
		}
	}
}
