using UnityEngine;
using System.Collections.Generic;

public class FieldManager : MonoBehaviour {
	

	public int numRows;
	public float zLimit;
	public float farthestZLimit;
	public float zLimitFlip;
	public float farthestZLimitFlip;
	
	public Transform prefabNormal;
	public Transform prefabPrestart;
	public Transform prefabStart;
	public Transform prefabYellow;
	public Transform prefabRed;
	public Transform prefabBlue;
	public Transform prefabNorth;
	public Transform prefabSouth;
	
	public float maxTimeBeforeColoredRows;
	
	static private List<Transform> rows;
	private static Transform endNorth;
	private static Transform endSouth;
	public static Vector3 tileDim;
	
	private float flipWaitTime;
	private float normalZLimit;
	private float normalFarthestZLimit;
	private int normalNumRows;
	
	private static bool endSouthIsActive;
	
	// Use this for initialization
	void Start () {
		tileDim = new Vector3(4, 0, 4);
		normalZLimit = zLimit;
		normalFarthestZLimit = farthestZLimit;
		normalNumRows = numRows;
		GameEventManager.RoundStart += RoundStart;
		GameEventManager.FlipStart += FlipStart;
	}
	
	/// <summary>
	/// Rows live in a static pooled list, so later rounds deactivate them and reuse them instead of
	/// destroying them.
	/// </summary>
	private void RoundStart(){
		// The inspector's limits come back each round, so a first-person round changes only itself.
		zLimit = normalZLimit;
		farthestZLimit = normalFarthestZLimit;
		numRows = normalNumRows;
		if (MasterManager.isFirstPerson){
			// First person mode should have a lot less generated ground in front
			zLimit = zLimitFlip;
			farthestZLimit = farthestZLimitFlip;
			numRows = 10;
		}
		flipWaitTime = 0.0f;
		if (rows == null){
			rows = new List<Transform>();
		}
		else{
			for (int i = 0; i < rows.Count; i++){
				Row r = (Row)rows[i].GetComponent("Row");
				if (r.isAlive){
					r.deactivate();
				}
			}
		}
	
		// We want to add:
		// one normal row at location 0
		// several rows of blue, red and yellow rows
		// something that tells us when to cut the path off!
		for (int i = 0; i < numRows; i++){
			if (i == 0){
				// Rows are centred on their tiles, so with a 4-unit tile row i sits at 4i+2: 2, 6,
				// 10 and so on.
				spawnRow("start", tileDim.z*i + tileDim.z/2.0f);
			}
			else{
				spawnRow("normal", tileDim.z*i + tileDim.z/2.0f);
			}
		}
		// The prestart row goes a quarter tile behind the origin, at -1 with a 4-unit tile.
		spawnRow("prestart", -tileDim.z/4.0f);
		
		// Create a north end wall that keeps things from spawning too far ahead
		if (endNorth == null){
			endNorth = (Transform)Instantiate(prefabNorth);
		}
		// The wall stands three units beyond the farthest row limit so nothing spawns past it.
		endNorth.transform.position = new Vector3(0, 0.99f, farthestZLimit+3);
		
		if (endSouth == null){
			endSouth = (Transform)Instantiate(prefabSouth);
		}
		else{
			endSouth.transform.gameObject.SetActive(true);
		}
		endSouth.transform.position = new Vector3(20, 1.0f, -1);
		endSouthIsActive = true;
	}
	
	private void FlipStart(){
		flipWaitTime = 0.0f;
		// The sentinels only hold if at least one row is alive; if none are, the min loop below
		// runs until it falls below distRun - zLimitFlip, adding about 250 million rows.
		float minZPos = 1000000000;
		float maxZPos = -1000000000;
		for (int i = 0; i < rows.Count; i++){
			Row r = (Row)rows[i].GetComponent("Row");
			if (r.isAlive){
				// Find the min and max z pos
				if (rows[i].position.z < minZPos){
					minZPos = rows[i].position.z;
				}
				if (rows[i].position.z > maxZPos){
					maxZPos = rows[i].position.z;
				}
			}
		}
		// Spawn any needed rows
		while (minZPos > (DrumMajorRun.distRun - zLimitFlip)){
			spawnRow("normal", minZPos-tileDim.z);
			minZPos -= tileDim.z;
		}
		while (maxZPos < (farthestZLimitFlip + DrumMajorRun.distRun)){
			spawnRow("normal", maxZPos+tileDim.z);
			maxZPos += tileDim.z;
		}
		// First person mode: update the south end position
		if (MasterManager.isFirstPerson){
			endSouth.transform.position = new Vector3(endSouth.position.x, endSouth.position.y, DrumMajorRun.distRun - farthestZLimitFlip + 3);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (MasterManager.mode == "whistle"){
			
		}
		else if (MasterManager.mode == "run" || MasterManager.mode == "flip" || (MasterManager.mode == "roundComplete" && DrumMajorRun.didNotFlip)){
			updateModeRun();
		}
	}
	
	private void updateModeRun(){
		// The wait only counts during a flip, or when a round finishes without one, so coloured
		// rows begin a fixed time into that phase.
		if (MasterManager.mode == "flip" || (MasterManager.mode == "roundComplete" && DrumMajorRun.didNotFlip)){
			flipWaitTime += Time.deltaTime;
		}
		
		// Fading rows out should take into account whether or not the player flipped !!!
		float distZ = zLimit;
		if (MasterManager.mode == "flip" || (MasterManager.mode == "roundComplete" && DrumMajorRun.didNotFlip)){
			distZ = zLimitFlip;
		}
		// Get rid of fading rows
		int farthestIndex = 0;
		float farthestZPos = 0;
		for (int i = 0; i < rows.Count; i++){
			Row r = (Row)rows[i].GetComponent("Row");
			if (r.isAlive){
				// Rows too far behind the runner go back to the pool; the farthest live row ahead
				// is tracked for spawning.
				if (rows[i].position.z < (DrumMajorRun.distRun-distZ)){
					r.deactivate();
				}
				else if (rows[i].position.z > farthestZPos){
					farthestZPos = rows[i].position.z;
					farthestIndex = i;
				}
			}
		}
		
		
		// Check if we need to make a new row
		float newFarthestZLimit = farthestZLimit;
		if (MasterManager.mode == "flip" || (MasterManager.mode == "roundComplete" && DrumMajorRun.didNotFlip)){
			newFarthestZLimit = farthestZLimitFlip;
		}
		// At most one row is added per frame, so the field grows at frame rate, not all at once.
		if ((farthestZPos-DrumMajorRun.distRun) < newFarthestZLimit){
			if (MasterManager.mode == "flip" || (MasterManager.mode == "roundComplete" && DrumMajorRun.didNotFlip)){
				// After a short while, start throwing in colored rows
				if (flipWaitTime >= maxTimeBeforeColoredRows){
					// Normal rows are a whole tile deep and coloured rows half a tile, so this
					// steps from the centre of the farthest row to its far edge.
					float spawnZPos = farthestZPos;
					Row r = (Row)(rows[farthestIndex].GetComponent("Row"));
					if (r.rowType == "normal"){
						spawnZPos += tileDim.z/2;
					}
					else{
						spawnZPos += tileDim.z/4;
					}
					// Range(0, 20) gives 0..19: normal 4/20, yellow 8/20, red 6/20, blue 2/20.
					int x = UnityEngine.Random.Range(0, 20);
					if (x <= 3){
						// The spawn point is pushed on by half the new row's depth, so its centre
						// lands just past the previous edge.
						spawnRow("normal", spawnZPos + tileDim.z/2);
					}
					else if (x <= 11){
						spawnRow("yellow", spawnZPos + tileDim.z/4);
					}
					else if (x <= 17){
						spawnRow("red", spawnZPos + tileDim.z/4);
					}
					else{
						spawnRow("blue", spawnZPos + tileDim.z/4);
					}
				}
				else{
					spawnRow("normal", farthestZPos + tileDim.z);
				}
			}
			else{
				spawnRow("normal", farthestZPos + tileDim.z); // just putting something here
			}
		}
		
		// Get rid of South wall when it is needed no more
		if (endSouthIsActive && !MasterManager.isFirstPerson){
			if (endSouth.position.z < (DrumMajorRun.distRun-distZ)){
				endSouth.transform.gameObject.SetActive(false);
				endSouthIsActive = false;
			}
		}
		// First person mode: keep moving the south end up ahead
		else if (MasterManager.isFirstPerson){
			// Make sure the end south piece isn't in front of the drum major
			if (endSouth.position.z < (DrumMajorRun.distRun-distZ+3)){
				endSouth.transform.position = new Vector3(endSouth.position.x, endSouth.position.y, DrumMajorRun.distRun-distZ+3);
			}
		}
		
		// Set the farthest end wall to be in location
		endNorth.transform.position = new Vector3(0, 0.99f, newFarthestZLimit+3+DrumMajorRun.distRun);
	}
	
	/// <summary>
	/// Reuses the first dead row of the same type; a new one is made only if none is free. An
	/// unknown type gives a blue prefab.
	/// </summary>
	private void spawnRow(string rowType, float zPos){
		int index = -1;
		for (int i = 0; i < rows.Count && index == -1; i++){
			Row r = (Row)rows[i].GetComponent("Row");
			if (!r.isAlive && r.rowType == rowType){
				index = i;
			}
		}
		if (index >= 0){
			Row r = (Row)rows[index].GetComponent("Row");
			r.activate();
			rows[index].position = new Vector3(0, 0, zPos);	
		}
		else{
			Transform temp = null;
			if (rowType == "normal"){
				temp = (Transform)Instantiate(prefabNormal);
			}
			else if (rowType == "prestart"){
				temp = (Transform)Instantiate(prefabPrestart);
			}
			else if (rowType == "start"){
				temp = (Transform)Instantiate(prefabStart);
			}
			else if (rowType == "yellow"){
				temp = (Transform)Instantiate(prefabYellow);
			}
			else if (rowType == "red"){
				temp = (Transform)Instantiate(prefabRed);
			}
			else{
				temp = (Transform)Instantiate(prefabBlue);
			}
			temp.position = new Vector3(0, 0, zPos);
			rows.Add(temp);
		}
	}
	
	/// <summary>
	/// The first live row within reach of zPos decides: half a tile for normal rows, a quarter tile
	/// for coloured ones. Where none is found the result is 1.
	/// </summary>
	public static float getMultiplier(float zPos){
		for (int i = 0; i < rows.Count; i++){
			Row r = (Row)(rows[i].GetComponent("Row"));
			if (r.isAlive){
				if (r.rowType == "normal"){
					if (Mathf.Abs(rows[i].transform.position.z - zPos) <= (tileDim.z/2.0f)){
						return 1.0f;
					}
				}
				else{
					if (Mathf.Abs(rows[i].transform.position.z - zPos) <= (tileDim.z/4.0f)){
						if (r.rowType == "yellow"){
							return 1.5f;
						}
						else if (r.rowType == "red"){
							return 2.0f;
						}
						else{
							return 3.0f;
						}
					}
				}
			}
		}
		return 1.0f;
	}
	
	
}
