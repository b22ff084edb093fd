/*
 * Runs the game's top-level flow as a state machine whose state is the string in the static mode
 * field. Other classes read mode, and the GUI's button handlers change it. Start subscribes a
 * handler to each GameEventManager event. Each handler sets mode, updates the static score fields
 * and switches audio. Update polls input and GUIManager.transRectAlpha to finish fades and fire
 * the next event. Leaderboard requests are prepared by static methods that only raise flags,
 * because StartCoroutine needs an instance and is called from Update.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using System.Text.RegularExpressions;

public class MasterManager : MonoBehaviour {
			
	/// <summary>
	/// Current flow state, compared by string literal here and in other classes such as MusicNote
	/// and MusicNoteManager, so renaming a state means changing every comparison.
	/// </summary>
	public static string mode;
	/// <summary>
	/// Lets LateUpdate fire the first GameStart exactly once, after Start has subscribed the
	/// handlers below.
	/// </summary>
	public static bool gameWasStarted;
	/// <summary>
	/// Starts at 1 and is increased only by startNextRound. Rounds above 3 can become whiteouts,
	/// and its multiples of bonusRoundRate schedule bonus rounds.
	/// </summary>
	public static int numRounds;

	/// <summary>
	/// Score of the round or bonus in progress. It is added into totalScore when that round ends
	/// and reset to 0 before the next one starts.
	/// </summary>
	public static float currentScore;
	public static int totalScore;
	/// <summary>
	/// totalScore as it was before the latest round's points were added, so the difference is the
	/// amount just earned.
	/// </summary>
	public static int oldScore;
	/// <summary>
	/// Applied only in RoundComplete, not to bonus rounds or the final round scored in GameOver.
	/// </summary>
	public static float multiplier;
	public static string multiplierString;

	public static bool isFirstPerson;
	public static int lyricsIndex;
	
	/// <summary>
	/// After a regular round whose number is a multiple of this value (3, 6, 9 with the default), a
	/// bonus round is inserted before the next regular round.
	/// </summary>
	public static int bonusRoundRate;
	public static bool gotBestScore;
	
	public static Progress progress;
	
	public static string prevMode;
	public static bool isTouch;
	public static bool isVR;
	public static string guiType;
	public static bool useGameCenter;
	
	/// <summary>
	/// True for a whiteout round, which turns on fog and snow and doubles the round's score.
	/// whiteoutOccurred remembers that one happened this game, which lowers the odds of another.
	/// </summary>
	public static bool isWhiteout;
	public static bool whiteoutOccurred;
	
	public static int[] piccNoteLanes; //what lane does each bonus picc row line up with
	
	public static bool isAndroid;
	
	/// <summary>
	/// Text typed while mode is "inputID". submitPlayerID strips newlines from it and turns it into
	/// the player ID.
	/// </summary>
	public static string inputIDString;
	
	////SCORE LEADERBOARD VARIABLES
	public static WWW leaderboardURL;
	/// <summary>
	/// Parallel to lbScores: entry i of each describes the same leaderboard row.
	/// </summary>
	public static List<string> lbNames;
	public static List<string> lbScores;
	public static string lbMessage;
	public static string lbURL;
	public static WWWForm lbForm;
	/// <summary>
	/// Request flags raised by the static methods and cleared in Update when the matching coroutine
	/// is started.
	/// </summary>
	public static bool shouldGetLeaderboard;
	public static bool shouldSubmitScore;
	public static bool shouldGetLBOnSubmit;
	/// <summary>
	/// Formatted rank, name and score of the local player's row, or empty when the player is not in
	/// the fetched rows.
	/// </summary>
	public static string lbPlayerName;
	public static string lbPlayerScore;
	
		
	// Use this for initialization
	void Start () {

		// Subscribes to every flow event before LateUpdate triggers the first GameStart.
		GameEventManager.GameStart += GameStart;
		GameEventManager.RoundStart += RoundStart;
		GameEventManager.WhistleStart += WhistleStart;
		GameEventManager.RunStart += RunStart;
		GameEventManager.FlipStart += FlipStart;
		GameEventManager.GameOver += GameOver;
		GameEventManager.RoundComplete += RoundComplete;
		GameEventManager.Pause += Pause;
		GameEventManager.Resume += Resume;

		GameEventManager.BonusFTStart += BonusFTStart;
		GameEventManager.BonusFTPlay += BonusFTPlay;
		GameEventManager.BonusFTEnd += BonusFTEnd;
		GameEventManager.BonusFTPause += BonusFTPause;
		
		GameEventManager.HowToPlayRun += HowToPlayRun;
		GameEventManager.HowToPlayFT += HowToPlayFT;
			
		GameEventManager.BonusPiccStart += BonusPiccStart;
		GameEventManager.BonusPiccEnd += BonusPiccEnd;
		GameEventManager.BonusPiccPause += BonusPiccPause;
		
		// Desktop defaults. Touch platforms below switch to the touch GUI, and Android also sets
		// isAndroid.
		guiType = "normal";
		isFirstPerson = false;
		isVR = false;
		isTouch = false;
		isAndroid = false;
		//If we're on an iPhone or iPod touch, we're in iPhone mode
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			isTouch = true;
			guiType = "iPhone";
		} else if(Application.platform == RuntimePlatform.Android){
			isTouch = true;
			isAndroid = true;
			guiType = "iPhone";
		}
		
		//Hide cursor for VR mode
		if(isVR){
			Screen.showCursor = false;
		}
		
		progress = new Progress();
		
		mode = string.Empty;
		prevMode = string.Empty;
		gameWasStarted = false;
		numRounds = 1;
		 
		currentScore = 0f;
		totalScore = 0;
		oldScore = 0;
		multiplier = 1;
		multiplierString = "1";
		lyricsIndex = 0;
		gotBestScore = false;
		
		useGameCenter = false;

		isWhiteout = false;
		whiteoutOccurred = false;
		bonusRoundRate = 3;
		
		shouldGetLeaderboard = false;
		shouldSubmitScore = false;
		shouldGetLBOnSubmit = false;
		
		// Default lane positions. The touch GUI replaces them with positions derived from the
		// screen width; for example, a width of 960 gives {20, 420, 820}.
		piccNoteLanes = new int[3]{20,160,300};
		
		if(guiType == "iPhone"){
			piccNoteLanes = new int[3]{20,Screen.width/2-60,Screen.width-140};
		} else if(guiType == "iPad"){
			piccNoteLanes = new int[3]{20,300,580};
		}
		
		lbNames = new List<string>();
		lbScores = new List<string>();
		
		//Game Center authentication
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	/// <summary>
	/// Resets all per-game values and starts the main-menu fade-in. Update moves on to "mainMenu"
	/// once transRectAlpha falls to 0.
	/// </summary>
	void GameStart(){
		mode = "fadeInMainMenu";
		lyricsIndex = 0;
		
		currentScore = 0f;
		totalScore = 0;
		numRounds = 1;
		oldScore = 0;
		multiplier = 1;
		multiplierString = "1";
		gotBestScore = false;
		isWhiteout = false;
		
		AudioManager.stopMusic();
		AudioManager.nfos.Play();
		
		whiteoutOccurred = false;
	}
	
	void RoundStart(){
		mode = "fadeInNewRound";
		// totalScore is 0 only before the first round of a game has been scored, so gamesPlayed
		// normally grows once per game.
		if(totalScore == 0){
			Progress.gamesPlayed++;
			PlayerPrefs.SetInt("gamesPlayed", Progress.gamesPlayed);
			PlayerPrefs.Save();
		}
		gotBestScore = false;
		
		AudioManager.stopMusic();
		
		// From round 4 on, a whiteout is rolled with 1 in 4 odds if none has happened this game,
		// otherwise 1 in 8. Because the check requires !isWhiteout, the round after a whiteout is
		// never one.
		if(!isWhiteout && numRounds > 3){
			if(!whiteoutOccurred && UnityEngine.Random.Range(0, 4) == 0  || whiteoutOccurred && UnityEngine.Random.Range(0, 8) == 0){
				isWhiteout = true;
				whiteoutOccurred = true;
				RenderSettings.fog = true;
				Snow.shouldStartPS = true;
				// Returns early to keep the fog on. Every other path falls through and clears the
				// whiteout, including the round straight after one.
				return;
			}
		}
		isWhiteout = false;
		RenderSettings.fog = false;
	}
	
	void WhistleStart(){
		mode = "whistle";
		AudioManager.whistle.Play();
	}
	
	void HowToPlayRun(){
		mode = "howToPlayRun";
		// Update's "howToPlayRun" branch starts the run on the first key press or touch.
		GameEventManager.TriggerFreeze();
	}
	
	void HowToPlayFT(){
		mode = "howToPlayFT";
	}
	
	void RunStart(){
		mode = "run";
		AudioManager.drums.Play();
	}
	
	void FlipStart(){
		mode = "flip";
		
		// Run distance is scaled by 2.5 and rounded; for example, distRun 40 adds 100 to the
		// stored total.
		Progress.totalYardsRun += Mathf.RoundToInt(DrumMajorRun.distRun * 2.5f);
		PlayerPrefs.SetInt("totalYardsRun", Progress.totalYardsRun);
		PlayerPrefs.Save();
		
		AudioManager.drums.Stop();
		AudioManager.fanfare.Play();
	}
	
	void GameOver(){
		mode = "gameover";
		
		// The final round's score is not multiplied, only doubled in a whiteout. For example,
		// currentScore 37.4 adds 75 in a whiteout (74.8 rounded) and 37 otherwise.
		if(isWhiteout){
			totalScore += (int)Mathf.Round(currentScore*2.0f);
		} else {
			totalScore += (int)Mathf.Round(currentScore);
		}
		
		if(totalScore > Progress.bestScore){
			gotBestScore = true;
			Progress.bestScore = totalScore;
			PlayerPrefs.SetInt("bestScore", Progress.bestScore);
		}
		
		// Lifetime totals are written to PlayerPrefs one by one, and a single Save call below
		// flushes them together.
		Progress.pointsAccumulated += totalScore;
		PlayerPrefs.SetInt("pointsAccumulated", Progress.pointsAccumulated);
		
		//distance run
		Progress.totalYardsRun += Mathf.RoundToInt(DrumMajorRun.distRun * 2.5f);
		PlayerPrefs.SetInt("totalYardsRun", Progress.totalYardsRun);
		
		if(numRounds > Progress.highestRound){
			Progress.highestRound = numRounds;
			PlayerPrefs.SetInt("highestRound", Progress.highestRound);
		}
		PlayerPrefs.Save();
		
		//Send scores to leaderboards
		ReportScore(Progress.bestScore, "nfos_bestScore");
		ReportScore(Progress.pointsAccumulated, "nfos_pointsAccumulated");
		ReportScore(Progress.highestRound, "nfos_highestRound");
		ReportScore(Progress.totalYardsRun, "nfos_totalYardsRun");
		ReportScore(Progress.gamesPlayed, "nfos_gamesPlayed");
		
		// Posts this game's total to the remote board, but only if a player ID exists.
		submitScore(totalScore);
		
		AudioManager.drums.Stop();
		AudioManager.gameover.Play();
	}
	
	void RoundComplete(){
		mode = "roundComplete";
		// oldScore keeps the total from before this round so the GUI can show what the round
		// added.
		oldScore = totalScore;
		
		//Score
		if(isWhiteout){
			// currentScore is rounded to an integer first, then multiplied and rounded again. For
			// example, 12.6 with multiplier 1.2 gives 13 × 1.2 = 15.6, so 16 is added normally and
			// 31 in a whiteout.
			totalScore += (int)Mathf.Round((int)Mathf.Round(currentScore) * multiplier * 2.0f);
		} else {
			totalScore += (int)Mathf.Round((int)Mathf.Round(currentScore) * multiplier);
		}
	}
	
	void BonusFTEnd(){
		mode = "bonusFTEnd";
		oldScore = totalScore;
		
		//Score
		totalScore += (int)Mathf.Round(currentScore);
	}
	
	void Pause(){
		// prevMode lets resumeBtnPressedBonus return to a bonus state. Resume, by contrast, always
		// returns to "run".
		prevMode = mode;
		mode = "pause";
	}
	
	void BonusFTPause(){
		prevMode = mode;
		mode = "bonusFTPause";
	}
	
	void BonusPiccPause(){
		prevMode = mode;
		mode = "bonusPiccPause";
	}
	
	void Resume(){
		mode = "run";
	}
	
	void BonusFTStart(){
		mode = "fadeInBonusFT";
		// Clears any whiteout so the fog does not carry over into the bonus scene.
		isWhiteout = false;
		RenderSettings.fog = false;
		AudioManager.stopMusic();
		AudioManager.nittanyLion.Play();
	}
	
	void BonusPiccEnd(){
		mode = "bonusPiccEnd";
		oldScore = totalScore;
		
		//Score
		totalScore += (int)Mathf.Round(currentScore);
	}
	
	void BonusPiccStart(){
		mode = "fadeInBonusPicc";
		isWhiteout = false;
		RenderSettings.fog = false;
		AudioManager.stopMusic();
	}
	
	void BonusFTPlay(){
		mode = "bonusFTPlay";
	}

	// Update is called once per frame
	void Update () {
		// Dispatches on mode once per frame, and only one branch runs. Fade-out states wait for
		// transRectAlpha to reach 1, fade-in states for it to reach 0.
		if(mode == "fadeInNewRound"){
			if(GUIManager.transRectAlpha <= 0 ){
				GameEventManager.TriggerWhistleStart();
			}
		} else if(mode == "roundComplete"){
			if(Input.GetKeyDown(KeyCode.Space)){
				mode = "fadeOutNextRound";
			} else if(Input.GetButtonDown("Jump")){
				mode = "fadeOutNextRound";
			} else if(Input.GetButtonDown("Cancel") && isVR){
				mainMenuBtnPressed();
			}
		} else if(mode == "bonusFTEnd"){
			if(Input.GetButtonDown("Jump")){
				continueBtnPressed();
			}
		} else if(mode == "bonusPiccEnd"){
			if(Input.GetButtonDown("Jump")){
				continueBtnPressed();
			}
		} else if(mode == "gameover"){
			if(Input.GetButtonDown("Jump")){
				playAgainBtnPressed();
			} else if(Input.GetButtonDown("Cancel")){
				mainMenuBtnPressed();
			}
		} else if(mode == "fadeOutNextRound" || mode == "fadeOutBonusNextRound"){
			// Both fade-outs end the current round once the screen is fully covered.
			if(GUIManager.transRectAlpha >= 1){
				GameEventManager.TriggerRoundEnded();
				
				//If next round is a bonus round or not
				if(numRounds % bonusRoundRate == 0 && mode == "fadeOutNextRound" && !isFirstPerson){
					startBonusRound();
				} else{
					startNextRound();	
				}
			}
		} else if(mode == "fadeOutPlayAgain"){
			if(GUIManager.transRectAlpha >= 1){
				GameEventManager.TriggerRoundEnded();
				startNewGame();
			}
		} else if(mode == "fadeOutMainMenu_GameOver"){
			if(GUIManager.transRectAlpha >= 1){
				GameEventManager.TriggerRoundEnded();
				GameEventManager.TriggerGameStart();
			}
		} else if(mode == "fadeInMainMenu"){
			if(GUIManager.transRectAlpha <= 0){
				mode = "mainMenu";
			}
		} else if(mode == "fadeOutMainMenu_Play"){
			if(GUIManager.transRectAlpha >= 1){
				GameEventManager.TriggerRoundStart();
			}
		} else if(mode == "mainMenu"){
			if(Input.GetKeyDown(KeyCode.Space)){
				playBtnPressed();
			} else if(Input.GetButtonDown("Jump")){
				playBtnPressed();
			} else if(Input.GetButtonDown("Cancel")){
				Application.Quit();
			}
		} else if(mode == "scheduleIn"){
			if(Input.anyKeyDown || Input.GetMouseButton(0)){
				mode = "scheduleOut";
			}
		} else if(mode == "statsIn"){
			if(Input.anyKeyDown || Input.GetMouseButton(0)){
				mode = "statsOut";
			}
		} else if(mode == "lyricsIn"){
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0)){
				// Each press moves to the next lyrics page (0, then 1, then 2) and changes the
				// song. The press after page 2 closes the lyrics with the main theme playing.
				if(lyricsIndex == 0){
					lyricsIndex = 1;
					AudioManager.stopMusic();
					AudioManager.nfos.Play();
				} else if(lyricsIndex == 1){
					lyricsIndex = 2;
					AudioManager.stopMusic();
					AudioManager.almaMater.Play();
				} else {
					mode = "lyricsOut";
					AudioManager.stopMusic();
					AudioManager.nfos.Play();
				}
			}
		} else if(mode == "creditsIn"){
			if(Input.anyKeyDown || Input.GetMouseButton(0)){
				mode = "creditsOut";
			}
		} else if(mode == "scheduleOut" || mode == "lyricsOut" || mode == "creditsOut" || mode == "statsOut"){
			if(GUIManager.transRectAlpha <=0){
				mode = "mainMenu";
			}
		} else if(mode == "fadeOutStartOver"){
			if(GUIManager.transRectAlpha >= 1){
				GameEventManager.TriggerRoundEnded();
				startNewGame();
			}
		} else if(mode == "fadeOutPauseMainMenu"){
			if(GUIManager.transRectAlpha >= 1){
				GameEventManager.TriggerGameStart();
			}	
		} else if(mode == "fadeInBonusFT"){
			if(GUIManager.transRectAlpha <= 0){
				// The bonus tutorial is shown only until it has been dismissed once; after that
				// the fade goes straight to play.
				if(!Progress.sawHowToPlayFT){
					mode = "howToPlayFT";
				} else {
					mode = "bonusFTWait";
				}
			}
		} else if(mode == "fadeInBonusPicc"){
			if(GUIManager.transRectAlpha <= 0){
				if(!Progress.sawHowToPlayPicc){
					mode = "howToPlayPicc";
				} else {
					mode = "bonusPiccPlay";
				}
			}
		} else if(mode == "howToPlayRun"){
			// A touch that began this frame, or a GoRight, GoLeft or Jump press, dismisses the
			// tutorial. A flag is stored in PlayerPrefs so the tutorial is skipped on later
			// starts.
			bool wasPressed = false;
			if(isTouch){
				for(int i = 0; i < Input.touches.Length; i++){
					if(Input.touches[i].phase == TouchPhase.Began){
						wasPressed = true;
					}
				}
			} else {
				if(Input.GetButtonDown("GoRight")){
					wasPressed = true;
				}
				
				if(Input.GetButtonDown("GoLeft")){
					wasPressed = true;
				}
				
				if(Input.GetButtonDown("Jump")){
					wasPressed = true;
				}
			}
			
			if(wasPressed){
				GameEventManager.TriggerRunStart();
				Progress.sawHowToPlay = true;
				PlayerPrefs.SetInt("sawHowToPlay", 1);
				PlayerPrefs.Save();
			}
		} else if(mode == "howToPlayFT"){
			bool wasPressed = false;
			if(isTouch){
				for(int i = 0; i < Input.touches.Length; i++){
					if(Input.touches[i].phase == TouchPhase.Began){
						wasPressed = true;
					}
				}
			} else {
				if(Input.GetButtonDown("GoRight")){
					wasPressed = true;
				}
				
				if(Input.GetButtonDown("GoLeft")){
					wasPressed = true;
				}
				
				if(Input.GetButtonDown("Jump")){
					wasPressed = true;
				}
			}
			
			if(wasPressed){
				mode = "bonusFTWait";
				Progress.sawHowToPlayFT = true;
				PlayerPrefs.SetInt("sawHowToPlayFT", 1);
				PlayerPrefs.Save();
			}
			
		} else if(mode == "howToPlayPicc"){
			bool wasPressed = false;
			if(isTouch){
				for(int i = 0; i < Input.touches.Length; i++){
					if(Input.touches[i].phase == TouchPhase.Began){
						wasPressed = true;
					}
				}
			} else {
				if(Input.GetButtonDown("GoRight")){
					wasPressed = true;
				}
				
				if(Input.GetButtonDown("GoLeft")){
					wasPressed = true;
				}
				
				if(Input.GetButtonDown("Jump")){
					wasPressed = true;
				}
			}
			
			if(wasPressed){
				mode = "bonusPiccPlay";
				Progress.sawHowToPlayPicc = true;
				PlayerPrefs.SetInt("sawHowToPlayPicc", 1);
				PlayerPrefs.Save();
			}
		}
		
		
		//Leaderboard
		if(shouldSubmitScore){
			shouldSubmitScore = false;
			StartCoroutine(GetSubmitScore(leaderboardURL));
		}
		
		if (shouldGetLeaderboard){
			shouldGetLeaderboard = false;
			StartCoroutine(GetBestScores(leaderboardURL));
		}
	}
	
	public static void continueBtnPressed(){
		// From roundComplete the next fade may lead into a bonus round; from any other state, such
		// as a bonus end screen, it leads only to a regular round.
		if(mode == "roundComplete"){
			mode = "fadeOutNextRound";
		} else {
			mode = "fadeOutBonusNextRound";
		}
	}
	
	public static void playAgainBtnPressed(){
		mode = "fadeOutPlayAgain";
	}
	
	public static void mainMenuBtnPressed(){
		mode = "fadeOutMainMenu_GameOver";
	}
	
	public static void playBtnPressed(){
		mode = "fadeOutMainMenu_Play";
	}
	
	public static void scheduleBtnPressed(){
		mode = "scheduleIn";
	}
	
	public static void lyricsBtnPressed(){
		mode = "lyricsIn";
		lyricsIndex = 0;
		
		AudioManager.stopMusic();
		AudioManager.nittanyLion.Play();
	}
	
	public static void creditsBtnPressed(){
		mode = "creditsIn";
	}
	
	public static void creditsBackBtnPressed(){
		mode = "creditsOut";
	}
	
	public static void thonBtnPressed(){
		Application.OpenURL("http://giving.example/donate/index.aspx?sid=1218&gid=3&pgid=1112");
	}
	
	public static void statsBtnPressed(){
		mode = "statsIn";
	}
	
	public static void resumeBtnPressed(){
		GameEventManager.TriggerResume();
	}
	public static void resumeBtnPressedBonus(){
		// Returns to the bonus state saved by BonusFTPause or BonusPiccPause.
		mode = prevMode;
	}
	
	public static void startOverBtnPressed(){
		mode = "fadeOutStartOver";
	}
	
	public static void mainMenuPauseBtnPressed(){
		mode = "fadeOutPauseMainMenu";
	}
	
	void startNextRound(){
		// Only regular rounds advance the counter, and the bonus schedule depends on that.
		numRounds++;
		currentScore = 0f;
		GameEventManager.TriggerRoundStart();
	}
	
	void startBonusRound(){
		currentScore = 0f;
		
		// The integer Range excludes its upper bound, so it returns 0 or 1 and each bonus type has
		// even odds.
		int bonusType = UnityEngine.Random.Range(0, 2);
		if(bonusType == 0){
			GameEventManager.TriggerBonusFTStart();
		} else {
			GameEventManager.TriggerBonusPiccStart();
		}
	}
	
	void startNewGame(){
		// Resets only the round and score counters and starts round 1 directly, without returning
		// to the main menu.
		numRounds = 1;
		currentScore = 0f;
		totalScore = 0;
		GameEventManager.TriggerRoundStart();
	}
	
	public static void tweetScore(){
		// The message text is URL-escaped so the score and hashtag survive in the query string.
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("I scored " + totalScore.ToString() + " points in #NFOS! Can you do better? http://www.studio.example/p/nfos.html") + "&lang=" + WWW.EscapeURL("en"));
	}
	
	public static void showLeaderboard(){
		
		// Without a stored player ID, the GUI first collects one in the "inputID" state, and
		// submitPlayerID then loads the board.
		if(Progress.playerID == string.Empty){
			mode = "inputID";
			inputIDString = string.Empty;
		} else {
			getLeaderboard();
		}
		
	}
	
	public static void submitPlayerID(){
		inputIDString = inputIDString.Replace("\n", string.Empty);
		// Adds "_idNum_" and a random number from 0 to 999999 to the typed name, for example
		// "abc_idNum_48213". GetBestScores splits on that marker to show only the name.
		Progress.playerID = inputIDString + "_idNum_" + UnityEngine.Random.Range(0, 1000000);
		PlayerPrefs.SetString("playerID", Progress.playerID);
		Debug.Log(Progress.playerID);
		
		// Makes GetSubmitScore fetch the board once the submit request has finished.
		shouldGetLBOnSubmit = true;
		submitScore(Progress.bestScore);
	}
	
	/// <summary>
	/// Asks for the top 10 scores in descending order as XML. Creating the WWW starts the download,
	/// and Update then starts the coroutine that waits for it.
	/// </summary>
	public static void getLeaderboard(){
		lbURL = "https://www.scoreoid.com/api/getBestScores";
		lbForm = new WWWForm();
		lbForm.AddField("api_key", "YOUR_API_KEY");
		lbForm.AddField("game_id", "YOUR_GAME_ID");
		lbForm.AddField("response", "xml");
		lbForm.AddField("order_by", "score");
		lbForm.AddField("order", "desc");
		lbForm.AddField("limit", "10");
		
		leaderboardURL = new WWW(lbURL, lbForm);
		
		lbMessage = "Loading leaderboard...";
		mode = "loadLeaderboard";
		
		shouldGetLeaderboard = true;
	}
	
	/// <summary>
	/// Waits for the download, then reads the player and score elements. Names and scores are
	/// paired by their order in the response.
	/// </summary>
	IEnumerator GetBestScores(WWW highURL){
		yield return highURL;
		
		if(highURL.error == null){
			Debug.Log("request completed!: " + highURL.text);
			
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(highURL.text);
			
			XmlNodeList username = xmlDoc.GetElementsByTagName("player");
			XmlNodeList score = xmlDoc.GetElementsByTagName("score");
			
			lbNames.Clear();
			lbScores.Clear();
			
			for(int i = 0; i < username.Count; i++){
				lbNames.Add(username[i].Attributes.GetNamedItem("username").Value);
			}
			
			for(int i = 0; i < score.Count; i++){
				lbScores.Add(score[i].Attributes.GetNamedItem("score").Value);
			}
			
			lbPlayerName = string.Empty;
			lbPlayerScore = string.Empty;
				
			// Finds the first row matching the stored ID. Its rank is the index plus 1, and the
			// loop stops once lbPlayerName is filled.
			for(int i = 0; i < lbNames.Count && lbPlayerName == string.Empty; i++){
				if(lbNames[i] == Progress.playerID){
					lbPlayerName = (i+1) + ". " + Regex.Split(lbNames[i], "_idNum_")[0] + " (You)";
					lbPlayerScore = lbScores[i];
				}
			}
			
			
			// Strips the ID suffix and adds a rank; for example, "abc_idNum_48213" at index 0
			// becomes "1. abc". Names without the marker are left as they are.
			for(int i = 0; i < lbNames.Count; i++){
				if(lbNames[i].Contains("_idNum_")){
					lbNames[i] = (i+1) + ". " + Regex.Split(lbNames[i], "_idNum_")[0];		
				}
				
			}
			
			mode = "showLeaderboard";
		} else {
			// On error mode stays "loadLeaderboard", so the GUI shows this message instead of the
			// board.
			Debug.Log("WWW Error: " + highURL.error);
			lbMessage = "Unable to access leaderboard.\nPlease try again later.";
		}
	}
	
	public static void submitScore(int s){
		// Does nothing without a player ID. On touch platforms the request is still created, but
		// no flag is raised, so GetSubmitScore does not run and no follow-up leaderboard fetch
		// happens.
		if(Progress.playerID != string.Empty){
			lbURL = "https://www.scoreoid.com/api/createScore";
			lbForm = new WWWForm();
			lbForm.AddField("api_key", "YOUR_API_KEY");
			lbForm.AddField("game_id", "YOUR_GAME_ID");
			lbForm.AddField("response", "xml");
			lbForm.AddField("username", Progress.playerID);
			lbForm.AddField("score", s.ToString());
			
			leaderboardURL = new WWW(lbURL, lbForm);
			
			if(!isTouch){
				shouldSubmitScore = true;
			}
		}
	}
	
	IEnumerator GetSubmitScore(WWW highURL){
		yield return highURL;
		
		if(highURL.error == null){
			
			Debug.Log("request completed!: " + highURL.text);
		} else {
			Debug.Log("WWW Error: " + highURL.error);
		}
		
		// The flag is cleared before chaining, so only one leaderboard fetch follows each ID
		// submission.
		if(shouldGetLBOnSubmit){
			shouldGetLBOnSubmit = false;
			getLeaderboard();
		}
	}
	
	public static void secretBtn1Pressed(){
		GameEventManager.TriggerBonusFTStart();	
	}
	
	public static void secretBtn2Pressed(){
		GameEventManager.TriggerBonusPiccStart();
	}
	
	/// <summary>
	/// Forces a whiteout round regardless of the round number and the random roll.
	/// </summary>
	public static void secretBtn3Pressed(){
		GameEventManager.TriggerRoundStart();
		RenderSettings.fog = true;
		isWhiteout  = true;
		whiteoutOccurred = true;
		Snow.shouldStartPS = true;
	}
	
	void LateUpdate () {
		if(!gameWasStarted){
			GameEventManager.TriggerGameStart();
			gameWasStarted = true;
		}
	}
	
	void ProcessAuthentication (bool success) {
		// useGameCenter is set on the iPhone whether or not authentication succeeded; on other
		// platforms it stays false.
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			if (success) {
				Debug.Log ("Authenticated, checking achievements");
			} else {
				Debug.Log ("Failed to authenticate");
			}
			useGameCenter = true;
		}
    }

	//Reports score for leaderboard id
	public static void ReportScore (long score, string leaderboardID) {
		if(useGameCenter){
	        Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
	        Social.ReportScore(score, leaderboardID, success => {
	            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
	        });
		}
    }
}
