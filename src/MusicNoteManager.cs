/*
 * Spawns and recycles music notes ahead of the drum major. RoundStart hides every note in a static
 * pool shared by all instances. In run mode, Update counts down a random delay whenever no live
 * note lies beyond spawnDist ahead, then spawnNoteSet lays a wandering chain of notes across 27
 * lanes spaced half a unit apart. Dead notes are reused before new ones are instantiated, and the
 * notes past the end are removed once the round's marcher rows are used up.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicNoteManager : MonoBehaviour {
	
	public Transform prefab;
	public float nextSpawnTimeLow;
	public float nextSpawnTimeHigh;
	
	public float spawnDist;
	public float marcherRowSpacing;
	public float laneOffsetX;
	
	//how much to offset the note and have it still occupy the spot of the lane
	public float noteOffsetX;
	public float noteOffsetY;
	
	private static List<Transform> notes;
	
	private float spawnTime;
	private float nextSpawnTime;
	
	private float[] lanes;
	
	// Use this for initialization
	void Start () {
		// 27 lanes spaced 0.5 apart starting at laneOffsetX; for example, lane 4 sits at
		// laneOffsetX + 2.
		lanes = new float[27];
		for(int i = 0; i < lanes.Length; i++){
			lanes[i] = (laneOffsetX + i*0.5f);
		}
		
		GameEventManager.RoundStart += RoundStart;
	}
	
	void RoundStart(){
		// The static pool is created on the first RoundStart, and updateModeRun and
		// removeNotesAfter rely on it existing.
		if(notes != null){
			for(int i = 0; i < notes.Count; i++){
				MusicNote musicNote = notes[i].GetComponent("MusicNote") as MusicNote;
				musicNote.remove();
			}
		} else {
			notes = new List<Transform>();
		}
		
		spawnTime = 0;
		nextSpawnTime = UnityEngine.Random.Range(nextSpawnTimeLow, nextSpawnTimeHigh);
	}
	
	// Update is called once per frame
	void Update () {
		if(MasterManager.mode == "run"){
			updateModeRun();
		}
	}
	
	void updateModeRun(){
		
		bool hasNote = false;
		
		// Spawning waits while any live note is still more than spawnDist ahead, and the delay
		// timer advances only while none is.
		for(int i = 0; i < notes.Count && !hasNote; i++){
			MusicNote musicNote = notes[i].GetComponent("MusicNote") as MusicNote;
			if(musicNote.isAlive){
				if(notes[i].transform.position.z > DrumMajorRun.distRun + spawnDist){
					hasNote = true;	
				}
			}
		}
		
		if(!hasNote){
			spawnTime += Time.deltaTime;
			
			if(spawnTime >= nextSpawnTime){
				spawnNoteSet();
			}	
		}
		
		// Once every marcher row of the round has been used, notes beyond the last formation point
		// are removed.
		if(MarcherManager.rowsUsed >= MarcherManager.rowsInThisRound){
			//Remove any remaining ones
			removeNotesAfter(MarcherManager.prevFFDM + DrumMajorRun.distRun);
		}
	}
	
	void spawnNoteSet(){
		
		float xPos = 0;
		float zPos = 0;
		
		// Doubles the drum major's lane to index this finer grid, shifts it by -3 to 3 and clamps
		// it; for example, lane 13 becomes 26, and a shift of +3 clamps back to 26.
		int prevLane = DrumMajorRun.currentLane * 2;
		int currLane = prevLane + UnityEngine.Random.Range(-3, 4);
		
		if(currLane < 0){
			currLane = 0;
		} else if(currLane > lanes.Length-1){
			currLane = lanes.Length-1;
		}
		
		xPos = lanes[currLane];
		zPos = Mathf.Ceil(DrumMajorRun.distRun + spawnDist);
		// Odd lanes are pushed half a unit forward in z.
		if(currLane % 2 == 1){
			zPos += 0.5f;
		}
		
		// Places 1 to 8 notes. Each next note shifts up to 3 lanes and moves 1 or 2 units forward
		// after z is rounded up.
		int numNotes = UnityEngine.Random.Range(1, 9);
		for(int i = 0; i < numNotes; i++){
			
			spawnNote(xPos, zPos);
			
			currLane += UnityEngine.Random.Range(-3, 4);
			
			if(currLane < 0){
				currLane = 0;
			} else if(currLane > lanes.Length-1){
				currLane = lanes.Length-1;
			}
			
			xPos = lanes[currLane];
			zPos = Mathf.Ceil(zPos);
			zPos += UnityEngine.Random.Range(1, 3);
			if(currLane % 2 == 1){
				zPos += 0.5f;
			}
		}
		
		spawnTime = 0;
		nextSpawnTime = UnityEngine.Random.Range(nextSpawnTimeLow, nextSpawnTimeHigh);
	}
	
	void spawnNote(float xPos, float zPos){
		//First test to see if there are dead notes that can be reused
		bool foundDead  = false;
		// Revives the first dead note found; only if none exists is a new prefab instance added to
		// the pool.
		for(int i = 0; i < notes.Count && !foundDead; i++){
			MusicNote musicNote = notes[i].GetComponent("MusicNote") as MusicNote;
			if(!musicNote.isAlive){
				foundDead = true;
				musicNote.reset();
				Vector3 temp = notes[i].position;
				temp.x = xPos + noteOffsetX;
				temp.y = noteOffsetY;
				temp.z = zPos;
				notes[i].transform.position = temp;
				
			}
		}

		//Otherwise just create one
		if(!foundDead){
			Transform newNote = (Transform)Instantiate(prefab);
			newNote.position = new Vector3(xPos + noteOffsetX, noteOffsetY, zPos);
			notes.Add(newNote);
		}
	}
	
	public static void removeNotesAfter(float maxZ){
		for(int i = 0; i < notes.Count; i++){
			MusicNote musicNote = notes[i].GetComponent("MusicNote") as MusicNote;
			if(musicNote.isAlive){
				if(notes[i].transform.position.z > maxZ){
					musicNote.remove();
				}
			}
		}
	}
	
}
