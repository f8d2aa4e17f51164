/*
 * Handles input on the pause menu and its settings panel. Each left mouse press is raycast from
 * UICamera at the pointer, and the name of the object hit picks the action: resume, skip with a
 * confirmation box, scene changes through the loading screen, or opening settings. The settings
 * panel flips PlayerPrefs flags and refreshes the matching check mark through SetSettingsButtons.
 * Resuming disables the component, so Update stops until it is enabled again.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuScript : MonoBehaviour {
	
	public Save_score saves;
	
	private GameObject TempCar;
	
	public GameObject PauseMenu;
	public GameObject SettingsMenu;
	public GameObject AYS;
	
	public GameObject S1;
	public GameObject S2;
	public GameObject S3;

	/// <summary>
	/// SkipButtonPressed makes AYS_Yes act only after Skip_btn opened the box; NotOwned makes Yes
	/// start a purchase instead of skipping.
	/// </summary>
	private bool SkipButtonPressed;
	private bool NotOwned;
	
	void Start () {
	}
	
	void Update () {
		// PopOpen is written as 1 every frame while this runs; here it is set to 0 only on resume,
		// and MainCarScript clears it when a level starts.
		PlayerPrefs.SetInt("PopOpen",1);
		Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0) && Physics .Raycast(ray, out hit))
		{
			// Main menu buttons only respond while the settings panel is hidden.
			if (!SettingsMenu.activeSelf)
			{
				if(hit.transform.name == "Resume_btn")
				{
					// Resuming unpauses, hides the menu, disables this component, then restores
					// the vehicle's velocity from saves.CarVel and reapplies its customization.
					saves.Pause = false;
					PlayerPrefs.SetInt("PopOpen",0);
					
					PauseMenu.SetActive(false);
					enabled = false;
					
					TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;	
					TempCar.rigidbody.velocity = saves.CarVel;
					TempCar.GetComponent<CarUserControl>().SetCarCustomization();
				}
				
				if(hit.transform.name == "Skip_btn")
				{
					AYS.SetActive(true);

					// The box text follows the remaining skips: 1 uses the singular, 2 or more the
					// plural, and zero or less offers a purchase instead.
					if (saves.Bought_SkipLevel >= 1)
					{
						AYS.transform.Find("aysbg").transform.Find("Label1").GetComponent<UILabel>().text = "Are you sure you want to skip the level?";
						if (saves.Bought_SkipLevel == 1)
						{
							AYS.transform.Find("aysbg").transform.Find("Label2").GetComponent<UILabel>().text = "You can skip " + saves.Bought_SkipLevel + " more time.";
						}
						else
						{
							AYS.transform.Find("aysbg").transform.Find("Label2").GetComponent<UILabel>().text = "You can skip " + saves.Bought_SkipLevel + " more times.";
						}
					}
					else
					{
						NotOwned = true;
						AYS.transform.Find("aysbg").transform.Find("Label1").GetComponent<UILabel>().text = "You cannot skip the level";
						AYS.transform.Find("aysbg").transform.Find("Label2").GetComponent<UILabel>().text = "Would you like to buy 5?";
					}

					SkipButtonPressed = true;
				}
				
				if(hit.transform.name == "AYS_Yes" && SkipButtonPressed)
				{
					// An owned skip is counted and handed to level_complete.SkipLevel; the other
					// branch plays the buy sound and starts the purchase.
					if (!NotOwned)
					{
						SkipButtonPressed = false;
						AYS.SetActive(false);
						saves.TotalUsedLevelSkip++;
						GetComponent<level_complete>().SkipLevel();
					}
					else
					{
						NotOwned = false;
						GetComponent<HUD_CameraScript>().BuySoundSource.PlayOneShot(GetComponent<HUD_CameraScript>().BuySound);
						Unibiller.initiatePurchase("pack_8", string.Empty);
					}
				}
				if(hit.transform.name == "AYS_No")
				{
					AYS.SetActive(false);
					SkipButtonPressed = false;
					NotOwned = false;
				}
				
				if(hit.transform.name == "select_btn")
				{
					// Each scene button writes a number to LoadSceneNumber and calls OpenClose(2)
					// on the loading screen: select uses 2, customize 1, replay 4, and replay also
					// stores the current scene name as PreviousScene.
					PlayerPrefs.SetInt("LoadSceneNumber",2);
					GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
					loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
				}
				
				if(hit.transform.name == "more_btn")
				{
					saves.more_games_fun();
				}
				
				if(hit.transform.name == "customize_btn")
				{
					PlayerPrefs.SetInt("LoadSceneNumber",1);
					GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
					loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
				}
				
				if(hit.transform.name == "replay_btn")
				{
					PlayerPrefs.SetString("PreviousScene",Application.loadedLevelName);
					PlayerPrefs.SetInt("LoadSceneNumber",4);
					GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
					loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
				}
				
				if(hit.transform.name == "Settings_btn")
				{
					if (!SettingsMenu.activeSelf)
					{
						// Opening settings refreshes all three check marks so they match the
						// stored values.
						SettingsMenu.SetActive(true);
						SetSettingsButtons(1);
						SetSettingsButtons(2);
						SetSettingsButtons(3);
					}
					else
					{
						SettingsMenu.SetActive(false);
					}
				}
			}
			
			//Settings
			if (SettingsMenu.activeSelf)
			{
				// This block runs after the main buttons, so a Settings_btn press that opens the
				// panel reaches it in the same frame, but that name matches none of these buttons.
				if(hit.transform.name == "DoneButton")
				{
					SettingsMenu.SetActive(false);
				}
				
				//Checkboxes
				if(hit.transform.name == "QualityButton")
				{
					if (PlayerPrefs.GetInt("HighQualityCars")==1)
					{
						PlayerPrefs.SetInt("HighQualityCars",0);	
					}
					else
					{
						PlayerPrefs.SetInt("HighQualityCars",1);	
					}
					SetSettingsButtons(1);
				}
				if(hit.transform.name == "MuteSound")
				{
					// Sound mute takes effect at once through AudioListener.volume; the music flag
					// is only stored here.
					if (PlayerPrefs.GetInt("MuteSound")==1)
					{
						PlayerPrefs.SetInt("MuteSound",0);
						AudioListener.volume = 1.0f;
					}
					else
					{
						PlayerPrefs.SetInt("MuteSound",1);
						AudioListener.volume = 0.0f;
					}
					
					SetSettingsButtons(2);
				}
				if(hit.transform.name == "MuteMusic")
				{	
					if (PlayerPrefs.GetInt("MuteMusic")==1)
					{
						PlayerPrefs.SetInt("MuteMusic",0);
					}
					else
					{
						PlayerPrefs.SetInt("MuteMusic",1);	
					}
					
					SetSettingsButtons(3);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets one check mark's alpha: num 1 is S1 for HighQualityCars, 2 is S2 for MuteSound, 3 is S3
	/// for MuteMusic. A stored 1 shows it and 0 hides it; any other stored value leaves the alpha
	/// unchanged.
	/// </summary>
	private void SetSettingsButtons(int num)
	{
		Color c;
		
		//High Quality Cars
		if (PlayerPrefs.GetInt("HighQualityCars")==1 && num == 1)
		{
			c = S1.GetComponent<UITexture>().color;
			c.a = 1.0f;
			S1.GetComponent<UITexture>().color = c;
		}
		else if (PlayerPrefs.GetInt("HighQualityCars")==0 && num == 1)
		{
			c = S1.GetComponent<UITexture>().color;
			c.a = 0.0f;
			S1.GetComponent<UITexture>().color = c;
		}
		
		//Mute Sound
		if (PlayerPrefs.GetInt("MuteSound")==1 && num == 2)
		{
			c = S2.GetComponent<UITexture>().color;
			c.a = 1.0f;
			S2.GetComponent<UITexture>().color = c;
		}
		else if (PlayerPrefs.GetInt("MuteSound")==0 && num == 2)
		{
			c = S2.GetComponent<UITexture>().color;
			c.a = 0.0f;
			S2.GetComponent<UITexture>().color = c;
		}
		
		//Mute Music
		if (PlayerPrefs.GetInt("MuteMusic")==1 && num == 3)
		{
			c = S3.GetComponent<UITexture>().color;
			c.a = 1.0f;
			S3.GetComponent<UITexture>().color = c;
		}
		else if (PlayerPrefs.GetInt("MuteMusic")==0 && num == 3)
		{
			c = S3.GetComponent<UITexture>().color;
			c.a = 0.0f;
			S3.GetComponent<UITexture>().color = c;
		}
	}

	/// <summary>
	/// Loads a scene additively, keeping the current one, waits for the async operation to finish,
	/// then logs completion.
	/// </summary>
	IEnumerator LoadingLevel(string Name) {
		AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);  
		yield return async;
		Debug.Log("Loading complete");
	}
}
