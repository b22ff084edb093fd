using UnityEngine;

public class Footballer : MonoBehaviour {

	public bool isAlive;
	public float speedZ;
	public Vector2 speedZRange;
	public bool wasJumped;
	public int matType;
	public float prevZ;
	
	public string footballerType;
	
	public Vector3 vel;
	public bool wasHit;
	
	
	// Use this for initialization
	void Start () {
		GameEventManager.GameOver += GameOver;
		reset ();
	}
	
	private void GameOver(){
		if (animation["FootballerRun"]){
			animation["FootballerRun"].speed = 0.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void reset(){
		isAlive = true;
		wasJumped = false;
		wasHit = false;
		transform.gameObject.SetActive(true);
		prevZ = -1.0f;
		
		// Snowmen stand still and do not animate; footballers get a random speed and a looping run
		// clip.
		if (footballerType == "snowman"){
			speedZ = 0.0f;
			vel = new Vector3(0, 0, 0);
		}
		else{
			// speedZ and vel.z are drawn apart, and movement elsewhere reads only vel.
			speedZ = UnityEngine.Random.Range(speedZRange.x, speedZRange.y);
			
			// If it is a footballer, start their anim
			animation["FootballerRun"].wrapMode = WrapMode.Loop;
			animation.CrossFade("FootballerRun");
			animation["FootballerRun"].speed = 1.0f;
			vel = new Vector3(0, 0, UnityEngine.Random.Range(speedZRange.x, speedZRange.y));
		}
	}
	
	public void remove(){
		isAlive = false;
		transform.gameObject.SetActive(false);
	}
	
	private void OnTriggerEnter(Collider col){
		// Contact only counts while running, so a touch during a flip or round end neither ends
		// the game nor scores.
		if (MasterManager.mode == "run"){
		if (col.transform.name == "Drum Major"){
			// With a boost the footballer gets knocked away, otherwise the game is over
			if (DrumMajorRun.hasBoost){
				// wasHit stops one boosted hit from scoring again while the collider still
				// overlaps.
				if (!wasHit){
					hitByDM();
					DrumMajorRun.hitFootballer();
				}
			}
			else{
				GameEventManager.TriggerGameOver();
			}
		}
		}
	}
	
	public void hitByDM(){
		wasHit = true;
		vel.x = Random.Range(-8.0f, 8.0f);
		// A negative vel.z reverses the forward motion, so the footballer flies back along the
		// field.
		vel.z = -18.0f;
	}
}
