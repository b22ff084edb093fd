/*
 * Draws the game's HUD and menus with Unity's immediate-mode GUI on every OnGUI pass, choosing the
 * screen from the MasterManager.mode string. The GameEventManager handlers subscribed in Start
 * only reset panel positions and the overlay alpha. The per-frame screen methods then animate from
 * that state: they slide panels by guiSpeed * Time.deltaTime or step transRectAlpha by fadeSpeed *
 * Time.deltaTime, clamping at the end values. A screen therefore looks right only if its matching
 * event fired before the mode switched to it. Buttons pass clicks to MasterManager or
 * GameEventManager, and in first-person mode only the fades and a score line are drawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIManagerOld : MonoBehaviour {


	/// <summary>
	/// Text styles are set in the Inspector and picked by number in each label call; a caption and
	/// its value often share one rect but use two different styles.
	/// </summary>
	public GUIStyle textStyle1;

	public GUIStyle textStyle2;

	public GUIStyle textStyle3;

	public GUIStyle textStyle4;

	public GUIStyle textStyle5;

	public GUIStyle textStyle6;

	public GUIStyle textStyle7;

	public GUIStyle textStyle8;

	public GUIStyle textStyle9;

	public GUIStyle textStyle10;

	public GUIStyle textStyle11;

	public GUIStyle textStyle12;

	public GUIStyle textStyle13;

	public GUIStyle textStyle14;

	public GUIStyle textStyle15;

	public GUIStyle textStyle16;

	public GUIStyle textStyle17;

	
	/// <summary>
	/// Image styles for boxes and buttons; these are drawn with string.Empty content, so only the
	/// style's own background shows.
	/// </summary>
	public GUIStyle imgStyleLeft;

	public GUIStyle imgStyleRight;

	public GUIStyle imgStylePauseBtn;

	public GUIStyle imgStyleDAF;

	public GUIStyle imgStyleCenter;

	public GUIStyle imgStyleTransRect;

	public GUIStyle imgStyleBtn1;

	public GUIStyle imgStyleMeterBack;
	
	public GUIStyle imgStyleMeterFront;
	
	public GUIStyle imgStyleMeterFill;

	public GUIStyle imgStyleJumpPoints;

	public GUIStyle imgStyleTitle;

	public GUIStyle imgStyleFacebookBtn;

	public GUIStyle imgStyleTwitterBtn;

	public GUIStyle imgStyleGameCenterBtn;

	public GUIStyle imgStyleBestScore;



	
	/// <summary>
	/// Public and static, so other code sets it; while it is true in flip mode, flipGUI slides the
	/// dafPos box up from below the screen.
	/// </summary>
	public static bool isReadyToFlip;
	
	
	
	/// <summary>
	/// Slide speed in pixels per second; multiplied by Time.deltaTime each pass, so at 600 a panel
	/// crosses 300 px in half a second whatever the frame rate.
	/// </summary>
	private float guiSpeed;

	private Vector2 leftPos;

	private Vector2 rightPos;

	private Vector2 centerPos;

	private Vector2 dafPos;


	/// <summary>
	/// Alpha of the full-screen imgStyleTransRect cover, shared statically; event handlers and menu
	/// buttons set its start value and the fade methods step it toward 0 or 1.
	/// </summary>
	public static float transRectAlpha;

	/// <summary>
	/// Alpha change per second, so a full fade between 0 and 1 takes one second at 1.
	/// </summary>
	private float fadeSpeed;



	private Vector2 meterPos;

	/// <summary>
	/// Height in pixels of the jump meter's fill bar, recomputed in createJumpMeter on every pass.
	/// </summary>
	private float meterFillHeight;

	private Vector2 titlePos;

	private Vector2 playBtnPos;


	/// <summary>
	/// schedule1 and schedule2 are drawn side by side as two columns, so their lines pair up by
	/// position.
	/// </summary>
	private string scheduleTop;

	private string schedule1;

	private string schedule2;

	private string scheduleBottom;

	private string credits;

	/// <summary>
	/// Indexed by MasterManager.lyricsIndex in the lyrics screens, so that index must stay within
	/// the three entries added in Start.
	/// </summary>
	private List<string> lyrics;

	/// <summary>
	/// stats1 holds the captions and stats2 the matching values; both use "\n\n" between entries so
	/// the two columns line up.
	/// </summary>
	private string stats1;

	private string stats2;



	
	/////////////////////////////////////
	
	void Start () 
	{
		
		// Skips Unity's layout event pass, which works here because only fixed-rect GUI calls are
		// used and no GUILayout calls.
		useGUILayout = false;

		// Starts false so no flip box is drawn until other code sets the flag.
		isReadyToFlip = false;
		
		
		guiSpeed = 600;

		fadeSpeed = 1f;

		// Starts fully opaque so the first fade-in begins from a covered screen.
		transRectAlpha = 1f;


		leftPos = new Vector2(0,0);

		// Aligns the 225-px-wide right panel flush with the screen's right edge.
		rightPos = new Vector2 (Screen.width - 225, 0);

		//system is anchored at top center
		dafPos = new Vector2 (Screen.width / 2 - 216, Screen.height);
		
		
		
		// Puts the meter along the bottom of the 90-px-tall left panel, 2 px from the left edge.
		meterPos = new Vector2 (2, 88);

		// GameStart later replaces titlePos with its own values, so these only hold until that
		// event fires.
		titlePos = new Vector2 (Screen.width/2 - 144, 	Screen.height * .25f);
		playBtnPos = new Vector2 (Screen.width/2, 		Screen.height * .50f);

		
		// The meter starts empty.
		meterFillHeight = 0;


		//main menu
		scheduleTop		= "Penn State Blue Band\n" +
							"2013 Performance Schedule";

		schedule1		= "8/31 - 3:30pm\n" +
						  "9/7 - 12:00pm\n" +
						  "9/14 - 6:00pm\n" +
						  "9/19 - TBA\n" +
						  "9/21 - TBA\n" +
						  "10/5 - TBA\n" +
						  "10/11 - TBA\n" +
						  "10/12 - 5:00pm\n" +
						  "10/19 - TBA\n" +
						  "10/26 - 8:00pm\n" +
						  "11/2 - TBA\n" +
						  "11/3 - TBA\n" +
						  "11/9 - TBA\n" +
						  "11/15 - 7:00pm\n" +
						  "11/16 - TBA\n" +
						  "11/23 - TBA\n" +
						  "11/30 - TBA\n" +
						  "12/8 - TBA";

		schedule2 		= "Meadowlands\n" +
						  "Beaver Stadium\n" +
						  "Beaver Stadium\n" +
						  "Medlar Field\n" +
						  "Beaver Stadium\n" +
						  "Indiana University (pep band)\n" +
						  "State College (Homecoming Parade)\n" +
						  "Beaver Stadium\n"+
						  "Lewisberry, PA" +
						  "Beaver Stadium\n" +
						  "Ohio State\n" +
						  "Beaver Stadium\n" +
						  "Rich Stadium\n" +
						  "University of Minnesota (pep band)\n" +
						  "Eisenhower Auditorium (Bandorama)\n" +
						  "Beaver Stadium\n" +
						  "Beaver Stadium\n" +
						  "University of Wisconsin (pep band)\n" +
						  "Eisenhower Auditorium (MOSAIC Concert)";

		scheduleBottom 	= "For more information, visit\n"+
							"blueband.psu.edu/schedule";

		credits			= "Created FOR THE GLORY\n\n" +
						  "Programming and Art\n" +
						  "Alex Sample\n\n" +
						  "Public Relations\n" +
						  "Jordan Example\n\n" +
						  "Music performed by the\n" + 
						  "Penn State Blue Band";

		// Order matters: it is the order that MasterManager.lyricsIndex selects from.
		lyrics = new List<string>();

		//penn state
		lyrics.Add	( 	"THE NITTANY LION\n\n" +
						"Every college has a legend,\n" +
						"passed on from year to year,\n" +
						"To which they pledge allegiance,\n" +
						"and always cherish dear.\n" +
						"But of all the honored idols,\n" +
						"there's but one that stands the test,\n" +
						"It's the stately Nittany Lion,\n" +
						"the symbol of our best.\n\n" +
						
						"HAIL! to the Lion,\n" +
						"loyal and true.\n" +
						"HAIL! Alma Mater,\n" +
						"with your white and blue.\n" +
						"PENN! STATE! forever,\n" +
						"molder of men (and women),\n" +
						"FIGHT! for her honor - FIGHT! -\n" +
						"and victory again.");

		//fight on state
		lyrics.Add	(	"FIGHT ON STATE\n\n" +
						"Fight on State,\nFight on State,\nStrike your gait and win,\n" +
						"Victory we predict for thee,\n" +
						"We're ever true to you,\n" +
						"dear old White and Blue.\n" +
						
						"Onward State,\nOnward State,\nRoar, Lions, roar,\n" +
						"We'll hit that line, roll up the score,\n" +
						"Fight on to victory ever more,\n" +
						"Fight on, on, on, on, on,\n" +
						"Fight on, on, Penn State!\n" +
						"(S-T-A-T-E GO! STATE!)");

		//alma mater
		lyrics.Add	(	"PENN STATE ALMA MATER\n\n" +
						"For the Glory of Old State\n" +
						"For her founders strong and great.\n" +
						"For the future that we wait,\n" +
						"Raise the song, raise the song.\n\n" +
						
						"Sing our love and loyalty,\n" +
						"Sing our hopes that bright and free\n" +
						"Rest, O Mother, dear with thee\n" +
						"All with thee, all with thee.\n\n" +
						
						"When we stood at childhood's gate,\n" +
						"Shapeless in the hands of fate,\n" +
						"Thou didst mold us dear Old State\n" +
						"Dear Old State, dear Old State.\n\n" +
						
						"May no act of ours bring shame\n" +
						"To one heart that loves thy name,\n" +
						"May our lives but swell thy fame,\n" +
						"Dear Old State, dear Old State."
						);

		// Five captions, each followed by a blank line, matching the five values built into stats2
		// in statsInGUI.
		stats1 = "Best score\n\nPoints Accumulated\n\nHighest Round\n\nYards Run\n\nGames Played"  ;



		// The handlers below only reset state; the visible motion happens in OnGUI, and these
		// subscriptions must be made before the events fire.
		GameEventManager.GameStart += GameStart;
		GameEventManager.RoundStart += RoundStart;
		GameEventManager.RoundComplete += RoundComplete;
		GameEventManager.GameOver += GameOver;

		GameEventManager.BonusFTStart += BonusFTStart;
		GameEventManager.BonusFTEnd += BonusFTEnd;
	}





	/////////////////////////////////////



	void GameStart()
	{		
		// Recomputes the title position from the current screen size so that the menu is laid out
		// for it whenever a game starts.
		titlePos.x = Screen.width/2 - 160;
		titlePos.y = 	Screen.height * .25f - 294*.5f;

		playBtnPos.x = Screen.width/2;
		playBtnPos.y = 	Screen.height * .50f;

		// Opaque start for the fade into the main menu.
		transRectAlpha = 1f;
	}

	void RoundStart()
	{
		//show left and right
		leftPos.x = 0;
		leftPos.y = 0;

		// The right panel returns to its on-screen spot after the slide-out in roundCompleteGUI or
		// gameOverGUI moved it off.
		rightPos.x = Screen.width - 225;
		rightPos.y = 0;


		// Resets the flip box centred and just below the bottom edge, so flipGUI can slide it up
		// again in the new round.
		dafPos.x = Screen.width / 2 - 216;
		dafPos.y = Screen.height;


		//show bar
		meterPos.x = 2;
		meterPos.y = 88;


		//tint center section
		transRectAlpha = 1f;

		// The meter is emptied, and with transRectAlpha at 1 the round begins under an opaque
		// cover that fadeInNewRound then clears.
		meterFillHeight = 0;
	}
	
	

	void RoundComplete()
	{
		leftPos.x = 0;
		leftPos.y = 0;
		
		rightPos.x = Screen.width - 225;
		rightPos.y = 0;




		// Centres the 586-px-wide panel horizontally and parks it just below the screen, where
		// roundCompleteGUI starts sliding it up.
		centerPos.x = Screen.width / 2 - 293;
		centerPos.y = Screen.height;




		//hide bar
		meterPos.x = 2;
		// transRectAlpha is set to 0 next, so a later fade-out starts from a clear screen.
		meterPos.y = 88;

		//tint center section
		transRectAlpha = 0f;
	}


	/// <summary>
	/// Same reset as RoundComplete; the centre panel and clear alpha serve gameOverGUI and its
	/// fade-out.
	/// </summary>
	void GameOver()
	{
		leftPos.x = 0;
		leftPos.y = 0;
		
		rightPos.x = Screen.width - 225;
		rightPos.y = 0;


		
		centerPos.x = Screen.width / 2 - 293;
		centerPos.y = Screen.height;



		//hide bar
		meterPos.x = 2;
		meterPos.y = 88;
		
		
		//tint center section
		transRectAlpha = 0f;
	}


	/// <summary>
	/// Brings the corner panels back and parks the centre panel below the screen for the bonus-end
	/// slide.
	/// </summary>
	void BonusFTStart()
	{
		leftPos.x = 0;
		leftPos.y = 0;
		
		rightPos.x = Screen.width - 225;
		rightPos.y = 0;

		//show centerPos message
		centerPos.x = Screen.width / 2 - 293;
		centerPos.y = Screen.height;
	}

	/// <summary>
	/// Only the centre panel is reset; bonusFTEndGUI slides the corners out from wherever they are.
	/// </summary>
	void BonusFTEnd()
	{
		centerPos.x = Screen.width / 2 - 293;
		centerPos.y = Screen.height;
	}

	/////////////////////////////////////

	void OnGUI () 
	{
		// Three separate chains test the mode, but their exact strings and "fadeOut"/"fadeIn"
		// prefixes never overlap, so at most one screen draws per pass.
		if (!MasterManager.isFirstPerson) {
			if(MasterManager.mode == "run" || MasterManager.mode == "whistle") {
				
				runGUI();
				
			} else if (MasterManager.mode == "flip") {
				
				flipGUI();
				
			} else if (MasterManager.mode == "gameover") {
				
				gameOverGUI();
				
			} else if (MasterManager.mode == "roundComplete") {
				
				roundCompleteGUI();
				
			} else if (MasterManager.mode == "pause") {
				
				pauseGUI();
				
			} else if (MasterManager.mode == "bonusFTPause") {
				
				pauseGUI(true);
				
			} else if (MasterManager.mode.StartsWith("fadeOut")) {
				
				fadeOutGUI();
				
			} else if (MasterManager.mode.StartsWith("fadeIn")) {
				
				fadeInGUI();
				
			} else if (MasterManager.mode == "bonusFTWait" || MasterManager.mode == "bonusFTPlay") {
				
				bonusFTPlayGUI();
				
			} else if (MasterManager.mode == "bonusFTEnd") {
				
				bonusFTEndGUI();
			}
			
			// The main menu is also drawn underneath each menu overlay below, by the overlay
			// methods themselves.
			if (MasterManager.mode == "mainMenu") {
				
				mainMenuGUI();
				
			}
			
			if (MasterManager.mode == "scheduleIn") {
				
				scheduleInGUI();
				
			} else if (MasterManager.mode == "statsIn") {
				
				statsInGUI();
				
			} else if (MasterManager.mode == "lyricsIn") {
				
				lyricsInGUI();
				
			} else if (MasterManager.mode == "creditsIn") {
				
				creditsInGUI();
				
			}  else if (MasterManager.mode == "scheduleOut") {
				
				scheduleOutGUI();
				
			} else if (MasterManager.mode == "statsOut") {
				
				statsOutGUI();
				
			} else if (MasterManager.mode == "lyricsOut") {
				
				lyricsOutGUI();
				
			} else if (MasterManager.mode == "creditsOut") {
				
				creditsOutGUI();
				
			}
		}




		else {
			// In first-person mode only the fades and a single score line are drawn.
			if (MasterManager.mode.StartsWith("fadeOut")) {
				
				fadeOutGUI();
				
			} else if (MasterManager.mode.StartsWith("fadeIn")) {
				
				fadeInGUI();
				
			}



			//only show the score
			else if (MasterManager.mode == "whistle" ||
			         MasterManager.mode == "run" ||
			         MasterManager.mode == "flip") {
				

				GUI.Label(new Rect (2,2, 168,28), "Score: " + Mathf.Round(MasterManager.currentScore), textStyle1);
				
				
			} else if (MasterManager.mode == "roundComplete") {
				
				// At round end the score shown already includes the multiplier, for example 123.4
				// × 2 rounds to 247.
				GUI.Label(new Rect (2,2, 168,28), "Score: " + Mathf.Round(MasterManager.currentScore * MasterManager.multiplier), textStyle1);
				
			}
		}
	}


	/////////////////////////////////////

	private void runGUI()
	{
		// The corner panels and jump meter are drawn first so that the points box draws over them.
		createCornerGUIs ();
		createJumpMeter();
	


		// The points box appears only mid-jump and only once at least one footballer has been
		// cleared.
		if (DrumMajorRun.behavior == "jumping" && DrumMajorRun.numFootballersJumped > 0) {

			string pointText = string.Empty;

			// Builds one entry per footballer, each worth 10 more than the last: three gives
			// "+10+20+30".
			for (int i = 1; i <= DrumMajorRun.numFootballersJumped; i++) {
				pointText += "+" + i * 10;
			}


			// A 420 × 72 box centred horizontally, 10 px above the bottom edge.
			GUI.Box (new Rect(Screen.width/2 - 420/2, Screen.height - 72 - 10, 420, 72), pointText, imgStyleJumpPoints);

		}
	}
	
	
	/////////////////////////////////////
	
	private void flipGUI()
	{
		createCornerGUIs ();
		createJumpMeter();

		// The flip box is drawn only once the flag is set, and it rises from the Screen.height
		// start that RoundStart gave it.
		if (isReadyToFlip) {

			dafPos.y -= guiSpeed * Time.deltaTime;


			// Clamps so the 92-px-tall box stops with its bottom edge on the screen's bottom edge.
			if (dafPos.y < Screen.height - 92) {
				dafPos.y = Screen.height - 92;
			}


			GUI.Box (new Rect(dafPos.x, dafPos.y, 432, 92), string.Empty, imgStyleDAF);
		}



	}
	
	
	/////////////////////////////////////
	
	private void gameOverGUI()
	{


		// Left panel and meter slide left while the right panel slides right, all at guiSpeed.
		leftPos.x -= guiSpeed * Time.deltaTime;
		
		rightPos.x += guiSpeed * Time.deltaTime;
		
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		// The corners stop drawing once the right panel's x passes the screen width; left and
		// meter move at the same speed, so they are off screen by then too.
		if (rightPos.x < Screen.width) {
			createCornerGUIs ();
			createJumpMeter();
		}

		
		// The centre panel rises from below the screen.
		centerPos.y -= guiSpeed * Time.deltaTime;
		
		// Stops with the 392-px-tall panel vertically centred; on a 768-px screen it starts at 768
		// and stops at 188, about a second at 600 px/s.
		if (centerPos.y < Screen.height / 2 - 196) {
			centerPos.y = Screen.height / 2 - 392 / 2;
		}

		createGameOverGUI();
		
	}
	
	
	/////////////////////////////////////
	
	private void roundCompleteGUI()
	{

		// Same slide-out and rise as gameOverGUI, ending on the round summary.
		leftPos.x -= guiSpeed * Time.deltaTime;
		
		rightPos.x += guiSpeed * Time.deltaTime;
		
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		if (rightPos.x < Screen.width) {
			createCornerGUIs ();
			createJumpMeter();
		}

		
		centerPos.y -= guiSpeed * Time.deltaTime;
		
		if (centerPos.y < Screen.height / 2 - 196) {
			centerPos.y = Screen.height / 2 - 392 / 2;
		}
		
		
		createRoundCompleteGUI();

	}
	
	
	/////////////////////////////////////
	
	private void pauseGUI(bool isBonus=false)
	{	
		// The bonus flag only changes which resume handler the Resume button calls.
		createPauseGUI(isBonus);






	}
	
	
	/////////////////////////////////////
	
	private void fadeOutGUI()
	{
		// Resets the tint left by earlier drawing so the screen being faded out draws fully opaque
		// beneath the cover.
		GUI.color = new Color(1f, 1f, 1f, 1f);
		
		
		// In VR none of these screens are redrawn and only the cover is drawn.
		if (!MasterManager.isVR) {
			
		
		
			//recreate whichever screen we are fading out

			if (MasterManager.mode == "fadeOutNextRound") {
				
				createRoundCompleteGUI();
				
			} else if (MasterManager.mode == "fadeOutPlayAgain" ||
			           MasterManager.mode == "fadeOutMainMenu_GameOver") {
				
				createGameOverGUI();
				
			} else if (MasterManager.mode == "fadeOutMainMenu_Play") {
				
				createMainMenu();
				
			} else if (MasterManager.mode == "fadeOutStartOver" ||
			           MasterManager.mode == "fadeOutPauseMainMenu") {
				
				createPauseGUI();
				
			} else if (MasterManager.mode == "fadeOutBonusNextRound") {
				
				createRoundCompleteGUI(true);
			}
		}
		
		
		
		//fade out
		transRectAlpha += fadeSpeed * Time.deltaTime;
		
		// Clamped at fully opaque; the cover stays drawn at 1 until the mode changes.
		if (transRectAlpha > 1f) {
			transRectAlpha = 1f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		
		
		// Drawn last so the cover sits over the screen it hides.
		GUI.Box (new Rect (0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
	}
	
	
	/////////////////////////////////////
	
	private void fadeInGUI()
	{
		// Same order as fadeOutGUI: opaque screen first, then the cover at a falling alpha.
		GUI.color = new Color(1f, 1f, 1f, 1f);
		
		
		if (!MasterManager.isVR) {
		
		
		
			// Redraws the screen that is being revealed under the cover.
			if (MasterManager.mode == "fadeInNewRound") {
				
				createCornerGUIs();
				createJumpMeter();
				
				
			} else if (MasterManager.mode == "fadeInMainMenu") {
				
				createMainMenu();
				
			} else if (MasterManager.mode == "fadeInBonusFT") {
				
				createCornerFTGUIs();
			}
		}
		
		//fade in
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		
		// Clamped at 0, so the cover stays fully clear until the mode changes.
		if (transRectAlpha < 0f) {
			transRectAlpha = 0f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		
		
		GUI.Box (new Rect (0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
	}
	
	
	/////////////////////////////////////
	
	private void mainMenuGUI()
	{
		// Draws the menu with no overlay.
		createMainMenu ();


	}
	
	
	/////////////////////////////////////
	
	private void scheduleInGUI()
	{
		// The menu keeps drawing underneath; its buttons ignore clicks because the mode is no
		// longer "mainMenu".
		createMainMenu ();


		
		//fade in
		transRectAlpha += fadeSpeed * Time.deltaTime;
		
		// The menu button set transRectAlpha to 0, so this fades the overlay in over one second.
		if (transRectAlpha > 1f) {
			transRectAlpha = 1f;
		}

		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		
		

		GUI.Box (new Rect (0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);

		// GUI.color is left at transRectAlpha, so the text below fades together with the cover.
		GUI.Label (new Rect (0, 50, Screen.width, Screen.height), scheduleTop, textStyle14);
		// The dates column starts 200 px left of centre and the places column 50 px left of
		// centre.
		GUI.Label (new Rect (Screen.width/2 - 200, 180, Screen.width, Screen.height), schedule1, textStyle13);
		GUI.Label (new Rect (Screen.width/2 - 50, 180, Screen.width, Screen.height), schedule2, textStyle13);
		GUI.Label (new Rect (0, 540, Screen.width, Screen.height), scheduleBottom, textStyle14);

	}


	private void scheduleOutGUI()
	{
		// Mirror of scheduleInGUI with alpha falling toward 0, so the overlay and its text fade
		// away together.
		createMainMenu ();
		
		
		
		//fade in
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha < 0f) {
			transRectAlpha = 0f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		
		
		
		GUI.Box (new Rect (0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 50, Screen.width, Screen.height), scheduleTop, textStyle14);
		GUI.Label (new Rect (Screen.width/2 - 200, 180, Screen.width, Screen.height), schedule1, textStyle13);
		GUI.Label (new Rect (Screen.width/2 - 50, 180, Screen.width, Screen.height), schedule2, textStyle13);
		GUI.Label (new Rect (0, 540, Screen.width, Screen.height), scheduleBottom, textStyle14);
		
	}


	/////////////////////////////////////
	
	private void statsInGUI()
	{
		// Same fade-in pattern as scheduleInGUI for the stats overlay.
		createMainMenu ();


		
		//fade in
		transRectAlpha += fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha > 1f) {
			transRectAlpha = 1f;
		}

		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		

		
		// Rebuilt on every pass from Progress, so the shown values are current; its five entries
		// line up with stats1.
		stats2 = Progress.bestScore + "\n\n" +
						  Progress.pointsAccumulated + "\n\n" +
						  Progress.highestRound + "\n\n" +
						  Progress.totalYardsRun + "\n\n" +
						  Progress.gamesPlayed;


		GUI.Box (new Rect(0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 100, Screen.width, Screen.height), "Stats", textStyle14);
		// Captions and values share one 360-px rect centred on screen, set apart only by their two
		// styles.
		GUI.Label (new Rect (Screen.width/2-180, 180, 360, Screen.height), stats1, textStyle16);
		GUI.Label (new Rect (Screen.width/2-180, 180, 360, Screen.height), stats2, textStyle17);
	}



	private void statsOutGUI()
	{
		// Mirror of statsInGUI with a falling alpha.
		createMainMenu ();
		
		
		
		//fade in
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha < 0f) {
			transRectAlpha = 0f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		

		
		stats2 = Progress.bestScore + "\n\n" +
						  Progress.pointsAccumulated + "\n\n" +
						  Progress.highestRound + "\n\n" +
						  Progress.totalYardsRun + "\n\n" +
						  Progress.gamesPlayed;


		GUI.Box (new Rect(0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 100, Screen.width, Screen.height), "Stats", textStyle14);
		GUI.Label (new Rect (Screen.width/2-180, 180, 360, Screen.height), stats1, textStyle16);
		GUI.Label (new Rect (Screen.width/2-180, 180, 360, Screen.height), stats2, textStyle17);
	}


	/////////////////////////////////////

	private void lyricsInGUI()
	{
		// Same fade-in pattern, showing the song picked by MasterManager.lyricsIndex.
		createMainMenu ();


		
		
		
		
		//fade in
		transRectAlpha += fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha > 1f) {
			transRectAlpha = 1f;
		}

		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		

		
		
		GUI.Box (new Rect(0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), lyrics[MasterManager.lyricsIndex], textStyle15);
	}



	private void lyricsOutGUI()
	{
		// Mirror of lyricsInGUI with a falling alpha.
		createMainMenu ();
		
		
		
		
		
		
		//fade in
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha < 0f) {
			transRectAlpha = 0f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		

		
		
		GUI.Box (new Rect(0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), lyrics[MasterManager.lyricsIndex], textStyle15);
	}
	
	/////////////////////////////////////
	
	private void creditsInGUI()
	{
		// Same fade-in pattern for the credits text.
		createMainMenu ();
		
		
		
		
		
		
		//fade in
		transRectAlpha += fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha > 1f) {
			transRectAlpha = 1f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		
		
		
		
		GUI.Box (new Rect(0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), credits, textStyle15);
	}
	


	
	private void creditsOutGUI()
	{
		// Mirror of creditsInGUI with a falling alpha.
		createMainMenu ();
		
		
		
		
		
		
		//fade in
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		
		if (transRectAlpha < 0f) {
			transRectAlpha = 0f;
		}
		
		
		//color the transparency
		GUI.color = new Color(1,1,1, transRectAlpha);
		
		
		

		GUI.Box (new Rect(0,0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), credits, textStyle15);
	}
	
	/////////////////////////////////////
	
	private void bonusFTPlayGUI()
	{
		// During the bonus the right panel shows time left instead of the round number.
		createCornerFTGUIs ();



		if (MasterManager.mode == "bonusFTWait") {

		}


	}


	/////////////////////////////////////
	
	private void bonusFTEndGUI()
	{
		//slide left and right back
		
		leftPos.x -= guiSpeed * Time.deltaTime;
		
		// Same slide-out as roundCompleteGUI, but the corners keep the bonus layout while they
		// leave.
		rightPos.x += guiSpeed * Time.deltaTime;
		
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		if (rightPos.x < Screen.width) {
			createCornerFTGUIs ();
			createJumpMeter();
		}

		
		
		
		
		
		centerPos.y -= guiSpeed * Time.deltaTime;
		
		if (centerPos.y < Screen.height / 2 - 196) {
			centerPos.y = Screen.height / 2 - 392 / 2;
		}
		
		
		// The bonus variant of the summary panel, titled "Bonus Complete!" and shown without a
		// multiplier.
		createRoundCompleteGUI(true);
	}
	
	
	/// <summary>
	/// Draws the left score panel at leftPos.x and the right round panel at rightPos.x, so both
	/// slide wherever those x values move; the y values are fixed at 0.
	/// </summary>
	private void createCornerGUIs()
	{
		GUI.Box (new Rect(leftPos.x, 0, 225, 90), string.Empty, imgStyleLeft);
		
		// Caption and value share a rect and differ only in style.
		GUI.Label (new Rect(leftPos.x + 4,2, 168,28), "Score: ", textStyle1);
		
		GUI.Label (new Rect(leftPos.x + 4,26, 168,28), "Total: ", textStyle1);
		
		// The current score is rounded for display.
		GUI.Label (new Rect(leftPos.x + 4,2, 168,28), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2);
		
		GUI.Label (new Rect(leftPos.x + 4,26, 168,28), MasterManager.totalScore.ToString(), textStyle2);
		
		
		
		GUI.Box (new Rect(rightPos.x, 0, 225, 90), string.Empty, imgStyleRight);
		
		GUI.Label (new Rect(rightPos.x + 7,2, 170,20), "Round", textStyle3);
		
		GUI.Label (new Rect(rightPos.x + 7,20, 170,36), MasterManager.numRounds.ToString(), textStyle4);
		
		
		// The pause button acts only in "run" mode; clicks during "whistle" or "flip" are ignored.
		if (GUI.Button(new Rect (rightPos.x + 172,4, 49,55), string.Empty, imgStylePauseBtn)) {
			if (MasterManager.mode == "run")
				GameEventManager.TriggerPause();
		}
	}



	/// <summary>
	/// Same layout as createCornerGUIs, but the right panel shows the bonus timer and pauses
	/// through the bonus pause trigger.
	/// </summary>
	private void createCornerFTGUIs()
	{
		GUI.Box (new Rect(leftPos.x, 0, 225, 90), string.Empty, imgStyleLeft);
		
		GUI.Label (new Rect(leftPos.x + 4,2, 168,28), "Score: ", textStyle1);
		
		GUI.Label (new Rect(leftPos.x + 4,26, 168,28), "Total: ", textStyle1);
		
		GUI.Label (new Rect(leftPos.x + 4,2, 168,28), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2);
		
		GUI.Label (new Rect(leftPos.x + 4,26, 168,28), MasterManager.totalScore.ToString(), textStyle2);
		
		
		
		
		GUI.Box (new Rect(rightPos.x, 0, 225, 90), string.Empty, imgStyleRight);
		
		GUI.Label (new Rect(rightPos.x + 7,2, 170,20), "Time", textStyle3);
		
		// The cast drops the fraction, so 4.9 seconds left shows as 4.
		GUI.Label (new Rect(rightPos.x + 7,20, 170,36), ((int)BonusFTManager.timeLeft).ToString(), textStyle4);
		
		
		// Pausing works only while the bonus is waiting or playing.
		if (GUI.Button(new Rect (rightPos.x + 172,4, 49,55), string.Empty, imgStylePauseBtn)) {
			if (MasterManager.mode == "bonusFTPlay" || MasterManager.mode == "bonusFTWait")
				GameEventManager.TriggerBonusFTPause();
		}
	}
	
	
	/// <summary>
	/// Layers back, fill and front so that the front image frames the fill.
	/// </summary>
	private void createJumpMeter()
	{
		// The fill reaches 200 px when jumpMeter is 100.
		meterFillHeight = 200 * (DrumMajorRun.jumpMeter / 100);
		
		GUI.Box (new Rect(meterPos.x, meterPos.y, 48, 246), string.Empty, imgStyleMeterBack);
		
		// The fill's bottom is pinned at meterPos.y + 210 and its top moves up as it grows; it
		// sits 12 px in and is 28 px wide inside the 48-px back.
		GUI.Box (new Rect(meterPos.x+12, meterPos.y + 210-meterFillHeight, 28, meterFillHeight), string.Empty, imgStyleMeterFill);
		
		GUI.Box (new Rect(meterPos.x, meterPos.y, 48, 246), string.Empty, imgStyleMeterFront);
	}
	
	
	/// <summary>
	/// The panel's position comes from centerPos, so it slides with it; isBonusRound swaps the
	/// title and drops the multiplier.
	/// </summary>
	private void createRoundCompleteGUI(bool isBonusRound=false)
	{
		GUI.Box (new Rect(centerPos.x, centerPos.y, 586, 392), string.Empty, imgStyleCenter);

		if (isBonusRound) {
			GUI.Label (new Rect(centerPos.x, centerPos.y + 45, 586, 58), "Bonus Complete!", textStyle5);
		} else {
			GUI.Label (new Rect(centerPos.x, centerPos.y + 45, 586, 58), "Round " + MasterManager.numRounds + " Complete!", textStyle5);
		}



		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 135, 446, 42), "Old Score:", textStyle6);
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 175, 446, 42), "This Round:", textStyle6);
		
		// The old score is drawn in the same rect as its "Old Score:" caption, in the value style.
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 135, 446, 42), MasterManager.oldScore.ToString(), textStyle7);

		if (isBonusRound) {
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 175, 446, 42), ((int)Mathf.Round(MasterManager.currentScore)).ToString(), textStyle7);
		} else {
			// A normal round shows the rounded score next to the multiplier text, as in "120 x 2".
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 175, 446, 42), ((int)Mathf.Round(MasterManager.currentScore)) + " x " + MasterManager.multiplierString, textStyle7);
		}
		
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 240, 446, 58), "Total:", textStyle8);
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 240, 446, 58), MasterManager.totalScore.ToString(), textStyle9);
		
		
		// The button's x is always centred on the screen (188 / 2 = 94), while its y follows the
		// panel as it rises.
		if (GUI.Button(new Rect (Screen.width/2 - 94, centerPos.y + 300, 188, 62), "Continue", imgStyleBtn1)) {
			
			MasterManager.continueBtnPressed();
		}
	}
	
	
	
	/// <summary>
	/// Game-over panel with the same frame and slide as the round summary, plus two buttons.
	/// </summary>
	private void createGameOverGUI()
	{
		GUI.Box (new Rect(centerPos.x, centerPos.y, 586, 392), string.Empty, imgStyleCenter);
		
		GUI.Label (new Rect(centerPos.x, centerPos.y + 45, 586, 58), "Game Over!", textStyle5);
		
		// Each caption shares its rect with the value drawn below it.
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 130, 446, 42), "Round:", textStyle6);
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), "Score:", textStyle8);
		
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 130, 446, 42), MasterManager.numRounds.ToString(), textStyle7);
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), MasterManager.totalScore.ToString(), textStyle9);
		
		
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 240, 446, 58), "Best:", textStyle6);
		GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 240, 446, 58), Progress.bestScore.ToString(), textStyle7);

		if (MasterManager.gotBestScore) {
			// The 148-px badge starts 510 px into the 586-px panel, so 72 px of it hangs past the
			// panel's right edge.
			GUI.Box (new Rect(centerPos.x + 510, centerPos.y + 160, 148, 148), string.Empty, imgStyleBestScore);
		}


		// The two buttons sit 100 px either side of the centre line.
		if (GUI.Button(new Rect (Screen.width/2 - 94 - 100, centerPos.y + 300, 188, 62), "Play Again", imgStyleBtn1)) {
			
			MasterManager.playAgainBtnPressed();
		}
		
		if (GUI.Button(new Rect (Screen.width/2 - 94 + 100, centerPos.y + 300, 188, 62), "Main Menu", imgStyleBtn1)) {
			
			MasterManager.mainMenuBtnPressed();
		}
	}
	
	
	private void createPauseGUI(bool isBonus=false)
	{
		// Dims the game behind the menu at half opacity.
		GUI.color = new Color (1, 1, 1, 0.5f);
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		
		
		// Restored to opaque so the buttons are not dimmed.
		GUI.color = new Color (1, 1, 1, 1);
		
		// Three buttons are stacked on the centre line at -100, 0 and +100 px vertically.
		if(GUI.Button(new Rect((Screen.width/2)-(188/2),(Screen.height/2)-(62/2) - 100,188,62), "Resume", imgStyleBtn1)) {

			// The bonus pause resumes through its own handler.
			if (isBonus) {
				MasterManager.resumeBtnPressedBonus();
			} else {
				MasterManager.resumeBtnPressed();
			}
		}
		
		if(GUI.Button(new Rect((Screen.width/2)-(188/2),(Screen.height/2)-(62/2),188,62), "Start Over", imgStyleBtn1)) {
			
			MasterManager.startOverBtnPressed();

		}
		
		if(GUI.Button(new Rect((Screen.width/2)-(188/2),(Screen.height/2)-(62/2) + 100,188,62), "Main Menu", imgStyleBtn1)) {
			
			MasterManager.mainMenuPauseBtnPressed();
		}
	}




	/// <summary>
	/// Drawn both as the main menu and underneath each overlay or fade, so each button acts only
	/// when the mode is exactly "mainMenu".
	/// </summary>
	private void createMainMenu()
	{
		// The title box is drawn at titlePos, which GameStart sets from the screen size.
		GUI.Box (new Rect(titlePos.x, titlePos.y, 287, 294), string.Empty, imgStyleTitle);




		// playBtnPos only sets the buttons' y; every button's x is worked out from the screen
		// width.
		if (GUI.Button(new Rect (Screen.width/2 - 94, playBtnPos.y, 188, 62), "Play", imgStyleBtn1)) {
			
			if (MasterManager.mode == "mainMenu") {
				MasterManager.playBtnPressed();
			}
		}


		if (GUI.Button(new Rect (Screen.width/2 - 94 - 100, playBtnPos.y + 60, 188, 62), "Stats", imgStyleBtn1)) {
			
			if (MasterManager.mode == "mainMenu") {
				MasterManager.statsBtnPressed();
				// Clearing the shared alpha makes the stats overlay fade in from transparent; the
				// schedule, songs and credits buttons do the same.
				transRectAlpha = 0f;
			}
		}

		if (GUI.Button(new Rect (Screen.width/2 - 94 + 100, playBtnPos.y + 60, 188, 62), "Schedule", imgStyleBtn1)) {
			
			if (MasterManager.mode == "mainMenu") {
				MasterManager.scheduleBtnPressed();
				transRectAlpha = 0f;
			}
		}


		if (GUI.Button(new Rect (Screen.width/2 - 94 + 100, playBtnPos.y + 120, 188, 62), "Fight Songs", imgStyleBtn1)) {
			
			if (MasterManager.mode == "mainMenu") {
				MasterManager.lyricsBtnPressed();
				transRectAlpha = 0f;
			}
		}
		
		if (GUI.Button(new Rect (Screen.width/2 - 94 - 100, playBtnPos.y + 120, 188, 62), "Credits", imgStyleBtn1)) {
			
			if (MasterManager.mode == "mainMenu") {
				MasterManager.creditsBtnPressed();
				transRectAlpha = 0f;
			}
		}






		// The last row sits 180 px below the Play button, under the two pairs at +60 and +120.
		if (GUI.Button (new Rect (Screen.width/2 - 94, playBtnPos.y + 180, 188, 62), "THON", imgStyleBtn1)) {
			if (MasterManager.mode == "mainMenu") {

				MasterManager.thonBtnPressed();
			}
		}




		// Two 47-px social-link buttons sit in the bottom-right corner with 4-px margins, each
		// opening a web page through Application.OpenURL.
		if (GUI.Button (new Rect (Screen.width - 47 - 4, Screen.height - 47 - 4, 47, 47), string.Empty, imgStyleFacebookBtn)) {
			if (MasterManager.mode == "mainMenu") {
				Application.OpenURL("https://www.facebook.com/examplegamepage");
			}
		}

		if (GUI.Button (new Rect (Screen.width - 94 - 4, Screen.height - 47 - 4, 47, 47), string.Empty, imgStyleTwitterBtn)) {
			if (MasterManager.mode == "mainMenu") {
				Application.OpenURL("https://twitter.com/ExampleGame");
			}
		}


	}
}
