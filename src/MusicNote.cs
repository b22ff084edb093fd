/*
 * A collectible note that the drum major picks up in run mode. remove hides it and marks it dead,
 * and reset revives it so MusicNoteManager can reuse it.
 */
using UnityEngine;

public class MusicNote : MonoBehaviour {
	
	public bool isAlive;
	
	// Use this for initialization
	void Start () {
		reset();
	}
	
	public void reset(){
		isAlive = true;
		transform.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void remove(){
		isAlive = false;
		transform.gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider col){
		
		if(MasterManager.mode == "run"){
			if(col.transform.name == "Drum Major"){
				DrumMajorRun.musicNoteCollected();
				remove();
			}	
		}
		
	}
}
