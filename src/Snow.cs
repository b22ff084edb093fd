/*
 * Drives a particle system that stays stopped until the static shouldStartPS flag is raised. It
 * pauses and resumes with the game only while MasterManager.isWhiteout is set, clears when a round
 * ends, and follows DrumMajorRun.pos each frame.
 */
using UnityEngine;

public class Snow : MonoBehaviour {
	private ParticleSystem ps;
	public static bool shouldStartPS;
	
	void Start () {
		ps = GetComponent(typeof(ParticleSystem)) as ParticleSystem;
		ps.Stop();
		ps.Clear();
		shouldStartPS = false;
		
		GameEventManager.RoundStart += new GameEventManager.GameEvent(RoundStart);
		GameEventManager.Pause += new GameEventManager.GameEvent(Pause);
		GameEventManager.Resume += new GameEventManager.GameEvent(Resume);
		GameEventManager.RoundEnded += new GameEventManager.GameEvent(RoundEnded);
	}
	
	void RoundStart() {
	}
	
	void Pause() {
		if(MasterManager.isWhiteout) {
			ps.Pause();
		}
	}
	
	void Resume() {
		if(MasterManager.isWhiteout) {
			ps.Play();
		}
	}
	
	void RoundEnded() {
		ps.Stop();
		ps.Clear();
	}
	
	// Update is called once per frame
	void Update () {
		if(shouldStartPS) {
			ps.Play();
			// Clearing the flag makes Play run once per request rather than on every frame.
			shouldStartPS = false;
		}
		transform.position = new Vector3(DrumMajorRun.pos.x, 3.25f, DrumMajorRun.pos.z + 2.00f);
	}
}
