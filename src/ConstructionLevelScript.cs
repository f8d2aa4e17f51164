/*
 * Raises one of five child variants on each of six road objects according to the saved level, and
 * lowers the other variants to a y of -100. Start reads the saved level, turns it into a step
 * counter one below the wanted step, and calls UpdateStreets. UpdateStreets increments the counter
 * and picks a variant number for every road. ChangeObject then applies that variant to a single
 * road, taking its heights from the saved play area. The counter lives in StreetConstruction and
 * is shared by Start and UpdateStreets, so each later call to UpdateStreets advances the layout by
 * one step.
 */
using UnityEngine;

/// <summary>
/// Expects saves and all six roads to be assigned before Start runs. Each road needs direct
/// children named Set_0 to Set_4, because Transform.Find returns null for a missing child and the
/// position writes then throw a NullReferenceException.
/// </summary>
public class ConstructionLevelScript : MonoBehaviour {

	/// <summary>
	/// Start reads current_lvl from it once. Every ChangeObject call reads PlayArea, so a PlayArea
	/// change shows up on the next UpdateStreets call.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// Roads are raised in order, Road_1 first and Road_6 last, at every stage, so Road_1 is always
	/// the first to reach a new variant.
	/// </summary>
	public GameObject Road_1;
	public GameObject Road_2;
	public GameObject Road_3;
	public GameObject Road_4;
	public GameObject Road_5;
	public GameObject Road_6;

	/// <summary>
	/// Holds the step last applied by UpdateStreets, which adds 1 before reading it. Only values 0
	/// to 24 after that increment change any road; any other value leaves every road as it was.
	/// </summary>
	public int StreetConstruction;

	// Use this for initialization
	void Start () {
		// Each level is seeded one below the step it should show, because UpdateStreets adds 1
		// first. Levels 1 and 2 both give -1, which becomes step 0 with every road on Set_0. From
		// level 3 to level 8 the seed rises by 1 per level.
		if (saves.current_lvl == 1){
			StreetConstruction = -1;
		}
		if (saves.current_lvl == 2){
			StreetConstruction = -1;
		}
		if (saves.current_lvl == 3){
			StreetConstruction = 0;
		}
		if (saves.current_lvl == 4){
			StreetConstruction = 1;
		}
		if (saves.current_lvl == 5){
			StreetConstruction = 2;
		}
		if (saves.current_lvl == 6){
			StreetConstruction = 3;
		}
		if (saves.current_lvl == 7){
			StreetConstruction = 4;
		}
		if (saves.current_lvl == 8){
			StreetConstruction = 5;
		}
		if (saves.current_lvl == 9){
			// From level 9 on, the seed rises by 2 per level. Level 9 seeds 7, UpdateStreets makes
			// it 8, and Road_1 and Road_2 show Set_2 while the other four stay on Set_1.
			StreetConstruction = 7;
		}
		if (saves.current_lvl == 10){
			StreetConstruction = 9;
		}
		if (saves.current_lvl == 11){
			StreetConstruction = 11;
		}
		if (saves.current_lvl == 12){
			StreetConstruction = 13;
		}
		if (saves.current_lvl == 13){
			StreetConstruction = 15;
		}
		if (saves.current_lvl == 14){
			StreetConstruction = 17;
		}
		if (saves.current_lvl == 15){
			StreetConstruction = 19;
		}
		if (saves.current_lvl == 16){
			// Level 16 seeds 21 and shows step 22, so steps 23 and 24 are reached only through
			// later UpdateStreets calls. A current_lvl outside 1 to 16 matches no branch and
			// leaves StreetConstruction at whatever value it already holds.
			StreetConstruction = 21;
		}

		// Must come after the seed is set. Start calls it once so the roads match the saved level
		// before play begins.
		UpdateStreets ();
	}







	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows variant LVL of one road by moving child Set_LVL to a fixed height and the other four
	/// Set children to y -100, keeping each child's x and z. Every call sets all five children, so
	/// the result does not depend on which variant was shown before. An LVL outside 0 to 4 matches
	/// no branch, so the road is left unchanged.
	/// </summary>
	public void ChangeObject(GameObject OBJ, int LVL){
		// PlayArea 1 uses heights near 25, and any other value uses heights near -4.2 to -4.7.
		// Both tables put every unselected child at -100.
		if (saves.PlayArea == 1) {

			// Set_0 has its own height of 25.70553. Set_1 and Set_2 share 25.19418, and Set_3 and
			// Set_4 share 25.6858.
			if (LVL == 0) {
				// Each child is looked up by name three times per line, and only its y component
				// is replaced.
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, 25.70553f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 1) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, 25.19418f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 2) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, 25.19418f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 3) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, 25.6858f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 4) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, 25.6858f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}

		} else {
			// Same pattern for any PlayArea other than 1: Set_0 goes to -4.162412, Set_1 and Set_2
			// to -4.673764, and Set_3 and Set_4 to -4.293365.
			if (LVL == 0) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -4.162412f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 1) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -4.673764f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 2) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -4.673764f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
			if (LVL == 3) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -4.293365f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_4").transform.localPosition.z);

			}
			if (LVL == 4) {
				OBJ.transform.Find ("Set_0").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_0").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_0").transform.localPosition.z);
				OBJ.transform.Find ("Set_1").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_1").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_1").transform.localPosition.z);
				OBJ.transform.Find ("Set_2").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_2").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_2").transform.localPosition.z);
				OBJ.transform.Find ("Set_3").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_3").transform.localPosition.x, -100f, OBJ.transform.Find ("Set_3").transform.localPosition.z);
				OBJ.transform.Find ("Set_4").transform.localPosition = new Vector3 (OBJ.transform.Find ("Set_4").transform.localPosition.x, -4.293365f, OBJ.transform.Find ("Set_4").transform.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Advances the layout by one step and applies it to all six roads. For a step v from 1 to 24,
	/// the stage is s = (v - 1) / 6 + 1 in integer division. The first v - 6 * (s - 1) roads get
	/// variant s and the rest get s - 1. Example: v = 14 gives s = 3 and 2 roads, so Road_1 and
	/// Road_2 show Set_3 while Road_3 to Road_6 show Set_2. Step 0 puts every road on Set_0.
	/// </summary>
	public void UpdateStreets(){
		// Because the increment comes first, a caller seeds the counter one below the wanted step.
		// Calls past step 24 keep counting but match no branch, so the roads keep the step-24
		// layout.
		StreetConstruction++;
		// The branches are separate ifs, but only one can match, since nothing inside them changes
		// the counter.
		if (StreetConstruction == 0) {
			ChangeObject (Road_1, 0);
			ChangeObject (Road_2, 0);
			ChangeObject (Road_3, 0);
			ChangeObject (Road_4, 0);
			ChangeObject (Road_5, 0);
			ChangeObject (Road_6, 0);
		}
		if (StreetConstruction == 1) {
			ChangeObject (Road_1, 1);
			ChangeObject (Road_2, 0);
			ChangeObject (Road_3, 0);
			ChangeObject (Road_4, 0);
			ChangeObject (Road_5, 0);
			ChangeObject (Road_6, 0);
		}
		if (StreetConstruction == 2) {
			ChangeObject (Road_1, 1);
			ChangeObject (Road_2, 1);
			ChangeObject (Road_3, 0);
			ChangeObject (Road_4, 0);
			ChangeObject (Road_5, 0);
			ChangeObject (Road_6, 0);
		}
		if (StreetConstruction == 3) {
			ChangeObject (Road_1, 1);
			ChangeObject (Road_2, 1);
			ChangeObject (Road_3, 1);
			ChangeObject (Road_4, 0);
			ChangeObject (Road_5, 0);
			ChangeObject (Road_6, 0);
		}
		if (StreetConstruction == 4) {
			ChangeObject (Road_1, 1);
			ChangeObject (Road_2, 1);
			ChangeObject (Road_3, 1);
			ChangeObject (Road_4, 1);
			ChangeObject (Road_5, 0);
			ChangeObject (Road_6, 0);
		}
		if (StreetConstruction == 5) {
			ChangeObject (Road_1, 1);
			ChangeObject (Road_2, 1);
			ChangeObject (Road_3, 1);
			ChangeObject (Road_4, 1);
			ChangeObject (Road_5, 1);
			ChangeObject (Road_6, 0);
		}
		// Step 6 ends the first round with every road on Set_1. Steps 12, 18 and 24 likewise put
		// all six roads on Set_2, Set_3 and Set_4.
		if (StreetConstruction == 6) {
			ChangeObject (Road_1, 1);
			ChangeObject (Road_2, 1);
			ChangeObject (Road_3, 1);
			ChangeObject (Road_4, 1);
			ChangeObject (Road_5, 1);
			ChangeObject (Road_6, 1);
		}

		// Each new round starts again from Road_1, raising it one variant above the roads after
		// it.
		if (StreetConstruction == 7) {
			ChangeObject (Road_1, 2);
			ChangeObject (Road_2, 1);
			ChangeObject (Road_3, 1);
			ChangeObject (Road_4, 1);
			ChangeObject (Road_5, 1);
			ChangeObject (Road_6, 1);
		}
		if (StreetConstruction == 8) {
			ChangeObject (Road_1, 2);
			ChangeObject (Road_2, 2);
			ChangeObject (Road_3, 1);
			ChangeObject (Road_4, 1);
			ChangeObject (Road_5, 1);
			ChangeObject (Road_6, 1);
		}
		if (StreetConstruction == 9) {
			ChangeObject (Road_1, 2);
			ChangeObject (Road_2, 2);
			ChangeObject (Road_3, 2);
			ChangeObject (Road_4, 1);
			ChangeObject (Road_5, 1);
			ChangeObject (Road_6, 1);
		}
		if (StreetConstruction == 10) {
			ChangeObject (Road_1, 2);
			ChangeObject (Road_2, 2);
			ChangeObject (Road_3, 2);
			ChangeObject (Road_4, 2);
			ChangeObject (Road_5, 1);
			ChangeObject (Road_6, 1);
		}
		if (StreetConstruction == 11) {
			ChangeObject (Road_1, 2);
			ChangeObject (Road_2, 2);
			ChangeObject (Road_3, 2);
			ChangeObject (Road_4, 2);
			ChangeObject (Road_5, 2);
			ChangeObject (Road_6, 1);
		}
		if (StreetConstruction == 12) {
			ChangeObject (Road_1, 2);
			ChangeObject (Road_2, 2);
			ChangeObject (Road_3, 2);
			ChangeObject (Road_4, 2);
			ChangeObject (Road_5, 2);
			ChangeObject (Road_6, 2);
		}

		if (StreetConstruction == 13) {
			ChangeObject (Road_1, 3);
			ChangeObject (Road_2, 2);
			ChangeObject (Road_3, 2);
			ChangeObject (Road_4, 2);
			ChangeObject (Road_5, 2);
			ChangeObject (Road_6, 2);
		}
		if (StreetConstruction == 14) {
			ChangeObject (Road_1, 3);
			ChangeObject (Road_2, 3);
			ChangeObject (Road_3, 2);
			ChangeObject (Road_4, 2);
			ChangeObject (Road_5, 2);
			ChangeObject (Road_6, 2);
		}
		if (StreetConstruction == 15) {
			ChangeObject (Road_1, 3);
			ChangeObject (Road_2, 3);
			ChangeObject (Road_3, 3);
			ChangeObject (Road_4, 2);
			ChangeObject (Road_5, 2);
			ChangeObject (Road_6, 2);
		}
		if (StreetConstruction == 16) {
			ChangeObject (Road_1, 3);
			ChangeObject (Road_2, 3);
			ChangeObject (Road_3, 3);
			ChangeObject (Road_4, 3);
			ChangeObject (Road_5, 2);
			ChangeObject (Road_6, 2);
		}
		if (StreetConstruction == 17) {
			ChangeObject (Road_1, 3);
			ChangeObject (Road_2, 3);
			ChangeObject (Road_3, 3);
			ChangeObject (Road_4, 3);
			ChangeObject (Road_5, 3);
			ChangeObject (Road_6, 2);
		}
		if (StreetConstruction == 18) {
			ChangeObject (Road_1, 3);
			ChangeObject (Road_2, 3);
			ChangeObject (Road_3, 3);
			ChangeObject (Road_4, 3);
			ChangeObject (Road_5, 3);
			ChangeObject (Road_6, 3);
		}

		if (StreetConstruction == 19) {
			ChangeObject (Road_1, 4);
			ChangeObject (Road_2, 3);
			ChangeObject (Road_3, 3);
			ChangeObject (Road_4, 3);
			ChangeObject (Road_5, 3);
			ChangeObject (Road_6, 3);
		}
		if (StreetConstruction == 20) {
			ChangeObject (Road_1, 4);
			ChangeObject (Road_2, 4);
			ChangeObject (Road_3, 3);
			ChangeObject (Road_4, 3);
			ChangeObject (Road_5, 3);
			ChangeObject (Road_6, 3);
		}
		if (StreetConstruction == 21) {
			ChangeObject (Road_1, 4);
			ChangeObject (Road_2, 4);
			ChangeObject (Road_3, 4);
			ChangeObject (Road_4, 3);
			ChangeObject (Road_5, 3);
			ChangeObject (Road_6, 3);
		}
		if (StreetConstruction == 22) {
			ChangeObject (Road_1, 4);
			ChangeObject (Road_2, 4);
			ChangeObject (Road_3, 4);
			ChangeObject (Road_4, 4);
			ChangeObject (Road_5, 3);
			ChangeObject (Road_6, 3);
		}
		if (StreetConstruction == 23) {
			ChangeObject (Road_1, 4);
			ChangeObject (Road_2, 4);
			ChangeObject (Road_3, 4);
			ChangeObject (Road_4, 4);
			ChangeObject (Road_5, 4);
			ChangeObject (Road_6, 3);
		}
		// This is the last step with a branch. It puts every road on Set_4, the highest variant
		// ChangeObject handles.
		if (StreetConstruction == 24) {
			ChangeObject (Road_1, 4);
			ChangeObject (Road_2, 4);
			ChangeObject (Road_3, 4);
			ChangeObject (Road_4, 4);
			ChangeObject (Road_5, 4);
			ChangeObject (Road_6, 4);
		}
	}
}
