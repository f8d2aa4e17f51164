/*
 * Spawns and places the excavator's ground effect and drives its animator and sand state.
 * StartParticles picks a prefab from the save's current level and the Car's TimesParked, then
 * moves it to a fixed world position chosen by PlayArea, level and TimesParked. SandIn and SandOut
 * show or hide the HasSand mesh and store the matching PlayerPrefs flag, SandOut also refreshing
 * the streets. ToIdle returns the animator to idle, unpauses the save and, after the second
 * parking, flags the HUD to go to the finish. The methods expect the parent to carry a
 * CarUserControl and, where used, scene objects named Car, HasSand, GAME_SETTINGS and UI Root.
 */
using UnityEngine;

public class ExcavatorAnimationSwitch : MonoBehaviour {

	/// <summary>
	/// Level and TimesParked are read afresh on every test through GetComponent and
	/// GameObject.Find, so the result reflects their values at the moment of the call.
	/// </summary>
	public void StartParticles () {
		GameObject Sand = null;
        // Prefab choice by level: 1 to 7 use the drop prefab on the first parking and the pickup
        // prefab otherwise, 8 to 10 always use the pickup prefab, 11 to 13 use paving and 14 to 16
        // use painting.
        if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl <= 7)
        {
            if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
                Sand = (GameObject)Instantiate(Resources.Load("SandDropPrefab", typeof(GameObject)));
            else
                Sand = (GameObject)Instantiate(Resources.Load("SandPickupPrefab", typeof(GameObject)));
        }
        else if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl <= 10)
        {
            Sand = (GameObject)Instantiate(Resources.Load("SandPickupPrefab", typeof(GameObject)));
        }
        else if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl <= 13)
        {
            Sand = (GameObject)Instantiate(Resources.Load("PavingPrefab", typeof(GameObject)));
        }
        else if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl <= 16)
        {
            Sand = (GameObject)Instantiate(Resources.Load("PaintingPrefab", typeof(GameObject)));
        }
		// PlayArea 1 and every other PlayArea value use two separate coordinate tables. Inside
		// each table the branches are independent ifs, but the level can match only one of them,
		// so at most one position is written.
		if (this.transform.parent.GetComponent<CarUserControl>().saves.PlayArea == 1)
		{
			// Level 1 is moved only on the second parking, and on the first it stays wherever the
			// prefab spawned it.
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 1 && GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
			{
				Sand.transform.position = new Vector3(12.75184f, 0, -40.66886f);
			}
			// Levels 2 to 4 share one position for the second parking, (19.80067, 1, -74.15142).
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 2)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(1.145088f, 0, -49.0721f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(19.80067f, 1, -74.15142f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 3)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-37.70071f, 0, -40.97184f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(19.80067f, 1, -74.15142f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 4)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-75.77438f, 0, -32.44582f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(19.80067f, 1, -74.15142f);
			}
			// Levels 5 and 6 likewise share their second spot, (-118.9624, 0, -91.80489).
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 5)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-92.28751f, 0, -63.40781f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-118.9624f, 0, -91.80489f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 6)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-75.57984f, 0, -94.49476f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-118.9624f, 0, -91.80489f);
			}
			// Level 7 has a position only for the first parking.
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 7 && GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
			{
				Sand.transform.position = new Vector3(-46.78081f, 0, -97.67879f);
			}


			// Levels 8 to 16 reuse earlier first-parking positions in three groups. Levels 8, 11
			// and 14 take the first spots of levels 2 and 3 as their first and second, 9, 12 and
			// 15 take those of levels 4 and 5, and 10, 13 and 16 take those of levels 6 and 7. For
			// example, level 11 on its second parking lands at (-37.70071, 0, -40.97184), level
			// 3's first spot.
			if ((this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 8 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 11 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 14)) 
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(1.145088f, 0, -49.0721f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-37.70071f, 0, -40.97184f);
			}
			if ((this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 9 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 12 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 15)) 
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-75.77438f, 0, -32.44582f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-92.28751f, 0, -63.40781f);
			}
			if ((this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 10 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 13 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 16)) 
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-75.57984f, 0, -94.49476f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-46.78081f, 0, -97.67879f);
			}
		}
		
		else {
			// This table repeats the level and parking structure of PlayArea 1 with its own
			// coordinates.
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 1 && GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
			{
				Sand.transform.position = new Vector3(-6.087355f, 1, -270.6818f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 2)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(4.62982f, 0, -285.812f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-20.40358f, 1, -328.152f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 3)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-37.40704f, 0, -316.7151f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-20.40358f, 1, -328.152f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 4)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-64.54069f, 0, -341.4384f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-20.40358f, 1, -328.152f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 5)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-105.7171f, 0, -343.505f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-122.4244f, 0, -350.129f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 6)
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-79.7708f, 0, -284.2031f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-122.4244f, 0, -350.129f);
			}
			if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 7 && GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
			{
				Sand.transform.position = new Vector3(-103.4423f, 0, -388.2066f);
			}
			
			
			// The same three-way reuse holds here: level 14 on its first parking, for instance,
			// takes level 2's first spot, (4.62982, 0, -285.812).
			if ((this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 8 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 11 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 14)) 
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(4.62982f, 0, -285.812f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-37.40704f, 0, -316.7151f);
			}
			if ((this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 9 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 12 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 15)) 
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-64.54069f, 0, -341.4384f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-105.7171f, 0, -343.505f);
			}
			if ((this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 10 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 13 || 
			     this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl == 16)) 
			{
				if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 1)
					Sand.transform.position = new Vector3(-79.7708f, 0, -284.2031f);
				else if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
					Sand.transform.position = new Vector3(-103.4423f, 0, -388.2066f);
			}
		}
	}
	/// <summary>
	/// Marks the excavator as loaded by making the HasSand mesh visible and keeping the state in
	/// PlayerPrefs under HasSand as 1.
	/// </summary>
	public void SandIn()
	{
		GameObject.Find("HasSand").GetComponent<MeshRenderer>().enabled = true;
		PlayerPrefs.SetInt("HasSand", 1);
	}
	public void SandOut()
	{
		GameObject.Find("HasSand").GetComponent<MeshRenderer>().enabled = false;
		PlayerPrefs.SetInt("HasSand", 0);
		// The streets are refreshed only after the mesh is hidden and 0 is stored, so the update
		// sees the unloaded state.
		GameObject.Find("GAME_SETTINGS").GetComponent<ConstructionLevelScript>().UpdateStreets();
	}
	/// <summary>
	/// Refreshes the streets on their own, without touching the sand state.
	/// </summary>
	public void UpdateStreet()
	{
		GameObject.Find("GAME_SETTINGS").GetComponent<ConstructionLevelScript>().UpdateStreets();
	}
	public void ToIdle()
	{
		Animator ani = GetComponent<Animator>();
		// Levels up to 7 use the pickup, idle and drop bools, while later levels use only idle and
		// move, so each branch sets just the bools of its level range.
		if (this.transform.parent.GetComponent<CarUserControl>().saves.current_lvl <= 7)
		{
			ani.SetBool("pickup",false);
			ani.SetBool("idle", true);
			ani.SetBool("drop",false);
		}
		else
		{
			ani.SetBool("idle",true);
			ani.SetBool("move",false);
		}
		// The save's Pause flag is cleared on every call, and the HUD's GotoFinish is also set
		// only when TimesParked is 2.
		this.transform.parent.GetComponent<CarUserControl>().saves.Pause = false;
		if (GameObject.Find("Car").GetComponent<MainCarScript>().TimesParked == 2)
		{
			GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().GotoFinish = true;
		}
	}

}
