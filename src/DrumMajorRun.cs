/*
 * Moves the player character through each round: a whistle intro, a lane-switching run with held
 * jumps, an end-of-field flip sequence, and a game-over tumble. Start builds the lane x positions
 * and subscribes handlers to GameEventManager events. RoundStart and RunStart reset state and take
 * camera snapshots. Update then picks a per-mode routine each frame from MasterManager.mode. The
 * static members can be used without an instance: musicNoteCollected, jumpedFootballer and
 * hitFootballer only change score, counters and flags, which updateModeRun acts on in a later
 * frame. In flip mode, the field part steps through FlipStart, Flip1, Flip2 and Flip4 in that
 * order.
 */
using UnityEngine;

public class DrumMajorRun : MonoBehaviour {
	public static float distRun;
	public Vector3 vel;
	public Vector3 maxVel;
	public Vector3 accel;
	public float speedX;
	public float laneOffsetX;
	public int startingLane;
	/// <summary>
	/// Lane centre x positions, one unit apart: lane i sits at laneOffsetX + i, so with laneOffsetX
	/// 3 lane 0 is at x=3 and lane 13 at x=16.
	/// </summary>
	private float[] lanes;
	public float jumpSpeedY;
	public float flipRunSpeedZ;
	private float endFlipTime;
	/// <summary>
	/// Lane the x position last snapped to; nextLane is the lane being moved toward (equal to
	/// currentLane when standing still), and futureLane holds at most one queued extra press.
	/// </summary>
	public static int currentLane;
	public static int nextLane;
	public static int futureLane;
	public static bool isAlive;
	private float flipCameraTime;
	private float maxFlipCameraTime;
	/// <summary>
	/// Seconds spent in the FlipStart part; at maxFlipWaitTime a flip is allowed, and past 11 the
	/// round ends without one.
	/// </summary>
	public static float flipWaitTime;
	public float maxFlipWaitTime;
	public static string behavior;	// whistling, running, jumping
	/// <summary>
	/// Sub-step of the flip sequence; "Whistle" and "Run" are assigned, but only the flip values
	/// are compared in this class.
	/// </summary>
	private string part;
	private Quaternion defaultRotation;
	private Quaternion defaultRotationCamera;
	/// <summary>
	/// World camera position snapshot used as the baseline for jump tracking, head bob, shake and
	/// game over; it is static so hitFootballer can retake it.
	/// </summary>
	private static Vector3 defaultPosCamera;
	private Vector3 defaultLocalPosCamera;
	public float minGameOverZ;
	public Vector3 gameOverVel;
	public float gameOverRotateX;
	private float gameOverTime;
	private float runTime;
	public float runJumpSpeedY;
	public float runJumpGravityLow;
	public float runJumpGravityHigh;
	/// <summary>
	/// Equals runJumpGravityLow from takeoff while jump is held; once it switches to high it stays
	/// high until the next takeoff.
	/// </summary>
	private float runJumpGravity;
	/// <summary>
	/// Height at the jump apex, used to scale the descending half of the spin.
	/// </summary>
	private float topJumpY;
	
	// jump meter stuff
	public static float jumpMeter;
	public float jumpMeterDecrease;
	/// <summary>
	/// Set by the static musicNoteCollected, which cannot reach this instance's ParticleSystem;
	/// updateModeRun plays the particles and clears the flag.
	/// </summary>
	public static bool shouldPlayParticles;
	
	// music note jump stuff
	public static int numFootballersJumped;
	public static int numMusicNotesCollected;
	/// <summary>
	/// Set when the flip wait times out; it keeps updateModeFlip running in roundComplete mode and
	/// blocks a late flip.
	/// </summary>
	public static bool didNotFlip;
	
	// whistle
	public static float whistleTime;
	public static float maxWhistleTime;

	public static float prevInputHorizontal;
	public static float prevInputJump;
	public static bool readyToJump;
	
	public static bool shouldStartPS;
	
	public static Vector3 pos;
	
	/// <summary>
	/// Count of footballers cleared in the current jump; it picks which of three piccolo notes
	/// plays.
	/// </summary>
	public static int numFootballersJumpedThisTime;
	
	/// <summary>
	/// While set, updateModeRun accelerates four times faster, caps speed at twice maxVel.z, and
	/// ends the boost once boostTime reaches maxBoostTime.
	/// </summary>
	public static bool hasBoost;
	public static float boostTime;
	public static float maxBoostTime;
	
	public static bool shouldCameraShake;
	public static float cameraShakeTime;
	
	void Start () {		
		lanes = new float[14];
		
		for(int i=0; i<lanes.Length; i++) {
			lanes[i] = laneOffsetX+i;
		}
		
		// Set here and again in RoundStart only on round 1, so the meter carries across later
		// rounds.
		jumpMeter = 50;
		
		maxWhistleTime = 1.6f;
		shouldStartPS = false;
		pos = transform.position;
		
		maxBoostTime = 1.1f;
			
		GameEventManager.GameStart += GameStart;
		GameEventManager.RoundStart += RoundStart;
		GameEventManager.WhistleStart += WhistleStart;
		GameEventManager.RunStart += RunStart;
		GameEventManager.FlipStart += FlipStart;
		GameEventManager.GameOver += GameOver;
		GameEventManager.Pause += Pause;
		GameEventManager.Resume += Resume;
		GameEventManager.RoundEnded += RoundEnded;
	}
	
	/// <summary>
	/// In VR the character is moved to a fixed starting spot when the game starts.
	/// </summary>
	void GameStart() {
		if(MasterManager.isVR) {
			transform.position = new Vector3(10, 0.25f, -103.3f);
		}
	}
	void RoundStart() {
		currentLane = startingLane;
		nextLane = startingLane;
		futureLane = startingLane;
		
		// Lanes must already be built by Start, and startingLane must be within 0..13.
		transform.position = new Vector3(lanes[currentLane], 0.25f, 0);
		transform.rotation = Quaternion.Euler(0, 0, 0);
		
		if(MasterManager.isFirstPerson) {
			Camera.main.transform.localPosition = new Vector3(0, 0.4f, -0.3f);
			Camera.main.transform.rotation = Quaternion.Euler(0, 0, 0);
		} else {
			Camera.main.transform.localPosition = new Vector3(0f, 0.2f, 0.9f);
			Camera.main.transform.rotation = Quaternion.Euler(0, 180, 0);
		}
		
		vel.x = vel.y = vel.z = 0;
		
		maxVel.x = maxVel.y = 0;
		// Top forward speed grows with the round: round 1 gives 2.3 and round 20 reaches the cap,
		// 2+0.3*20 = 8.
		maxVel.z = 2+0.3f*MasterManager.numRounds;
		if(maxVel.z > 8) {
			maxVel.z = 8;
		}
		// Sideways speed scales with forward speed; at round 1 it is 4.6 units/s, so one lane
		// takes about 0.22 s.
		speedX = 2*maxVel.z;
		
		animation["Run"].speed = 1;
		// Whistle2 starts playing at speed 0, so it holds its first frame until WhistleStart sets
		// 0.75.
		animation["Whistle2"].speed = 0f;
		animation.Play("Whistle2");
		part = "Whistle";
		
		behavior = "whistling";
		endFlipTime = 0;
		flipCameraTime = 0;
		maxFlipCameraTime = 5;
		flipWaitTime = 0;
		
		distRun = 0;
		
		numFootballersJumped = 0;
		numMusicNotesCollected = 0;
		didNotFlip = false;
		whistleTime = 0;

		prevInputHorizontal = 0;
		prevInputJump = 0;
		
		numFootballersJumpedThisTime = 0;
		
		hasBoost = false;
		boostTime = 0;
		
		shouldCameraShake = false;
		cameraShakeTime = 0;
		
		if(MasterManager.numRounds == 1) {
			jumpMeter = 50;
		}
		
		// Shows the model again, since RunStart hides it in first person.
		if(MasterManager.isFirstPerson) {
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			foreach(Component c in renderers) {
				Renderer rend = c as Renderer;
				rend.enabled = true;	
			}
		}
	}
	void WhistleStart() {
		animation["Whistle2"].speed = 0.75f;
	}
	void RunStart() {	
		runTime = 0;
		
		animation["Run"].wrapMode = WrapMode.Loop;
		animation["WhistleToRun"].wrapMode = WrapMode.Once;
		animation.CrossFade("WhistleToRun");
		animation["Run"].speed = 1;
		animation["WhistleToRun"].speed = 1;
		part = "Run";
		behavior = "running";
		readyToJump = true;
		// Baselines used during jumps, head bob and landing to restore the camera.
		defaultPosCamera = Camera.main.transform.position;
		defaultLocalPosCamera = Camera.main.transform.localPosition;
		defaultRotationCamera = Camera.main.transform.rotation;
		
		// Upright rotation; each jump or flip frame resets to it before applying the spin angle.
		defaultRotation = transform.rotation;
		
		if(MasterManager.isFirstPerson) {
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			foreach(Component c in renderers) {
				Renderer rend = c as Renderer;
				rend.enabled = false;	
			}
		}
	}
	void FlipStart() {
		flipCameraTime = 0;
		part = "FlipStart";
		
		// Stops any boost and its particles before the flip run.
		endBoost();
	}
	void GameOver() {
		gameOverTime = 0;
		
		animation["Run"].speed = 0;
		
		// Freezes the camera at its current place; updateModeGameOver pins it there and shakes it.
		defaultPosCamera = Camera.main.transform.position;
		defaultRotationCamera = Camera.main.transform.rotation;
		
		// Random sideways drift for the tumble.
		gameOverVel.x = Random.Range(-10f, 10f);
	}
	void Pause() {
		animation["WhistleToRun"].speed = 0;
		animation["Run"].speed = 0;
	}
	void Resume() {
		animation["WhistleToRun"].speed = 1;
		animation["Run"].speed = 1;
	}
	void RoundEnded() {
	}
	void Update () {
		if(MasterManager.mode == "fadeInNewRound") {
			updateFadeInNewRound();
		}
		
		if(MasterManager.mode == "whistle") {
			updateModeWhistle();
		} else if(MasterManager.mode == "run") {
			
				updateModeRun();
			
		} else if((MasterManager.mode == "flip") || ((MasterManager.mode == "roundComplete") && (didNotFlip == true))) {
			updateModeFlip();
		} else if(MasterManager.mode == "gameover") {
			updateModeGameOver();
		} else if(MasterManager.mode == "pause") {
			if(Input.GetKeyDown(KeyCode.Escape)) {
				GameEventManager.TriggerResume();
			}
		}
		
		// Published after movement so other code reads this frame's position.
		pos = transform.position;
	}
	void updateFadeInNewRound() {
	}
	void updateModeWhistle() {
		whistleTime += Time.deltaTime;
		
		// Over the last quarter of the whistle the third-person camera swings up behind: with
		// maxWhistleTime 1.6 the blend starts at 1.2 s and its factor reaches 1 at 1.6 s. Each
		// frame lerps from the current pose, so the camera closes in faster than linearly.
		if((whistleTime > (maxWhistleTime*0.75f))) { // blur
			if(MasterManager.isFirstPerson == false) {
				Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, new Vector3(0f, 2.5f, -0.75f), (whistleTime-(0.75f*maxWhistleTime))/(0.25f*maxWhistleTime));
				Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(50, 0, 0), (whistleTime-(0.75f*maxWhistleTime))/(0.25f*maxWhistleTime));
			}
		}
		
		// Shows the how-to-play screen first if it hasn't been seen; otherwise starts the run.
		if(whistleTime >= maxWhistleTime) {
			if(Progress.sawHowToPlay == false) {
				GameEventManager.TriggerHowToPlayRun();
			} else {
				GameEventManager.TriggerRunStart();
			}
		}
	}
	void updateModeRun() {

		// WhistleToRun plays once; after it ends, the looping Run takes over.
		if(!animation.isPlaying) {
			animation.CrossFade("Run");
		}
		
		runTime += Time.deltaTime;
		
		// Cleared each frame; it is set again below only while a lane change is under way.
		vel.x = 0;
		
		bool wasLeft = false;
		bool wasRight = false;
		bool wasJump = false;
		
		bool isJump = false;
		
		// New touches in the left or right 35% of the width steer, and new touches in the middle
		// jump, for example on a 1000-pixel-wide screen x<350 is left and x>650 is right. New
		// touches whose y is 180 pixels or less from the top edge are ignored. Held or moving
		// middle touches count as holding jump.
		if(MasterManager.isTouch) {
			for(int i=0; i<Input.touches.Length; i++) {
				
				if((Input.touches[i].phase == TouchPhase.Began) && (Input.touches[i].position.y < (Screen.height-180))) {
					if(Input.touches[i].position.x < (0.35*Screen.width)) {
						wasLeft = true;
					} else if(Input.touches[i].position.x > (Screen.width-(0.35*Screen.width))) {
						wasRight = true;
					} else {
						wasJump = true;
					}
				} else if((Input.touches[i].phase == TouchPhase.Stationary) || (Input.touches[i].phase == TouchPhase.Moved)) {
					if((Input.touches[i].position.x >= (0.35*Screen.width)) && (Input.touches[i].position.x <= (Screen.width-(0.35*Screen.width)))) {
						isJump = true;
					}
				}
			}
		} else {
			if(Input.GetButtonDown("GoRight")) {
				wasRight = true; 
			}
			if(Input.GetButtonDown("GoLeft")) {
				wasLeft = true;
			}
			// While airborne only holding jump matters; on the ground only a fresh press starts a
			// jump.
			if(behavior == "jumping") {
				if(Input.GetButton("Jump")) {
					isJump = true;
				}
			} else {
				if(Input.GetButtonDown("Jump")) {
					wasJump = true;
					numFootballersJumpedThisTime = 0;
				}
			}
			
			if((Input.GetKeyDown(KeyCode.Escape)) && (MasterManager.mode == "run")) {
				GameEventManager.TriggerPause();
			}
		}
		
		
		// some stuff done with respect to the CURRENT lane
		if(currentLane == nextLane) {
			if((wasLeft == true) && (currentLane > 0)) {
				nextLane = currentLane-1;
				futureLane = nextLane;
			} else if((wasRight == true) && (currentLane < (lanes.Length-1))) {
				nextLane = currentLane+1;
				futureLane = nextLane;
			}
		} else if(nextLane == futureLane) { // the NEXT lane must be updated
			if((wasLeft == true) && (nextLane > 0)) {
				futureLane = nextLane-1;
			} else if((wasRight == true) && (nextLane < (lanes.Length-1))) {
				futureLane = nextLane+1;
			}
		}
		
		// update vel.x according to next lane
		if(nextLane < currentLane) {
			vel.x = -speedX;
		}
		else if(nextLane > currentLane) {
			vel.x = speedX;
		}
		
		// Above maxVel.z the excess is halved each frame, so after a boost the speed falls back
		// toward the cap: 10 with a cap of 5 becomes 7.5 (plus the acceleration term).
		if(hasBoost == false) {
			vel.z += accel.z*Time.deltaTime;
			if(vel.z > maxVel.z) {
				vel.z = maxVel.z + (vel.z - maxVel.z)*0.5f;
			}
		} else {
			vel.z += 4*accel.z*Time.deltaTime;
			if(vel.z > (2*maxVel.z)) {
				vel.z = 2*maxVel.z;
			}
			
			boostTime += Time.deltaTime;
			// Particles stop 0.3 s before the boost ends, at 0.8 s with maxBoostTime 1.1.
			if(boostTime >= (maxBoostTime-0.3f)) {
				ParticleSystem ps = GetComponent("ParticleSystem") as ParticleSystem;
				ps.Stop();
			}
			if(boostTime >= maxBoostTime) {
				endBoost();
			}
		}
		
		if(behavior == "jumping") {
			float prevYVel = vel.y;
			
			// While jump is held the deceleration is runJumpGravityLow times vel.y/runJumpSpeedY,
			// floored at 0.05, so it shrinks as the rise slows. At half launch speed it is half of
			// runJumpGravityLow, and after the apex it stays at 0.05, a slow float. Releasing jump
			// or emptying the meter switches to high gravity for the rest of the jump.
			if((isJump == true) && (runJumpGravity == runJumpGravityLow) && (jumpMeter > 0)) {
				jumpMeter -= jumpMeterDecrease*Time.deltaTime;
				if(jumpMeter < 0) {
					jumpMeter = 0;
				}
				float percentYVelRemaining = runJumpGravityLow*(vel.y/runJumpSpeedY);
				if(percentYVelRemaining < 0.05f) {
					percentYVelRemaining = 0.05f;
				}
				vel.y -= percentYVelRemaining*Time.deltaTime;
			} else {
				runJumpGravity = runJumpGravityHigh;
				vel.y -= runJumpGravityHigh*Time.deltaTime;
			}
			
			// Apex detection: vertical velocity crossed zero this frame.
			if(prevYVel >= 0 && vel.y <= 0) {
				topJumpY = transform.position.y;
			}
			
			float angle;
			
			// Rising, the spin goes from 0 to 180 degrees as vel.y falls to 0. Falling, it adds
			// 180 times the share of apex height lost: with topJumpY 2 and y 1 the angle is 270.
			if(vel.y > 0) {
				transform.rotation = defaultRotation;
				angle = 180f*(1f - (vel.y/runJumpSpeedY));
				transform.Rotate(angle, 0, 0, Space.Self);
			} else {
				transform.rotation = defaultRotation;
				angle = 180f + 180f*Mathf.Abs((topJumpY - transform.position.y)/topJumpY);
				transform.Rotate(angle, 0, 0, Space.Self);
			}
		}

		// Velocity is applied along the character's own axes, after the spin for this frame has
		// been set.
		transform.Translate(vel.x*Time.deltaTime, vel.y*Time.deltaTime, vel.z*Time.deltaTime, Space.Self);
		
		if(behavior == "jumping") { // these things happen first to avoid flicker
			if(MasterManager.isFirstPerson == false) {
				defaultPosCamera.z += vel.z*Time.deltaTime;
				// The camera follows forward motion only, keeping its baseline height so it
				// doesn't bob with the jump.
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, defaultPosCamera.y, defaultPosCamera.z);
				Camera.main.transform.rotation = defaultRotationCamera;
			}
			
			// Landing: clamp to run height 0.25, stand upright, restore the camera and go back to
			// running.
			if(transform.position.y <= 0.25f) {
				transform.position = new Vector3(transform.position.x, 0.25f, transform.position.z);
				
				transform.rotation = defaultRotation;
				
				if(MasterManager.isFirstPerson == false) {
					Camera.main.transform.localPosition = defaultLocalPosCamera;
					Camera.main.transform.rotation = defaultRotationCamera;
				}
				
				vel.y = 0;
				behavior = "running";
				animation.CrossFade("Run");
			}
		}
		
		distRun = transform.localPosition.z;
		
		// Score grows by 2.5 per unit run: at 4 units/s for 1 s that is 10 points.
		MasterManager.currentScore += (vel.z*Time.deltaTime)*2.5f;

		// delayed
		if((nextLane < currentLane && transform.localPosition.x < lanes[nextLane]) || (nextLane > currentLane && transform.localPosition.x > lanes[nextLane])) {
			Vector3 newPos = transform.localPosition;
			newPos.x = lanes[nextLane];
			transform.localPosition = newPos;
			
			currentLane = nextLane;
			nextLane = futureLane;

		}
		
		if(MasterManager.isFirstPerson) {
			
			Vector3 temp = new Vector3(Camera.main.transform.position.x, defaultPosCamera.y, Camera.main.transform.position.z);
			// Head bob: the offset -0.02*(cos(15t)-1) lies between 0 and 0.04 above the baseline
			// and repeats about every 0.42 s.
			temp.y = defaultPosCamera.y-(0.02f*(Mathf.Cos(runTime*15)-1));
			
			Camera.main.transform.position = temp;
		}
		
		// Takeoff is checked after movement, so the new jump's physics starts next frame; the
		// camera snapshot becomes the follow baseline.
		if((behavior == "running") && (wasJump == true) && (jumpMeter > 0)) {
			behavior = "jumping";
			
			numFootballersJumped = 0;
			numFootballersJumpedThisTime = 0;
			
			vel.y = runJumpSpeedY;
			runJumpGravity = runJumpGravityLow;
			
			animation["Flip1"].wrapMode = WrapMode.ClampForever;
			animation.CrossFade("Flip1");
			
			defaultPosCamera = Camera.main.transform.position;
			
		}
		
		if(shouldPlayParticles) {
			ParticleSystem ps = GetComponent("ParticleSystem") as ParticleSystem;
			ps.Play();
			
			shouldPlayParticles = false;
		}
		
		if(shouldCameraShake) {
			cameraShakeTime += Time.deltaTime;
			defaultPosCamera.y = Camera.main.transform.position.y;
			defaultPosCamera.z = Camera.main.transform.position.z;
			Vector3 tempCameraPos = defaultPosCamera;
			// Shake swings x by up to 0.125 around the player at sin(100t) for 0.2 s, then
			// recentres. The snapshot's y and z are refreshed from the camera each frame.
			tempCameraPos.x = transform.position.x+(0.125f*Mathf.Sin(cameraShakeTime*100));
			Camera.main.transform.position = tempCameraPos;
			
			if(cameraShakeTime >= 0.2f) {
				shouldCameraShake = false;
				
				tempCameraPos = defaultPosCamera;
				tempCameraPos.x = transform.position.x;
				Camera.main.transform.position = tempCameraPos;
			}
		}
		
	}
	public void updateModeFlip() {
		// Waiting part: the character slows to flipRunSpeedZ and the camera moves to the side
		// until the player may flip.
		if(part == "FlipStart") {
			
			bool canFlip = false;
			
			if(MasterManager.isTouch) {
				for(int i=0; i<Input.touches.Length; i++) {
					if(Input.touches[i].phase == TouchPhase.Began) {
						canFlip = true;
					}
				}
			} else {
				if(Input.GetButtonDown("GoRight")) {
					canFlip = true;
				}
				if(Input.GetButtonDown("GoLeft")) {
					canFlip = true;
				}
				if(Input.GetButtonDown("Jump")) {
					canFlip = true;
				}
			}
			
			vel.x = 0;
			
			// slow down to a certain speed
			if(vel.z > flipRunSpeedZ) {
				vel.z -= accel.z*Time.deltaTime;
				if(vel.z < flipRunSpeedZ) {
					vel.z = flipRunSpeedZ;
				}
			} else if(vel.z < flipRunSpeedZ) { // if we were jumping at flip, speed up
				vel.z += accel.z*Time.deltaTime;
				if(vel.z > flipRunSpeedZ) {
					vel.z = flipRunSpeedZ;
				}
			}
			
			// If flip mode began mid-jump, the jump finishes under high gravity and lands here.
			if(behavior == "jumping") {
				vel.y -= runJumpGravityHigh*Time.deltaTime;
			}

			transform.Translate(vel.x*Time.deltaTime, vel.y*Time.deltaTime, vel.z*Time.deltaTime, Space.Self);
			
			if(behavior == "jumping") { 
				if(transform.position.y <= 0.25f) {
					transform.position = new Vector3(transform.position.x, 0.25f, transform.position.z);
					
					transform.rotation = defaultRotation;
					
					Camera.main.transform.localPosition = defaultLocalPosCamera;
					Camera.main.transform.rotation = defaultRotationCamera;
					
					vel.y = 0;
					behavior = "running";
					animation.CrossFade("Run");
				}
			}
			distRun = transform.localPosition.z;
			
			// Side-view camera blend with factor flipCameraTime/5; because it lerps from the
			// current pose, it settles well before 5 s. Touch devices use a wider offset.
			if(MasterManager.isFirstPerson == false) {
				flipCameraTime += Time.deltaTime;
				if(MasterManager.isTouch) {
					Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(-1.3f+transform.position.x, 0.9f+transform.position.y, transform.position.z), (flipCameraTime/maxFlipCameraTime));
				} else {
					Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(-1f+transform.position.x, 0.7f+transform.position.y, transform.position.z), (flipCameraTime/maxFlipCameraTime));
				}
				Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(20, 90, 0), (flipCameraTime/maxFlipCameraTime));
			}
			if(MasterManager.isFirstPerson) {
				runTime += Time.deltaTime;
				
				Vector3 temp = new Vector3(Camera.main.transform.position.x, defaultPosCamera.y, Camera.main.transform.position.z);
				temp.y = defaultPosCamera.y-(0.02f*(Mathf.Cos(runTime*15)-1));
				
				Camera.main.transform.position = temp;
			}
			
			flipWaitTime += Time.deltaTime;
			
			// Tells the GUI the flip prompt may be shown.
			if(flipWaitTime >= maxFlipWaitTime) {
				GUIManager.isReadyToFlip = true;
			}
			
			// Timeout after 11 s without a flip: multiplier 1 and round complete, fired once
			// thanks to the didNotFlip guard.
			if(flipWaitTime > 11) {
				if(didNotFlip == false) {
					GUIManager.isReadyToFlip = false;
					didNotFlip = true;
					
					MasterManager.multiplier = 1;
					MasterManager.multiplierString = "1";
					
					GameEventManager.TriggerRoundComplete();
				}
			}
			
			// A mouse click also counts, and a flip is accepted only after the wait and before a
			// timeout.
			if((canFlip == true) || (Input.GetMouseButtonDown(0))) {
				if((flipWaitTime >= maxFlipWaitTime) && (didNotFlip == false)) {
					GUIManager.isReadyToFlip = false;
				
					animation["Flip1"].wrapMode = WrapMode.ClampForever;
					animation.CrossFade("Flip1");
					vel.y = jumpSpeedY;
					
					// Launch-time rotations become the bases for the spin and camera in the
					// following parts.
					defaultRotation = transform.rotation;
					defaultRotationCamera = Camera.main.transform.rotation;
					
					part = "Flip1";
				}
			}
			
		} else if(part == "Flip1") {
			vel.x = 0;
			
			vel.z = flipRunSpeedZ*2;
			
			vel.y -= accel.y*Time.deltaTime;
	
			transform.Translate(vel.x*Time.deltaTime, vel.y*Time.deltaTime, vel.z*Time.deltaTime, Space.Self);
			
			distRun = transform.localPosition.z;
			
			float angle;
			
			// Rising spins 0 to 180; falling adds 180 times |vel.y|/jumpSpeedY, reaching 360 when
			// the fall speed equals the launch speed.
			if(vel.y > 0) {
				transform.rotation = defaultRotation;
				angle = 180f*(1f - (vel.y/jumpSpeedY));
				transform.Rotate(angle, 0, 0, Space.Self);
				
				if(MasterManager.isFirstPerson == false) {
					Camera.main.transform.rotation = defaultRotationCamera;
					if(MasterManager.isTouch) {
						Camera.main.transform.position = new Vector3(-1.3f+transform.position.x, 0.9f+transform.position.y, transform.position.z);
					} else {
						Camera.main.transform.position = new Vector3(-1f+transform.position.x, 0.7f+transform.position.y, transform.position.z);
					}
				}
			} else {
				transform.rotation = defaultRotation;
				angle = 180f + 180f*Mathf.Abs((vel.y/jumpSpeedY));
				transform.Rotate(angle, 0, 0, Space.Self);
				
				if(MasterManager.isFirstPerson == false) {
					Camera.main.transform.rotation = defaultRotationCamera;
					if(MasterManager.isTouch) {
						Camera.main.transform.position = new Vector3(-1.3f+transform.position.x, 0.9f+transform.position.y, transform.position.z);
					} else {
						Camera.main.transform.position = new Vector3(-1f+transform.position.x, 0.7f+transform.position.y, transform.position.z);
					}
				}
			}
			
			// stuff done to flip yourself around once you get back to the ground
			if(transform.position.y <= 0.25f) {
				transform.rotation = defaultRotation;
				transform.position = new Vector3(transform.localPosition.x, 0.25f, transform.localPosition.z);
				animation["Flip2"].wrapMode = WrapMode.ClampForever;
				animation.CrossFade("Flip2");
				vel.y = jumpSpeedY*0.5f;
				endFlipTime = 0;
				part = "Flip2";

				if(MasterManager.isFirstPerson == false) {
					Camera.main.transform.rotation = defaultRotationCamera;
					if(MasterManager.isTouch) {
						Camera.main.transform.position = new Vector3(-1.3f+transform.position.x, 0.9f+transform.position.y, transform.position.z);
					} else {
						Camera.main.transform.position = new Vector3(-1f+transform.position.x, 0.7f+transform.position.y, transform.position.z);
					}
				}
			}
		} else if(part == "Flip2") {
			vel.x = 0;
			
			vel.z = 0;
			// Forward drift at half flipRunSpeedZ only while above the final resting height 0.06,
			// below the 0.25 run height.
			if(transform.localPosition.y > 0.06f) {
				vel.z = flipRunSpeedZ/2f;
			}
			
			vel.y -= accel.y*Time.deltaTime;
			
			transform.Translate(vel.x*Time.deltaTime, vel.y*Time.deltaTime, vel.z*Time.deltaTime, Space.Self);

			distRun = transform.localPosition.z;
			
			// Switches to the Flip3 animation once the bounce starts falling.
			if(animation.IsPlaying("Flip2") && vel.y < 0) {
				animation["Flip3"].wrapMode = WrapMode.ClampForever;
				animation.CrossFade("Flip3");
			}

			if(transform.localPosition.y <= 0.06f) {
				transform.localPosition = new Vector3(transform.localPosition.x, 0.06f, transform.localPosition.z);
				
				endFlipTime += Time.deltaTime;
				
				// After 1 s resting, the camera lerps to a low side view, with its factor reaching
				// 1 at 1.6 s; at 2 s the Flip4 part begins.
				if(endFlipTime >= 1) {
					
					if(MasterManager.isFirstPerson == false) {
						Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(-0.8f+transform.position.x, 0.25f+transform.position.y, 0+transform.position.z), (endFlipTime-1)/0.6f);
						Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(0, 90, 0), (endFlipTime-1)/0.6f);
					}
					
					if(endFlipTime >= 2) {
						endFlipTime = 0;
						animation["Flip4New"].wrapMode = WrapMode.ClampForever;
						animation.CrossFade("Flip4New");
						part = "Flip4";
					}
				}
			}
		} else if(part == "Flip4") {
			endFlipTime += Time.deltaTime;
			if(endFlipTime >= 1) {
				
				// The landing z decides the score multiplier; values other than 1, 1.5, 2 or 3 get
				// the string "err".
				float multiplier = FieldManager.getMultiplier(transform.position.z);
				string multiplierString = string.Empty;
				if(multiplier == 1) {
					multiplierString = "1";
				} else if(multiplier == 1.5f) {
					multiplierString = "1.5";
				} else if(multiplier == 2) {
					multiplierString = "2";
				} else if(multiplier == 3) {
					multiplierString = "3";
				} else {
					multiplierString = "err";
				}
				MasterManager.multiplier = multiplier;
				MasterManager.multiplierString = multiplierString;
				
				GameEventManager.TriggerRoundComplete();
				
				// Clearing part matches no branch, so the flip sequence stops here.
				part = string.Empty;
			}
		}
	}
	void updateModeGameOver() {
		gameOverTime += Time.deltaTime;
		
		// Tumble with gameOverVel and spin while z stays above the last run distance minus
		// minGameOverZ; distRun is not updated in this mode.
		if(transform.position.z > (distRun-minGameOverZ)) {
			
			transform.Translate(gameOverVel.x*Time.deltaTime, gameOverVel.y*Time.deltaTime, gameOverVel.z*Time.deltaTime, Space.Self);
			
			transform.Rotate(gameOverRotateX*Time.deltaTime, 0, 0, Space.Self);	
			
			if(MasterManager.isFirstPerson == false) {
				Camera.main.transform.position = defaultPosCamera;
				Camera.main.transform.rotation = defaultRotationCamera;
			}
		}

		
		// shake
		if(gameOverTime < 0.35f) {
			if(MasterManager.isFirstPerson == false) {
				Vector3 tempCameraPos = defaultPosCamera;
				tempCameraPos.x = defaultPosCamera.x+(0.125f*Mathf.Sin(gameOverTime*100));
				Camera.main.transform.position = tempCameraPos;
			}
		}
	}
	public static void musicNoteCollected() {
		// Adds 20 capped at 100, for example 90 becomes 100.
		jumpMeter += 20;
		if(jumpMeter > 100) {
			jumpMeter = 100;
		}
		MasterManager.currentScore += 10;
		shouldPlayParticles = true;
		
		// Collecting a note during a boost restarts the boost timer, extending it.
		startBoost();
		
		numMusicNotesCollected++;
		
		// Note cycle by count modulo 5: 1 and 2 play D, 3 plays C, 4 plays B-flat and 0 plays F,
		// giving D D C B-flat F.
		if((numMusicNotesCollected%5 == 1) || (numMusicNotesCollected%5 == 2)) {
			AudioManager.noteD.Play();
		} else if(numMusicNotesCollected%5 == 3) {
			AudioManager.noteC.Play();
		} else if(numMusicNotesCollected%5 == 4) {
			AudioManager.noteBflat.Play();
		} else {
			AudioManager.noteF.Play();
		}
	}
	public static void jumpedFootballer() {
		numFootballersJumped++;
		// Each footballer in a jump scores 10 times its position in the chain: three in one jump
		// give 10+20+30 = 60.
		MasterManager.currentScore += 10*numFootballersJumped;
		
		numFootballersJumpedThisTime++;
		
		// Piccolo notes cycle B-flat, B, C by the count within this jump.
		if(numFootballersJumpedThisTime%3 == 1) {
			AudioManager.piccNoteBflat.Play();
		} else if(numFootballersJumpedThisTime%3 == 2) {
			AudioManager.piccNoteB.Play();
		} else {
			AudioManager.piccNoteC.Play();
		}
	}
	public static void startBoost() {
		hasBoost = true;
		boostTime = 0;
	}
	public void endBoost() {
		// Only acts while boosting, so repeated calls are harmless.
		if(hasBoost == true) {
			hasBoost = false;
			
			ParticleSystem ps = GetComponent("ParticleSystem") as ParticleSystem;
			ps.Stop();
		}
	}
	public static void hitFootballer() {
		MasterManager.currentScore += 10;
		
		// Starts the 0.2 s shake run by updateModeRun, using the current camera position as the
		// baseline.
		shouldCameraShake = true;
		cameraShakeTime = 0;
		defaultPosCamera = Camera.main.transform.position;
		
		AudioManager.snareDrum.Play();
	}
}
