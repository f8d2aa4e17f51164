/*
 * Editor tool that places randomly chosen parking spots for a range of levels, and can also place
 * a truck trailer and coins. Ticking CreateLevelsNOW makes OnDrawGizmos call Generate, which
 * clears the flag, gathers candidate positions from tagged scene objects into three lists, then
 * calls AddLevel once per level number. AddLevel instantiates prefabs from Resources, draws random
 * candidates and redraws a bounded number of times when CheckIfClose reports a clash with earlier
 * picks. Chosen car spots are removed from PossibleSpots and the lists are filled once per
 * Generate call, so later levels in the same run draw from a shrinking pool.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour {

	/// <summary>
	/// When true, each level also gets a trailer and coins, and the coin and truck candidate lists
	/// are filled.
	/// </summary>
	public bool CreateLevelObjectsAswell = false;
	public bool SecondParkingInsideTruck = false;
	public bool thirdParkingForTruck = false;
	public bool CreateLevelsNOW = false;
	public int LevelsToCreate = 1;
	public int StartCreatingFromLevel = 1;
	/// <summary>
	/// Number of ordinary parking moves; AddLevel creates TimesToPark+1 spots, so 3 gives spots 0
	/// to 3.
	/// </summary>
	public int TimesToPark = 3;
	/// <summary>
	/// Closeness threshold in world units that CheckIfClose uses for car spots and coins.
	/// </summary>
	public int MinimumDistance = 40;
	public int AmmountOfCoinsToSpawn = 4;
	public int MaximumDistanceForTruckSpawn = 100;
	public int MinimumTruckParkDistance = 400;
	private int LevelNumber = 1;
	/// <summary>
	/// Last trailer created; the in-truck parking spot is positioned from it.
	/// </summary>
	private GameObject TruckTrailer;
	/// <summary>
	/// Shared root under which the parking spots of every level are parented.
	/// </summary>
	private GameObject ParkingSpots;
	private System.Collections.Generic.List<GameObject> PossibleSpots = new System.Collections.Generic.List<GameObject>();
	private System.Collections.Generic.List<GameObject> PossibleCoinSpots = new System.Collections.Generic.List<GameObject>();
	private System.Collections.Generic.List<GameObject> PossibleTruckSpots = new System.Collections.Generic.List<GameObject>();
	
	/// <summary>
	/// Refills the candidate lists from objects tagged CarSpot, CoinSpot and TruckSpot; the coin
	/// and truck lists stay empty unless CreateLevelObjectsAswell is set.
	/// </summary>
	void SearchForPossibleSpots () {
		// Clearing first stops candidates from an earlier Generate run from being counted twice.
		PossibleSpots.Clear();
		PossibleCoinSpots.Clear();
		PossibleTruckSpots.Clear();
		GameObject[] PossibleParkingSpots = GameObject.FindGameObjectsWithTag("CarSpot");
		for(int i = 0; i < PossibleParkingSpots.Length; i++)
		{
			PossibleSpots.Add(PossibleParkingSpots[i]);
		}
		if(CreateLevelObjectsAswell){
			GameObject[] PossibleCoinParkingSpots = GameObject.FindGameObjectsWithTag("CoinSpot");
			for(int ii = 0; ii < PossibleCoinParkingSpots.Length; ii++)
			{
				PossibleCoinSpots.Add(PossibleCoinParkingSpots[ii]);
			}
			GameObject[] PossibleTruckParkingSpots = GameObject.FindGameObjectsWithTag("TruckSpot");
			for(int iii = 0; iii < PossibleTruckParkingSpots.Length; iii++)
			{
				PossibleTruckSpots.Add(PossibleTruckParkingSpots[iii]);
			}
		}
	}
	
	/// <summary>
	/// Returns true when any of the first loop entries of Spots lies closer than min to candidate
	/// Possibles[ran]; an entry at exactly the candidate's position is ignored, which excludes the
	/// slot just written with that candidate. Example: min 40, an earlier pick at (0,0,0) and a
	/// candidate at (30,0,0) are 30 apart, so the result is true.
	/// </summary>
	bool CheckIfClose (Vector3[] Spots,int ran,int loop,int min,System.Collections.Generic.List<GameObject> Possibles){
	bool Close=false;
	for (int i = 0; i < loop; i++){
		if(Vector3.Distance(Spots[i],Possibles[ran].transform.position) < min && Spots[i]!=Possibles[ran].transform.position){
			Close=true;
		}
	}
	return Close;
	}
	
	/// <summary>
	/// Builds one level: an optional LevelObjects_N container with the trailer and coins, then
	/// TimesToPark+1 parking spots under ParkingSpots. BigSpots holds the trailer position in slot
	/// 0 and the truck parking position in slot 1 so the two can be compared.
	/// </summary>
	void AddLevel(int LevelNumber){
	int LevelObjectCreated=0;
	Vector3[] BigSpots = new Vector3[2];
		if(CreateLevelObjectsAswell)
		{
			//create level object container
			GameObject LevelObjects = new GameObject();
			LevelObjects.name = "LevelObjects_"+LevelNumber;
			//truck trailer obstacle
			for(int i = 0 ; i < 1 ; i++){
				GameObject TT = (GameObject)Instantiate(Resources.Load("Cars/TruckTrailerPrefab", typeof(GameObject)));
				// Kept in the field so a later parking spot can be placed inside this trailer.
				TruckTrailer=TT;
				TT.transform.parent = LevelObjects.transform;
				// Draws a truck candidate, then redraws up to five more times while CheckIfClose
				// returns false; the last drawn index is used either way.
				int TrailerIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[0]=PossibleTruckSpots[TrailerIndex].transform.position;
				if(!CheckIfClose(BigSpots,TrailerIndex,1,MaximumDistanceForTruckSpawn,PossibleTruckSpots)){
				TrailerIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[0]=PossibleTruckSpots[TrailerIndex].transform.position;
					if(!CheckIfClose(BigSpots,TrailerIndex,1,MaximumDistanceForTruckSpawn,PossibleTruckSpots)){
						TrailerIndex = Random.Range(0, PossibleTruckSpots.Count);
						BigSpots[0]=PossibleTruckSpots[TrailerIndex].transform.position;
						if(!CheckIfClose(BigSpots,TrailerIndex,1,MaximumDistanceForTruckSpawn,PossibleTruckSpots)){
							TrailerIndex = Random.Range(0, PossibleTruckSpots.Count);
							BigSpots[0]=PossibleTruckSpots[TrailerIndex].transform.position;
							if(!CheckIfClose(BigSpots,TrailerIndex,1,MaximumDistanceForTruckSpawn,PossibleTruckSpots)){
								TrailerIndex = Random.Range(0, PossibleTruckSpots.Count);
								BigSpots[0]=PossibleTruckSpots[TrailerIndex].transform.position;
								if(!CheckIfClose(BigSpots,TrailerIndex,1,MaximumDistanceForTruckSpawn,PossibleTruckSpots)){
									TrailerIndex = Random.Range(0, PossibleTruckSpots.Count);
									BigSpots[0]=PossibleTruckSpots[TrailerIndex].transform.position;
}}}}}
				TT.transform.position = PossibleTruckSpots[TrailerIndex].transform.position;
				TT.transform.rotation = PossibleTruckSpots[TrailerIndex].transform.rotation;
				// Sets the trailer's height in the container's local space while keeping the
				// chosen x and z.
				TT.transform.localPosition = new Vector3(TT.transform.localPosition.x,0.8333f,TT.transform.localPosition.z);
				LevelObjectCreated++;
			}
			
			//Create Coin parking spots
			Vector3[] CoinSpots = new Vector3[AmmountOfCoinsToSpawn];
			// Slot in CoinSpots for the coin being placed; earlier slots hold the coins already
			// placed.
			int LoopCSP = 0;
			for(int ii = 0 ; ii < AmmountOfCoinsToSpawn ; ii++){
				GameObject CP = (GameObject)Instantiate(Resources.Load("CoinPrefab", typeof(GameObject)));
				CP.name="Coin";
				CP.transform.parent=LevelObjects.transform;
				// Draws a coin position and redraws up to five times while it is within
				// MinimumDistance of another entry in CoinSpots; after the last redraw the
				// position is accepted even if still close.
				int CoinIndex = Random.Range(0, PossibleCoinSpots.Count);
				CoinSpots[LoopCSP]=PossibleCoinSpots[CoinIndex].transform.position;
				if(CheckIfClose(CoinSpots,CoinIndex,AmmountOfCoinsToSpawn,MinimumDistance,PossibleCoinSpots)){
				CoinIndex = Random.Range(0, PossibleCoinSpots.Count);
				CoinSpots[LoopCSP]=PossibleCoinSpots[CoinIndex].transform.position;
					if(CheckIfClose(CoinSpots,CoinIndex,AmmountOfCoinsToSpawn,MinimumDistance,PossibleCoinSpots)){
						CoinIndex = Random.Range(0, PossibleCoinSpots.Count);
						CoinSpots[LoopCSP]=PossibleCoinSpots[CoinIndex].transform.position;
						if(CheckIfClose(CoinSpots,CoinIndex,AmmountOfCoinsToSpawn,MinimumDistance,PossibleCoinSpots)){
							CoinIndex = Random.Range(0, PossibleCoinSpots.Count);
							CoinSpots[LoopCSP]=PossibleCoinSpots[CoinIndex].transform.position;
							if(CheckIfClose(CoinSpots,CoinIndex,AmmountOfCoinsToSpawn,MinimumDistance,PossibleCoinSpots)){
								CoinIndex = Random.Range(0, PossibleCoinSpots.Count);
								CoinSpots[LoopCSP]=PossibleCoinSpots[CoinIndex].transform.position;
								if(CheckIfClose(CoinSpots,CoinIndex,AmmountOfCoinsToSpawn,MinimumDistance,PossibleCoinSpots)){
									CoinIndex = Random.Range(0, PossibleCoinSpots.Count);
									CoinSpots[LoopCSP]=PossibleCoinSpots[CoinIndex].transform.position;
}}}}}
				CP.transform.position = PossibleCoinSpots[CoinIndex].transform.position;
				CP.transform.rotation = PossibleCoinSpots[CoinIndex].transform.rotation;
				LoopCSP++;
			}
		}
		
		//Create parking spots
		int LoopSP = 0;
		// One slot per parking spot; chosen positions are written here so CheckIfClose can compare
		// new candidates with them.
		Vector3[] Spots = new Vector3[TimesToPark+1];
		for(int i = 0 ; i < TimesToPark+1 ; i++){
			GameObject PS = (GameObject)Instantiate(Resources.Load("ParkingSpotPrefab", typeof(GameObject)));
			// Names run upward from parking_spot_<level>_0, e.g. level 2 with TimesToPark 3 gives
			// parking_spot_2_0 to parking_spot_2_3.
			PS.name="parking_spot_"+LevelNumber+"_"+LoopSP;
			PS.transform.parent=ParkingSpots.transform;
			// When enabled, the second spot (LoopSP 1) goes inside the trailer; this reads
			// TruckTrailer, so it needs a trailer from the level-object step.
			if(SecondParkingInsideTruck && LoopSP == 1){
				//Place second parking inside the TruckTrailer
				PS.transform.rotation = TruckTrailer.transform.rotation;
				PS.transform.position = TruckTrailer.transform.position;
				// Translate works in the spot's own space after copying the trailer's rotation, so
				// the 2.3-unit offset follows the trailer's facing.
				PS.transform.Translate(Vector3.back*2.3f);
				PS.transform.Find("Size").gameObject.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Parking Spot Air");
				LoopSP++;
			}else if(thirdParkingForTruck && LoopSP == 2){
				int TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				if(CheckIfClose(BigSpots,TruckIndex,2,MinimumTruckParkDistance,PossibleTruckSpots)){
				TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				if(Vector3.Distance(BigSpots[0],BigSpots[1])<MinimumTruckParkDistance){
				TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				if(Vector3.Distance(BigSpots[0],BigSpots[1])<MinimumTruckParkDistance){
				TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				if(Vector3.Distance(BigSpots[0],BigSpots[1])<MinimumTruckParkDistance){
				TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				if(Vector3.Distance(BigSpots[0],BigSpots[1])<MinimumTruckParkDistance){
				TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				if(Vector3.Distance(BigSpots[0],BigSpots[1])<MinimumTruckParkDistance){
				TruckIndex = Random.Range(0, PossibleTruckSpots.Count);
				BigSpots[1]=PossibleTruckSpots[TruckIndex].transform.position;
				}}}}}}
				// Logs the final trailer-to-truck-spot distance to the console.
				Debug.Log(Vector3.Distance(BigSpots[0],BigSpots[1]));
				PS.transform.position = PossibleTruckSpots[TruckIndex].transform.position;
				PS.transform.rotation = PossibleTruckSpots[TruckIndex].transform.rotation;
				LoopSP++;
			}else{
				// Ordinary spots draw from PossibleSpots with up to five redraws while
				// CheckIfClose finds another chosen spot within MinimumDistance.
				int SpotIndex = Random.Range(0, PossibleSpots.Count);
				Spots[LoopSP]=PossibleSpots[SpotIndex].transform.position;
				if(CheckIfClose(Spots,SpotIndex,TimesToPark+1,MinimumDistance,PossibleSpots)){
				SpotIndex = Random.Range(0, PossibleSpots.Count);
				Spots[LoopSP]=PossibleSpots[SpotIndex].transform.position;
					if(CheckIfClose(Spots,SpotIndex,TimesToPark+1,MinimumDistance,PossibleSpots)){
						SpotIndex = Random.Range(0, PossibleSpots.Count);
						Spots[LoopSP]=PossibleSpots[SpotIndex].transform.position;
						if(CheckIfClose(Spots,SpotIndex,TimesToPark+1,MinimumDistance,PossibleSpots)){
							SpotIndex = Random.Range(0, PossibleSpots.Count);
							Spots[LoopSP]=PossibleSpots[SpotIndex].transform.position;
							if(CheckIfClose(Spots,SpotIndex,TimesToPark+1,MinimumDistance,PossibleSpots)){
								SpotIndex = Random.Range(0, PossibleSpots.Count);
								Spots[LoopSP]=PossibleSpots[SpotIndex].transform.position;
								if(CheckIfClose(Spots,SpotIndex,TimesToPark+1,MinimumDistance,PossibleSpots)){
									SpotIndex = Random.Range(0, PossibleSpots.Count);
									Spots[LoopSP]=PossibleSpots[SpotIndex].transform.position;
}}}}}
				PS.transform.Find("Size").gameObject.GetComponent<MeshRenderer>().material = Resources.Load<Material>("Parking Spot Air");
				PS.transform.position = PossibleSpots[SpotIndex].transform.position;
				PS.transform.rotation = PossibleSpots[SpotIndex].transform.rotation;
				// Removing the chosen candidate keeps any later spot, in this level or a following
				// one of the same run, off the same object; the pool needs an entry for each spot,
				// since Random.Range returns 0 on an empty list and indexing then throws.
				PossibleSpots.RemoveAt(SpotIndex);
				LoopSP++;
			}
		}
	}
	
	/// <summary>
	/// Reuses an existing ParkingSpots root if the scene has one, otherwise creates it, then
	/// numbers levels from StartCreatingFromLevel; e.g. start 5 with LevelsToCreate 3 builds levels
	/// 5, 6 and 7.
	/// </summary>
	void Generate () {
		if(GameObject.Find("ParkingSpots") == null){
			ParkingSpots = new GameObject();
			ParkingSpots.name = "ParkingSpots";
		}else{
			ParkingSpots = GameObject.Find("ParkingSpots");
		}
		// Clearing the flag before building stops the next gizmo redraw from generating the same
		// levels again.
		CreateLevelsNOW = false;//turn off create level
		// Candidates are gathered once for the whole run, so removals made by AddLevel carry over
		// between levels.
		SearchForPossibleSpots();
		LevelNumber = StartCreatingFromLevel;
		for(int i = 0 ; i < LevelsToCreate ; i++){
			AddLevel(LevelNumber);
			LevelNumber++;
		}
	}
	/// <summary>
	/// The editor calls this whenever the scene view redraws, which makes the inspector flag work
	/// as a one-shot button.
	/// </summary>
	void OnDrawGizmos () {
		if(CreateLevelsNOW){
			Generate();
		}
	}
}
