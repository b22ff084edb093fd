/*
 * Moves the skybox back to the origin when a game, round or bonus starts. During run or flip mode
 * it keeps its z equal to DrumMajorRun.distRun, so it travels along with that distance.
 */
using UnityEngine;

public class SkyboxScript : MonoBehaviour {
	
	void Start () {
		GameEventManager.GameStart += new GameEventManager.GameEvent(GameStart);
		GameEventManager.RoundStart += new GameEventManager.GameEvent(RoundStart);
		GameEventManager.BonusFTStart += new GameEventManager.GameEvent(BonusFTStart);
	}
	
	// reset stuff in these methods
	void GameStart() {
		transform.position = new Vector3(0, 0, 0);
	}
	
	void RoundStart() {
		transform.position = new Vector3(0, 0, 0);
	}
	
	void BonusFTStart() {
		transform.position = new Vector3(0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(MasterManager.mode == "run" || MasterManager.mode == "flip") {
			transform.position = new Vector3(transform.position.x, transform.position.y, DrumMajorRun.distRun);
		}
	}
}
