using UnityEngine;
using System.Collections.Generic;

public class FootballerManager : MonoBehaviour {
	
	public Transform[] prefabs;
	public Transform snowmanPrefab;
	
	public float zStart;
	public float zLimit;
	
	public float laneOffsetX;
	
	public static List<Transform> footballers;
	private float[] lanes;
	
	public int spawnFreq;
	
	private float spawnTime;
	private float nextSpawnTime;
	private float nextSpawnTimeLow;
	private float nextSpawnTimeHigh;
	
	// Use this for initialization
	void Start () {
		// Fourteen lanes, one unit apart, starting at laneOffsetX.
		lanes = new float[14];
		for (int i = 0; i < lanes.Length; i++){
			lanes[i] = laneOffsetX + i;
		}
		GameEventManager.RoundStart += RoundStart;
		GameEventManager.Pause += Pause;
		GameEventManager.Resume += Resume;
		GameEventManager.FlipStart += FlipStart;
	}
	
	private void RoundStart(){
		if (footballers != null){
			// Delete all current ones
			for (int i = 0; i < footballers.Count; i++){
				Footballer f = (Footballer)footballers[i].GetComponent("Footballer");
				f.remove();
			}
		}
		else{
			footballers = new List<Transform>();
		}
		
		nextSpawnTimeLow = 0.01f;
		// Spawn gaps shrink by 0.05 each round down to a floor: round 4 gives 0.8, round 10 or
		// later gives 0.5.
		nextSpawnTimeHigh = 1.0f - 0.05f*MasterManager.numRounds;
		if (nextSpawnTimeHigh < 0.5f){
			nextSpawnTimeHigh = 0.5f;
		}
		spawnTime = 0.0f;
		nextSpawnTime = UnityEngine.Random.Range(nextSpawnTimeLow, nextSpawnTimeHigh);
	}
	
	private void Pause(){
		// Pause footballer animations
		foreach (Transform t in footballers){
			if (t.animation["FootballerRun"]){
				t.animation["FootballerRun"].speed = 0.0f;
			}
		}
	}
	
	private void Resume(){
		// Unpause footballer animations
		foreach (Transform t in footballers){
			if (t.animation["FootballerRun"]){
				t.animation["FootballerRun"].speed = 1.0f;
			}
		}
	}
	
	private void FlipStart(){
		// Delete all current ones
		for (int i = 0; i < footballers.Count; i++){
			Footballer f = (Footballer)footballers[i].GetComponent("Footballer");
			if (f.isAlive){
				f.remove();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (MasterManager.mode == "whistle"){
			
		}
		else if (MasterManager.mode == "run"){
			updateModeRun();
		}
	}
	
	private void updateModeRun(){
		// Check for killing footballers
		for (int i = 0; i < footballers.Count; i++){
			Footballer f = (Footballer)footballers[i].GetComponent("Footballer");
			if (f.isAlive){
				// Move forward if he is a footballer
				footballers[i].Translate(f.vel.x*Time.deltaTime, 0, -f.vel.z*Time.deltaTime, Space.World);
				
				if (DrumMajorRun.behavior == "jumping" && !f.wasJumped){
					// Check if they are jumping over you
					if (Mathf.Abs(footballers[i].position.x - lanes[DrumMajorRun.currentLane]) < 0.5f){
						if (footballers[i].position.z <= DrumMajorRun.distRun+0.5f){
							f.wasJumped = true;
							DrumMajorRun.jumpedFootballer();
							// Show little particles
							ParticleSystem ps = (ParticleSystem)footballers[i].GetComponent("ParticleSystem");
							ps.Stop();
							ps.Clear();
							ps.Play();
						}
					}
				}
				else if (DrumMajorRun.behavior != "jumping"){
					// Check if they hit you
					if (lanes[DrumMajorRun.currentLane] == f.transform.position.x){
						if (f.prevZ >= DrumMajorRun.distRun){
							if (f.transform.position.z <= DrumMajorRun.distRun){
							}
						}
						f.prevZ = f.transform.position.z;
					}
					else{
						f.prevZ = -1;
					}
				}
				
				// Kill if too far behind
				if ((DrumMajorRun.distRun - footballers[i].transform.localPosition.z) > zLimit){
					f.remove();
				}
				// Kill if too far ahead
				else if (footballers[i].transform.localPosition.z > zStart+DrumMajorRun.distRun+5){
						f.remove();
				}
			}
		}
		// Spawning footballers
		// Keep spawning only until you reach the end of the road,
		// and keep on increasing the spawn freq
		if (MarcherManager.rowsUsed < MarcherManager.rowsInThisRound ||
			(zStart+DrumMajorRun.distRun) < (MarcherManager.farthestZ + 0.2f*zStart)){
			spawnTime += Time.deltaTime;
			if (spawnTime >= nextSpawnTime && !MasterManager.isFirstPerson){
				spawnFootballer();
				spawnTime = 0.0f;
				nextSpawnTime = UnityEngine.Random.Range(nextSpawnTimeLow, nextSpawnTimeHigh);
			}
		}
		// Remove all after you're past the ff point
		// Only do this if the round is complete
		if (MasterManager.isWhiteout && MarcherManager.rowsUsed >= MarcherManager.rowsInThisRound){
		for (int i = 0; i < footballers.Count; i++){
			Footballer f = (Footballer)footballers[i].GetComponent("Footballer");
			if (f.isAlive){
				// In whiteout, once every marcher row is used, snowmen beyond the prevFFDM point
				// are cleared.
				if (footballers[i].transform.position.z > (MarcherManager.prevFFDM+DrumMajorRun.distRun)){
					f.remove();
				}
			}
		}
		}
	}
	
	// Spawn footballer:
	// Pick lane randomly, 40% chance of current lane, left and right lane
	// if might not exist if you're at extremes
	// Pick type randomly
	// First see if we can reuse one of the ones from the List
	// If that doesn't work, spawn a new one
	private void spawnFootballer(){
		string fType = "footballer";
		if (MasterManager.isWhiteout){
			fType = "snowman";
		}
		
		// Pick a type
		int matType = UnityEngine.Random.Range(0, 3);
		
		// Pick a lane
		int lookAtDM = 60;
		int lookAtLane = 48;
		int stupidDM = 42;
		// The top bound is excluded, so rand is 0..264: 0..13 gives any lane, and the next bands
		// favour the runner's lane, then one away, then two away. If a side lane does not exist at
		// an edge, the roll falls through, and usually ends in lane 0.
		int rand = UnityEngine.Random.Range(0, lanes.Length-1+lookAtDM+lookAtLane*2+stupidDM*2);
		int lane = 0;
		if (rand < lanes.Length){
			lane = rand;
		}
		else if (rand < lanes.Length+lookAtDM){
			lane = DrumMajorRun.currentLane;
		}
		else if (rand < lanes.Length+lookAtDM+lookAtLane && DrumMajorRun.currentLane-1 >= 0){
			lane = DrumMajorRun.currentLane-1;
		}
		else if (rand < lanes.Length+lookAtDM+lookAtLane*2 && DrumMajorRun.currentLane+1 < lanes.Length){
			lane = DrumMajorRun.currentLane+1;
		}
		else if (rand < lanes.Length+lookAtDM+lookAtLane*2+stupidDM && DrumMajorRun.currentLane-2 >= 0){
			lane = DrumMajorRun.currentLane-2;
		}
		else if (rand < lanes.Length+lookAtDM+lookAtLane*2+stupidDM*2 && DrumMajorRun.currentLane+2 < lanes.Length){
			lane = DrumMajorRun.currentLane+2;
		}
			
		// First see if we can reuse one from the List
		bool didSpawn = false;
		for (int i = 0; i < footballers.Count && !didSpawn; i++){
			Footballer f = (Footballer)footballers[i].GetComponent("Footballer");
			// Pooled pieces are matched by material and by type, since prefabs differ in both.
			if (!f.isAlive && f.matType == matType && f.footballerType == fType){
				didSpawn = true;
				f.reset();
				Vector3 pos = f.transform.localPosition;
				pos.x = lanes[lane];
				if (fType == "snowman"){
					// Snowmen sit lower than footballers, at 0.16 against 0.375; both branches
					// must keep these heights.
					pos.y = 0.16f;
				}
				else{
					pos.y = 0.375f;
				}
				pos.z = zStart+DrumMajorRun.distRun;
				f.transform.localPosition = pos;
			}
		}
		// If that doesn't work, make a new one
		if (!didSpawn){
			Transform temp = null;
			if (fType == "snowman"){
				temp = (Transform)Instantiate(snowmanPrefab);
				temp.localPosition = new Vector3(lanes[lane], 0.16f, zStart+DrumMajorRun.distRun);
			}
			else{
				temp = (Transform)Instantiate(prefabs[matType]);
				temp.localPosition = new Vector3(lanes[lane], 0.375f, zStart+DrumMajorRun.distRun);
			}
			footballers.Add(temp);
		}
		
	}
	
}
