/*
 * Drives the level-select screen: it shows the player's money, switches between four play areas,
 * labels and locks 25 level buttons from the save object, and starts the chosen level's scene.
 * Clicks are resolved each frame by raycasting from the UICamera and comparing the hit object's
 * name. Each scene change stores a scene number in PlayerPrefs under LoadSceneNumber before
 * opening the loading screen. detect_level must run after saves.PlayArea changes, since it reads
 * that area's score and unlock fields by name through reflection, and it also unlocks areas 3 and
 * 4 once enough levels are unlocked overall.
 */
using UnityEngine;
using System.Collections;

public class Level_selection : MonoBehaviour {
public Save_score saves;
	private GameObject UI_target;
     public UISprite yourSprite;
	public MenuSettings MS;
	private int AreaNum = 1;
	public GameObject W1;
	public GameObject W2;
	public GameObject W3;
	public GameObject W4;
	public GameObject LTU1;
	public GameObject LTU2;
	public GameObject BackgroundPicture;
	public Texture2D Picture_1;
	public Texture2D Picture_2;
	public Texture2D Picture_3;
	public Texture2D Picture_4;
	public Camera cc;
	public AudioClip ClickSound;
	public AudioClip TransitionSound;
	public AudioSource ClickSoundSource;

	/// <summary>
	/// Adds a new non-looping AudioSource to the camera object on each call, with Doppler off and
	/// the given volume.
	/// </summary>
	private AudioSource SetUpEngineAudioSource(AudioClip clip, float vol = 0.5f){

		AudioSource source = cc.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = vol;
		source.loop = false;
		source.minDistance = 5;
		source.dopplerLevel = 0;


		return source;
	}

	void Start () {
		MS = GameObject.Find("MENU_SETTINGS").GetComponent<MenuSettings>(); //All game settings are here
		// Resetting the area before detect_level makes the buttons show area 1 first.
		saves.PlayArea=1;
		ClickSoundSource = SetUpEngineAudioSource(ClickSound,0.5f);
		detect_level();
		GameObject MoneyLabel = GameObject.Find ("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = saves.Money.ToString();
	}
	

	// Update is called once per frame
	void Update () {
		
		// Escape goes back through the loading screen to scene number 1, the same as BackButton.
		if ( Input.GetKeyDown(KeyCode.Escape) ) {
			ClickSoundSource.PlayOneShot(ClickSound);
			PlayerPrefs.SetInt("LoadSceneNumber",1);
			GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
			loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
		}	
		
		// Clicks are hit-tested against colliders with a ray from the UICamera through the mouse
		// position; a click that hits nothing is ignored.
		Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		
		Ray ray = cam.ScreenPointToRay( Input.mousePosition );
		
		if ( Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit )) {
		
			if(hit.transform.name=="more_btn"){
				ClickSoundSource.PlayOneShot(ClickSound);
				saves.more_games_fun();
				}
		
			if(hit.transform.name=="Shop_btn"){
				ClickSoundSource.PlayOneShot(ClickSound);
				PlayerPrefs.SetInt("LoadSceneNumber",6);
				GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
				loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
				}
		
			if(hit.transform.name=="BackButton"){
				ClickSoundSource.PlayOneShot(ClickSound);
				PlayerPrefs.SetInt("LoadSceneNumber",1);
				GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
				loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
			}
		
			// Each area window swaps the background picture, records the area in AreaNum and in
			// saves, and refreshes the buttons.
			if(hit.transform.name=="Window_1"){
				ClickSoundSource.PlayOneShot(ClickSound);
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_1;
				AreaNum = 1;
				saves.PlayArea=1;
				detect_level();
			}
		
			if(hit.transform.name=="Window_2"){
				ClickSoundSource.PlayOneShot(ClickSound);
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_2;
				AreaNum = 2;
				saves.PlayArea=2;
				detect_level();
			}		

			if(hit.transform.name=="Window_3"){
				ClickSoundSource.PlayOneShot(ClickSound);
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_3;
				AreaNum = 3;
				saves.PlayArea=3;
				detect_level();
			}	
			
			if(hit.transform.name=="Window_4"){
				ClickSoundSource.PlayOneShot(ClickSound);
				BackgroundPicture.GetComponent<UITexture>().mainTexture = Picture_4;
				AreaNum = 4;
				saves.PlayArea=4;
				detect_level();
			}	

			// Names of 11 or more characters that start with LevelButton are level buttons; the
			// number comes from the last two characters, or the last one if those fail to parse,
			// e.g. LevelButton_12 gives 12 and LevelButton_7 gives 7.
			if(hit.transform.name.Length>10){
			if(hit.transform.name.Substring(0, 11)=="LevelButton"){
				ClickSoundSource.PlayOneShot(ClickSound);
				int Lnum;
				int num;
				if (int.TryParse(hit.transform.name.Substring(hit.transform.name.Length - 2), out num))
				{
				    Lnum = num;
				} else
				{
				    Lnum = int.Parse(hit.transform.name.Substring(hit.transform.name.Length - 1));
				}
			

				// The current area's unlock count is read by field name, e.g.
				// Area_2_LevelsUnlocked, and the level opens only if its number does not exceed
				// it.
				if(int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_LevelsUnlocked").GetValue(saves).ToString())>=Lnum){
				level_selected(Lnum);
				}
			}
			}
			
		}
		
	}
	
	/// <summary>
	/// Refreshes the area-lock labels and the 25 buttons for saves.PlayArea. Areas 3 and 4 need 32
	/// and 42 unlocked levels in total; with 20 unlocked, the labels show 12 and 22.
	/// </summary>
	private void detect_level(){
		
		var TotalUnlocked = saves.Area_1_LevelsUnlocked+saves.Area_2_LevelsUnlocked+saves.Area_3_LevelsUnlocked+saves.Area_4_LevelsUnlocked;
		
		if(TotalUnlocked<32 && saves.Area_3_LevelsUnlocked==0 && saves.Area_4_LevelsUnlocked==0){
			LTU1.GetComponent<UILabel>().text=(32-TotalUnlocked)+"levels  to unlock";
			LTU2.GetComponent<UILabel>().text=(42-TotalUnlocked)+"levels  to unlock";
		}
		
		if(TotalUnlocked<32 && saves.Area_3_LevelsUnlocked==0){
			LTU1.GetComponent<UILabel>().text=(32-TotalUnlocked)+"levels  to unlock";
		}
		
		if(TotalUnlocked<42 && saves.Area_4_LevelsUnlocked==0){
			LTU2.GetComponent<UILabel>().text=(42-TotalUnlocked)+"levels  to unlock";
		}
		
		// Once the threshold is reached, or the area already has levels, the label is cleared; the
		// area's first level is unlocked and saved only while its count is still 0, so the save
		// happens once.
		if(TotalUnlocked>=32 || saves.Area_3_LevelsUnlocked>0){
			if(saves.Area_3_LevelsUnlocked==0){
				saves.Area_3_LevelsUnlocked=1;
				saves.save_on_android();
			}
			LTU1.GetComponent<UILabel>().text=string.Empty;
		}
		
		if(TotalUnlocked>=42 || saves.Area_4_LevelsUnlocked>0){
			if(saves.Area_4_LevelsUnlocked==0){
				saves.Area_4_LevelsUnlocked=1;
				saves.save_on_android();
			}
			LTU2.GetComponent<UILabel>().text=string.Empty;
		}

		// Each button is found by its scene name, so LevelButton_1 to LevelButton_25 must all
		// exist, or Find returns null and the next line throws.
		for(int i2 = 1;i2 <= 25; i2++){
			var LevelButton = GameObject.Find("LevelButton_"+i2);
			int Lnum;
				int num;
				if (int.TryParse(LevelButton.transform.name.Substring(LevelButton.transform.name.Length - 2), out num))
				{
				    Lnum = num;
				} else
				{
				    Lnum = int.Parse(LevelButton.transform.name.Substring(LevelButton.transform.name.Length - 1));
				}
			LevelButton.transform.Find("LVL").GetComponent<UILabel>().text=(Lnum).ToString();
			string scorText = string.Empty;
			// Scores are zero-padded to four digits: 7 becomes 0007, 45 becomes 0045, 999 becomes
			// 0999, and 1000 or more is shown as stored.
			if(int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString())<10){
				scorText="000"+int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString());
			}else if(int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString())<100){
				scorText="00"+int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString());
			}else if(int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString())<1000){
				scorText="0"+int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString());
			}else{
				scorText=saves.GetType().GetField("Area_"+saves.PlayArea+"_Level_"+Lnum+"_Score").GetValue(saves).ToString();
			}
			LevelButton.transform.Find("SCORE").GetComponent<UILabel>().text=scorText;
			// The lock overlay is shown for levels above the area's unlock count.
			if(int.Parse(saves.GetType().GetField("Area_"+saves.PlayArea+"_LevelsUnlocked").GetValue(saves).ToString())>=Lnum){
				LevelButton.transform.Find("Lock").gameObject.SetActive(false);
			}else{
				LevelButton.transform.Find("Lock").gameObject.SetActive(true);
			}
		}
	}
	
	
	
	/// <summary>
	/// Stores the chosen level in saves and PlayerPrefs, then loads the area's scene, mapping areas
	/// 1 to 4 to scene numbers 3, 7, 8 and 9. The text tutorial is flagged only for level 1 of area
	/// 1 when MenuSettings enables it.
	/// </summary>
	void level_selected(int num){
		saves.Tutorial=false;
		saves.current_lvl=num;
		PlayerPrefs.SetInt("current_lvl",num);
		if(saves.PlayArea==1){
			if(num==1 && MS.UseTextTutorial){
				saves.Tutorial=true;
			}
			PlayerPrefs.SetInt("LoadSceneNumber",3);
			GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
			loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
		}
		if(saves.PlayArea==2){
			
			PlayerPrefs.SetInt("LoadSceneNumber",7);
			GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
			loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
		}
		if(saves.PlayArea==3){
			
			PlayerPrefs.SetInt("LoadSceneNumber",8);
			GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
			loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
		}
		if(saves.PlayArea==4){
			
			PlayerPrefs.SetInt("LoadSceneNumber",9);
			GameObject loading_screen_G = GameObject.Find("NGUI_LoadingUP");
			loading_screen_G.GetComponent<LoadingScreen>().OpenClose(2);
		}
	}
	
	IEnumerator LoadingLevel (string Name)
  {
    // The Application loads the Scene in the background as the current Scene runs.
    // This is particularly good for creating loading screens.

    AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);
    // The coroutine resumes only after the additive load finishes, so the log line marks
    // completion.
    yield return async;
    Debug.Log("Loading complete");
  }
}
