/*
 * Draws every screen of the game with Unity's immediate-mode GUI: the running HUD, the flip
 * prompt, pause, round-complete and game-over panels, the two bonus-game HUDs, the main menu with
 * its stats, schedule, lyrics and credits overlays, the tutorials, name entry and the leaderboard.
 * OnGUI picks one drawing routine per call from the string in MasterManager.mode, and most
 * routines branch again on guiType into an iPhone, an iPad and a default layout. Handlers
 * subscribed in Start to GameEventManager events reset the shared positions and the overlay alpha,
 * and the per-call routines then slide those positions by guiSpeed times Time.deltaTime and clamp
 * them. Buttons hand control back through MasterManager methods or GameEventManager triggers, and
 * the two leaderboard screens write MasterManager.mode directly.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GUIManager : MonoBehaviour {
	// STYLES -----------------------
	// iPhone, iPod Touch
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
	public GUIStyle textStyle18;
	public GUIStyle textStyle19;
	
	public GUIStyle textStyle13iPhone;
	public GUIStyle textStyle13iPad;
	public GUIStyle textStyle14iPad;
	public GUIStyle textStyle16iPhone;
	public GUIStyle textStyle17iPhone;
	public GUIStyle textStyle16iPad;
	public GUIStyle textStyle17iPad;
	public GUIStyle textStyle15iPhone;
	public GUIStyle textStyle15iPad;
	public GUIStyle textStyle1iPhone;
	public GUIStyle textStyle1iPad;
	public GUIStyle textStyle2iPhone;
	public GUIStyle textStyle2iPad;
	public GUIStyle textStyle3iPhone;
	public GUIStyle textStyle3iPad;
	public GUIStyle textStyle4iPhone;
	public GUIStyle textStyle4iPad;
	public GUIStyle textStyle5iPad;
	public GUIStyle textStyle6iPad;
	public GUIStyle textStyle7iPad;
	public GUIStyle textStyle8iPad;
	public GUIStyle textStyle9iPad;
	public GUIStyle textStyle18iPhone;
	public GUIStyle textStyle18iPad;
	
	
	/// <summary>
	/// Image styles whose normal.background texture is measured to size and place boxes and
	/// buttons, so every style a branch reaches must have a background texture assigned, or reading
	/// its width or height throws a NullReferenceException. These unprefixed ones feed the default
	/// layout, and several of them (imgStyleCenter, imgStyleMeterFill, imgStyleJumpPoints,
	/// imgStyleTransRect) are also reused by the iPhone branch.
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
	public GUIStyle gsPiccTargetLeft;
	public GUIStyle gsPiccTargetDown;
	public GUIStyle gsPiccTargetRight;
	public GUIStyle imgStyleQuitBtn;
	public GUIStyle imgNormalHowToPlay;
	public GUIStyle imgBonusFTHowToPlay;
	
	// iPhone 4S, 5
	public GUIStyle gsLogo;
	public GUIStyle gsMenuBtn;
	public GUIStyle gsFacebookSmallBtn;
	public GUIStyle gsTwitterSmallBtn;
	public GUIStyle gsGuiLeft;
	public GUIStyle gsGuiRight;
	public GUIStyle gsPauseBtn;
	public GUIStyle gsDoAFlip;
	public GUIStyle gsTwitterBigBtn;
	public GUIStyle gsGameCenterBtn;
	public GUIStyle gsWhite;
	public GUIStyle gsPiccTarget;
	public GUIStyle gsPiccNote1;
	public GUIStyle gsPiccNote2;
	public GUIStyle gsPiccNote3;
	public GUIStyle gsPiccNote4;
	public GUIStyle gsPiccNote5;
	public GUIStyle gsLeaderboardBtn;
	public GUIStyle gsTextField1;
	
	// iPad
	public GUIStyle gsxLogo;
	public GUIStyle gsxMenuBtn;
	public GUIStyle gsxFacebookSmallBtn;
	public GUIStyle gsxTwitterSmallBtn;
	public GUIStyle gsxGuiLeft;
	public GUIStyle gsxGuiRight;
	public GUIStyle gsxGuiCenter;
	public GUIStyle gsxPauseBtn;
	public GUIStyle gsxMeterFront;
	public GUIStyle gsxMeterBack;
	public GUIStyle gsxMeterFill;
	public GUIStyle gsxJumpScoreBack;
	public GUIStyle gsxDoAFlip;
	public GUIStyle gsxTwitterBigBtn;
	public GUIStyle gsxGameCenterBtn;
	public GUIStyle gsxPiccTarget;
	public GUIStyle gsxPiccNote1;
	public GUIStyle gsxPiccNote2;
	public GUIStyle gsxPiccNote3;
	public GUIStyle gsxPiccNote4;
	public GUIStyle gsxPiccNote5;
	//--------------------------------

	public static bool isReadyToFlip;
	/// <summary>
	/// Pixels per second for every slide animation. Start sets 600 and GameStart raises it to 1200
	/// (iPhone and default) or 2400 (iPad). Each drawing call moves a position by guiSpeed *
	/// Time.deltaTime, so at 1200 with a 0.02 s delta a panel moves 24 px in one call.
	/// </summary>
	private float guiSpeed;
	
	/// <summary>
	/// Top-left origins of the animated parts: leftPos and rightPos for the score and round panels,
	/// centerPos for the round-complete and game-over panel, dafPos for the flip prompt. Event
	/// handlers reset them to a resting or off-screen start and the per-call routines move them;
	/// the corner panels are always drawn at y = 0, so only the x of leftPos and rightPos changes
	/// what is seen.
	/// </summary>
	private Vector2 leftPos;
	private Vector2 rightPos;
	private Vector2 centerPos;
	private Vector2 dafPos;
	
	public static float transRectAlpha;
	/// <summary>
	/// transRectAlpha, declared just above, is public static and shared by every fade and overlay
	/// in this class, so any routine that changes it also changes the next fade's starting point.
	/// fadeSpeed is alpha units per second; at 1.0 a fade from 0 to 1 or back takes one second of
	/// frame time before the clamp stops it.
	/// </summary>
	private float fadeSpeed;
	
	/// <summary>
	/// Top-left of the jump meter, placed by RoundStart just below the left corner panel (its
	/// texture height plus 4 px, or 8 px on iPad). meterFillHeight is recomputed from
	/// DrumMajorRun.jumpMeter every time the meter is drawn, so the value stored here between calls
	/// has no effect.
	/// </summary>
	private Vector2 meterPos;
	private float meterFillHeight;
	
	/// <summary>
	/// Logo origin; GameStart centres the logo horizontally and puts its middle at a quarter of the
	/// screen height, and the Play button's top is set to half the screen height.
	/// </summary>
	private Vector2 titlePos;
	private Vector2 playBtnPos;
	
	/// <summary>
	/// Layout key copied from MasterManager.guiType in GameStart. "iPhone" and "iPad" pick their
	/// branches; any other value, including the null it holds before the first GameStart, selects
	/// the default layout in every method.
	/// </summary>
	private string guiType;
	
	/// <summary>
	/// Resting y where the centre panel stops rising, computed in GameStart so that the panel plus
	/// the buttons below it sit vertically centred: three buttons for the game-over screen, one
	/// Continue button for round complete and both bonus endings.
	/// </summary>
	private float gameoverY;
	private float roundCompleteY;
	
	// scheduleList
	public static string message;
	/// <summary>
	/// Fixed texts for the schedule overlay: a header, two newline-separated columns drawn side by
	/// side whose lines pair up by position, and a footer. Both columns hold the same number of
	/// lines, which keeps every row of the first column beside its entry in the second.
	/// </summary>
	private string scheduleTop;
	private string schedule1;
	private string schedule2;
	private string scheduleBottom;
	
	
	// credits
	private string credits;
	
	// lyrics
	private List<string> lyrics;
	
	// stats
	private string stats1;
	/// <summary>
	/// Values column for the stats overlay, rebuilt from Progress on every drawing call. stats1
	/// holds the matching captions, and both put a blank line between entries so each value lands
	/// on the same text row as its caption.
	/// </summary>
	private string stats2;
	
	/// <summary>
	/// Sets initial field values and subscribes once to GameEventManager events. The positions set
	/// here are defaults that GameStart and RoundStart overwrite for the current guiType before the
	/// screens that use them are drawn.
	/// </summary>
	void Start(){
		// Only GUI, never GUILayout, calls are made in this class, so turning off useGUILayout
		// lets Unity skip the layout event before OnGUI runs.
		useGUILayout = false;
		
		isReadyToFlip = false;
		guiSpeed = 600; // default (iPhone, iPod Touch)
		fadeSpeed = 1.0f;
		
		// screen transition
		transRectAlpha = 1;
		
		// corner gui positions
		leftPos = new Vector2(0, 0);
		// Places the right panel flush with the right edge assuming a 225 px width until
		// RoundStart measures the real texture.
		rightPos = new Vector2(Screen.width - 225, 0); // default (iPhone, iPod Touch)
		
		// dafPos
		dafPos = new Vector2(Screen.width/2 - 216, Screen.height);
		
		// meter pos
		meterPos = new Vector2(2, 88); // default (iPhone, iPod Touch)
		
		// title pos
		titlePos = new Vector2(Screen.width/2 - 144, Screen.height * 0.25f);
		playBtnPos = new Vector2(Screen.width/2, Screen.height * 0.5f);
		
		// meter fill height
		meterFillHeight = 0;
		
		// scheduleList
		scheduleTop = "Penn State Blue Band\n2013 Performance Schedule";
		schedule1 = "8/31 - 3:30pm\n9/7 - 12:00pm\n9/14 - 6:00pm\n9/19 - TBA\n9/21 - TBA\n10/5 - TBA\n10/11 - TBA\n10/12 - 5:00pm\n10/19 - TBA\n10/26 - 8:00pm\n11/2 - TBA\n11/3 - TBA\n11/9 - TBA\n11/15 - 7:00pm\n11/16 - TBA\n11/23 - TBA\n11/30 - TBA\n12/8 - TBA";
		schedule2 = "Meadowlands\nBeaver Stadium\nBeaver Stadium\nMedlar Field\nBeaver Stadium\nIndiana University (pep band)\nState College (Homecoming Parade)\nBeaver Stadium\nLewisberry, PABeaver Stadium\nOhio State\nBeaver Stadium\nRich Stadium\nUniversity of Minnesota (pep band)\nEisenhower Auditorium (Bandorama)\nBeaver Stadium\nBeaver Stadium\nUniversity of Wisconsin (pep band)\nEisenhower Auditorium (MOSAIC Concert)";
		scheduleBottom = "For more information, visit\nblueband.psu.edu/schedule";
		
		// credits
		credits = "Created FOR THE GLORY\n\nDeveloped by\nJamie Quill\n\nPublic Relations\nRobin Fenwick\n\nTesters\nCasey Lorn\nDrew Halden\nPat Marlow\nLee Fenwick-Orsk\nKim Orsk\nAvery Tollan\n\nMusic performed by the\nPenn State Blue Band";
		
		// lyrics
		lyrics = new List<string>();
		// Three lyric pages, read by index in createLyricsGUI through MasterManager.lyricsIndex;
		// that index must stay in 0..2 or the list indexer throws ArgumentOutOfRangeException.
		lyrics.Add("THE NITTANY LION\n\nEvery college has a legend,\npassed on from year to year,\nTo which they pledge allegiance,\nand always cherish dear.\nBut of all the honored idols,\nthere's but one that stands the test,\nIt's the stately Nittany Lion,\nthe symbol of our best.\n\nHAIL! to the Lion,\nloyal and true.\nHAIL! Alma Mater,\nwith your white and blue.\nPENN! STATE! forever,\nmolder of men (and women),\nFIGHT! for her honor - FIGHT! -\nand victory again.");
		lyrics.Add("FIGHT ON STATE\n\nFight on State,\nFight on State,\nStrike your gait and win,\nVictory we predict for thee,\nWe're ever true to you,\ndear old White and Blue.\nOnward State,\nOnward State,\nRoar, Lions, roar,\nWe'll hit that line, roll up the score,\nFight on to victory ever more,\nFight on, on, on, on, on,\nFight on, on, Penn State!\n(S-T-A-T-E GO! STATE!)");
		lyrics.Add("PENN STATE ALMA MATER\n\nFor the Glory of Old State\nFor her founders strong and great.\nFor the future that we wait,\nRaise the song, raise the song.\n\nSing our love and loyalty,\nSing our hopes that bright and free\nRest, O Mother, dear with thee\nAll with thee, all with thee.\n\nWhen we stood at childhood's gate,\nShapeless in the hands of fate,\nThou didst mold us dear Old State\nDear Old State, dear Old State.\n\nMay no act of ours bring shame\nTo one heart that loves thy name,\nMay our lives but swell thy fame,\nDear Old State, dear Old State.");
		
		// stats
		stats1 = "Best Score\n\nPoints Accumulated\n\nHighest Round\n\nYards Run\n\nGames Played";
		
		// Subscribe to events
		GameEventManager.GameStart += GameStart;
		// These are ordinary C# event subscriptions, so events raised before Start runs reach no
		// handler here. Each handler only resets positions and alpha; the actual drawing stays in
		// OnGUI.
		GameEventManager.RoundStart += RoundStart;
		GameEventManager.RoundComplete += RoundComplete;
		GameEventManager.GameOver += GameOver;
		GameEventManager.BonusFTStart += BonusFTStart;
		GameEventManager.BonusFTEnd += BonusFTEnd;
		GameEventManager.BonusPiccStart += BonusPiccStart;
		GameEventManager.BonusPiccEnd += BonusPiccEnd;
	}
	
	/// <summary>
	/// Runs on the GameStart event: copies the layout key, centres the logo, sets the slide speed
	/// and computes the two resting heights for the centre panel. Example for iPhone with a 640 px
	/// tall screen, a 400 px panel and 60 px buttons: gameoverY = 320 - (400 + 180 + 30 + 20) / 2 =
	/// 320 - 315 = 5, matching the 30 px gap under the panel and the two 10 px gaps between buttons
	/// that createGameOverGUI draws.
	/// </summary>
	void GameStart(){
		// GUIType
		guiType = MasterManager.guiType;
		if(guiType == "iPhone"){
			// title pos
			titlePos.x = Screen.width/2 - gsLogo.normal.background.width/2;
			titlePos.y = Screen.height * 0.25f - gsLogo.normal.background.height/2;
			playBtnPos.x = Screen.width/2;
			playBtnPos.y = Screen.height * 0.5f;
			
			// speed
			guiSpeed = 1200;
			
			// Center GUI y location
			gameoverY = Screen.height/2-(imgStyleCenter.normal.background.height + gsMenuBtn.normal.background.height*3 + 30 + 20)/2;
			// roundCompleteY leaves room for only one button and its 30 px gap. All operands are
			// ints, so the halving truncates: a 631 px sum halves to 315, not 315.5.
			roundCompleteY = Screen.height/2-(imgStyleCenter.normal.background.height + gsMenuBtn.normal.background.height + 30)/2;
		}
		else if(guiType == "iPad"){
			// title pos
			titlePos.x = Screen.width/2 - gsxLogo.normal.background.width/2;
			titlePos.y = Screen.height * 0.25f - gsxLogo.normal.background.height/2;
			playBtnPos.x = Screen.width/2;
			playBtnPos.y = Screen.height * 0.5f;
			
			// speed
			guiSpeed = 2400;
			
			// Center GUI y location
			gameoverY = Screen.height/2-(gsxGuiCenter.normal.background.height + gsxMenuBtn.normal.background.height*3 + 60 + 40)/2;
			roundCompleteY = Screen.height/2-(gsxGuiCenter.normal.background.height + gsxMenuBtn.normal.background.height + 60)/2;
		}
		else{
			// title pos
			titlePos.x = Screen.width/2 - imgStyleTitle.normal.background.width/2;
			titlePos.y = Screen.height * 0.25f - imgStyleTitle.normal.background.height/2;
			playBtnPos.x = Screen.width/2;
			playBtnPos.y = Screen.height * 0.5f;
			
			// speed
			guiSpeed = 1200;
			
			// Center GUI y location
			gameoverY = Screen.height/2-(imgStyleCenter.normal.background.height + imgStyleBtn1.normal.background.height*3 + 20 + 10)/2;
			roundCompleteY = Screen.height/2-(imgStyleCenter.normal.background.height + imgStyleBtn1.normal.background.height + 20)/2;
		}
		// The overlay is set fully opaque so a following fadeIn mode starts from full coverage and
		// clears over one second.
		transRectAlpha = 1;
	}
	
	/// <summary>
	/// Resets the running HUD for a new round: corner panels at the top edges, the right panel
	/// flush with the right edge using its texture width, the flip prompt parked at the screen
	/// bottom so flipGUI can slide it up, and the meter under the left panel. transRectAlpha goes
	/// to 1 so fadeInNewRound starts from full coverage, and the meter fill restarts at 0.
	/// </summary>
	void RoundStart(){
		// corner gui positions
		leftPos.x = 0;
		leftPos.y = 0;
		rightPos.y = 0;
		transRectAlpha = 1;
		meterFillHeight = 0;
		
		if(guiType == "iPhone"){
			// Measuring the texture keeps the panel's right edge exactly on Screen.width; with a
			// 225 px texture on a 1136 px screen rightPos.x is 911.
			rightPos.x = Screen.width - gsGuiRight.normal.background.width;
			
			// dafPos
			dafPos.x = Screen.width/2 - gsDoAFlip.normal.background.width/2;
			dafPos.y = Screen.height;
			
			// meter pos
			meterPos.x = 2;
			meterPos.y = gsGuiLeft.normal.background.height + 4;
		}
		else if(guiType == "iPad"){
			rightPos.x = Screen.width - gsxGuiRight.normal.background.width;
			
			// dafPos
			dafPos.x = Screen.width/2 - gsxDoAFlip.normal.background.width/2;
			dafPos.y = Screen.height;
			
			// meter pos
			meterPos.x = 4;
			meterPos.y = gsxGuiLeft.normal.background.height + 8;
		}
		else{
			rightPos.x = Screen.width - imgStyleRight.normal.background.width;
			
			// dafPos
			dafPos.x = Screen.width/2 - imgStyleDAF.normal.background.width/2;
			dafPos.y = Screen.height;
			
			// meter pos
			meterPos.x = 2;
			meterPos.y = imgStyleLeft.normal.background.height + 4;
		}
		
	}
	
	/// <summary>
	/// Prepares the round-complete slide: corners start at their resting spots for roundCompleteGUI
	/// to push out sideways, the centre panel starts just below the bottom edge and horizontally
	/// centred, and the overlay is set transparent so a following fadeOutNextRound darkens from
	/// nothing. The iPhone branch centres using the imgStyleCenter texture, the same one
	/// createRoundCompleteGUI draws.
	/// </summary>
	void RoundComplete(){
		// corner gui positions
		leftPos.x = 0;
		leftPos.y = 0;
		rightPos.y = 0;
		// Starting at Screen.height hides the panel below the bottom edge; the drawing routine
		// lifts it each call until it clamps at roundCompleteY.
		centerPos.y = Screen.height;
		transRectAlpha = 0;
		
		if(guiType == "iPhone"){
			rightPos.x = Screen.width - gsGuiRight.normal.background.width;
			
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
			
			// meter pos
			meterPos.x = 2;
			meterPos.y = gsGuiLeft.normal.background.height + 4;
		}
		else if(guiType == "iPad"){
			rightPos.x = Screen.width - gsxGuiRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - gsxGuiCenter.normal.background.width/2;
			
			// meter pos
			meterPos.x = 4;
			meterPos.y = gsxGuiLeft.normal.background.height + 8;
		}
		else{
			rightPos.x = Screen.width - imgStyleRight.normal.background.width;
			
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
			
			// meter pos
			meterPos.x = 2;
			meterPos.y = imgStyleLeft.normal.background.height + 4;
		}

	}
	
	/// <summary>
	/// Same resets as RoundComplete; gameOverGUI then raises the centre panel to gameoverY instead,
	/// which leaves room for three stacked buttons.
	/// </summary>
	void GameOver(){
		// corner gui positions
		leftPos.x = 0;
		leftPos.y = 0;
		rightPos.y = 0;
		centerPos.y = Screen.height;
		transRectAlpha = 0;
		
		if(guiType == "iPhone"){
			rightPos.x = Screen.width - gsGuiRight.normal.background.width;
			
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
			
			// meter pos
			meterPos.x = 2;
			meterPos.y = gsGuiLeft.normal.background.height + 4;
		}
		else if(guiType == "iPad"){
			rightPos.x = Screen.width - gsxGuiRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - gsxGuiCenter.normal.background.width/2;
			
			// meter pos
			meterPos.x = 4;
			meterPos.y = gsxGuiLeft.normal.background.height + 8;
		}
		else{
			rightPos.x = Screen.width - imgStyleRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
			
			// meter pos
			meterPos.x = 2;
			meterPos.y = imgStyleLeft.normal.background.height + 4;
		}
		
	}
	
	/// <summary>
	/// Parks the corners and the centre panel when the first bonus game starts. Unlike RoundStart
	/// it leaves meterPos and transRectAlpha alone, so the overlay alpha carries over from whatever
	/// routine set it last.
	/// </summary>
	void BonusFTStart(){
		// corner gui positions
		leftPos.x = 0;
		leftPos.y = 0;
		rightPos.y = 0;
		centerPos.y = Screen.height;
		
		if(guiType == "iPhone"){
			rightPos.x = Screen.width - gsGuiRight.normal.background.width;
			
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}
		else if(guiType == "iPad"){
			rightPos.x = Screen.width - gsxGuiRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - gsxGuiCenter.normal.background.width/2;
		}
		else{
			rightPos.x = Screen.width - imgStyleRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}

	}
	
	/// <summary>
	/// Parks the centre panel below the screen, horizontally centred, for bonusFTEndGUI to raise;
	/// the corner positions keep the values BonusFTStart gave them, since bonusFTPlayGUI never
	/// moves them.
	/// </summary>
	void BonusFTEnd(){
		centerPos.x = Screen.width/2 - (293);
		centerPos.y = Screen.height;
		
		if(guiType == "iPhone"){
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}
		else if(guiType == "iPad"){
			centerPos.x = Screen.width/2 - gsxGuiCenter.normal.background.width/2;
		}
		else{
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}

	}
	
	/// <summary>
	/// Mirror of BonusFTStart for the note bonus game, whose HUD is drawn by createCornerPiccGUIs.
	/// </summary>
	void BonusPiccStart(){
		// corner gui positions
		leftPos.x = 0;
		leftPos.y = 0;
		rightPos.y = 0;
		centerPos.y = Screen.height;
		
		if(guiType == "iPhone"){
			rightPos.x = Screen.width - gsGuiRight.normal.background.width;
			
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}
		else if(guiType == "iPad"){
			rightPos.x = Screen.width - gsxGuiRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - gsxGuiCenter.normal.background.width/2;
		}
		else{
			rightPos.x = Screen.width - imgStyleRight.normal.background.width;
			// Center GUI pos
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}

	}
	
	/// <summary>
	/// Mirror of BonusFTEnd; bonusPiccEndGUI then raises the panel to roundCompleteY and shows it
	/// with the bonus wording.
	/// </summary>
	void BonusPiccEnd(){
		centerPos.x = Screen.width/2 - (293);
		centerPos.y = Screen.height;
		
		if(guiType == "iPhone"){
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}
		else if(guiType == "iPad"){
			centerPos.x = Screen.width/2 - gsxGuiCenter.normal.background.width/2;
		}
		else{
			centerPos.x = Screen.width/2 - imgStyleCenter.normal.background.width/2;
		}

	}
	
	/// <summary>
	/// Unity calls this for every GUI event, so drawing and button checks run on each call rather
	/// than once per frame. In third-person view the first chain covers gameplay, pause, fades and
	/// bonus modes, then separate checks cover the main menu, its overlays, tutorials, name entry
	/// and leaderboard; each mode string matches at most one branch overall, so at most one routine
	/// runs. In first-person view only fades and a plain score label are drawn.
	/// </summary>
	void OnGUI () {
		if(!MasterManager.isFirstPerson){
			// whistle shares the running HUD with run; the pause button inside that HUD only
			// appears in run.
			if(MasterManager.mode == "run" || MasterManager.mode == "whistle"){
				runGUI();
			}
			else if(MasterManager.mode == "flip"){
				flipGUI();
			}
			else if(MasterManager.mode == "gameover"){
				gameOverGUI();
			}
			else if(MasterManager.mode == "roundComplete"){
				roundCompleteGUI();
			}
			else if(MasterManager.mode == "pause"){
				pauseGUI();
			}
			else if(MasterManager.mode == "bonusFTPause" || MasterManager.mode == "bonusPiccPause"){
				// Pause during either bonus game passes true so the Resume button calls the bonus
				// resume path.
				pauseGUI(true);
			}
			else if(MasterManager.mode.StartsWith("fadeOut")){
				fadeOutGUI();
			}
			else if(MasterManager.mode.StartsWith("fadeIn")){
				fadeInGUI();
			}
			else if(MasterManager.mode == "bonusFTWait" || MasterManager.mode == "bonusFTPlay"){
				bonusFTPlayGUI();
			}
			else if(MasterManager.mode == "bonusFTEnd"){
				bonusFTEndGUI();
			}
			else if(MasterManager.mode == "bonusPiccWait" || MasterManager.mode == "bonusPiccPlay"){
				bonusPiccPlayGUI();
			}
			else if(MasterManager.mode == "bonusPiccEnd"){
				bonusPiccEndGUI();
			}
			
			// A separate if, yet it cannot clash with the chain above because no gameplay mode
			// equals mainMenu.
			if(MasterManager.mode == "mainMenu"){
				mainMenuGUI();
			}
			
			// Overlay screens drawn on top of the menu; each In mode raises the overlay alpha and
			// each Out mode lowers it.
			if(MasterManager.mode == "scheduleIn"){
				scheduleInGUI();
			}
			else if(MasterManager.mode == "statsIn"){
				statsInGUI();
			}
			else if(MasterManager.mode == "lyricsIn"){
				lyricsInGUI();
			}
			else if(MasterManager.mode == "creditsIn"){
				creditsInGUI();
			}
			else if(MasterManager.mode == "scheduleOut"){
				scheduleOutGUI();
			}
			else if(MasterManager.mode == "statsOut"){
				statsOutGUI();
			}
			else if(MasterManager.mode == "lyricsOut"){
				lyricsOutGUI();
			}
			else if(MasterManager.mode == "creditsOut"){
				creditsOutGUI();
			}
			else if(MasterManager.mode == "howToPlayRun"){
				howToPlayRunGUI();
			}
			else if(MasterManager.mode == "howToPlayFT"){
				howToPlayFTGUI();
			}
			else if(MasterManager.mode == "howToPlayPicc"){
				howToPlayPiccGUI();
			}
			else if(MasterManager.mode == "inputID"){
				inputIDGUI();
			}
			else if(MasterManager.mode == "loadLeaderboard"){
				loadLeaderboardGUI();
			}
			else if(MasterManager.mode == "showLeaderboard"){
				showLeaderboardGUI();
			}
		}
		else{
			if(MasterManager.mode.StartsWith("fadeOut")){
				fadeOutGUI();
			}
			else if(MasterManager.mode.StartsWith("fadeIn")){
				fadeInGUI();
			}
			else if(MasterManager.mode == "whistle" || MasterManager.mode == "run" || MasterManager.mode == "flip"){
				// First-person view draws only this label, with the score rounded to the nearest
				// whole number: 123.6 shows as 124.
				GUI.Label(new Rect(2, 2, 168, 28), "Score: " + Mathf.Round(MasterManager.currentScore).ToString(), textStyle1);
			}
			else if(MasterManager.mode == "roundComplete"){
				// At round complete the label shows the score already multiplied: 120 with a
				// multiplier of 1.5 displays 180.
				GUI.Label(new Rect(2, 2, 168, 28), "Score: " + Mathf.Round(MasterManager.currentScore * MasterManager.multiplier).ToString(), textStyle1);
			}
		}
	}
	
	/// <summary>
	/// Running HUD: corner panels and jump meter, plus a points strip while DrumMajorRun.behavior
	/// is "jumping" and at least one footballer has been jumped. The strip lists one award per
	/// footballer, ten times its position: with numFootballersJumped at 3 the text is +10+20+30.
	/// </summary>
	void runGUI(){
		createCornerGUIs();
		createJumpMeter();

		if(DrumMajorRun.behavior == "jumping" && DrumMajorRun.numFootballersJumped > 0){
			string tempString = string.Empty;
			for(int i = 1; i <= DrumMajorRun.numFootballersJumped; i++){
				tempString += "+" + (i * 10).ToString();
			}
			
			// iPhone and iPad place the strip at the horizontal centre, just below the height of
			// the left panel; the default layout puts it 10 px above the screen bottom.
			if(guiType == "iPhone"){
				GUI.Box(new Rect(Screen.width/2 - imgStyleJumpPoints.normal.background.width/2, gsGuiLeft.normal.background.height, imgStyleJumpPoints.normal.background.width, imgStyleJumpPoints.normal.background.height), tempString, imgStyleJumpPoints);
			}
			else if(guiType == "iPad"){
				GUI.Box(new Rect(Screen.width/2 - gsxJumpScoreBack.normal.background.width/2, gsxGuiLeft.normal.background.height, gsxJumpScoreBack.normal.background.width, gsxJumpScoreBack.normal.background.height), tempString, gsxJumpScoreBack);
			}
			else{
				GUI.Box(new Rect(Screen.width/2 - imgStyleJumpPoints.normal.background.width/2, Screen.height - imgStyleJumpPoints.normal.background.height - 10, imgStyleJumpPoints.normal.background.width, imgStyleJumpPoints.normal.background.height), tempString, imgStyleJumpPoints);
			}
		}
	}
	
	/// <summary>
	/// Keeps the running HUD on screen and, once isReadyToFlip is true, slides the flip prompt up
	/// from dafPos.y (Screen.height after RoundStart) at guiSpeed until it rests a fixed distance
	/// above the bottom: 122 px on iPhone, 234 on iPad, 92 by default. dafPos is only reset by
	/// RoundStart, so the prompt stays at rest for later calls in the same round.
	/// </summary>
	void flipGUI(){
		createCornerGUIs();
		createJumpMeter();
		
		if(isReadyToFlip){
			// On a 640 px iPhone screen at 1200 px/s the prompt reaches its 518 px rest after
			// about 0.1 s of accumulated delta.
			dafPos.y -= guiSpeed * Time.deltaTime;
			if(guiType == "iPhone"){
				if(dafPos.y < Screen.height - 122){
					dafPos.y = Screen.height - 122;
				}
				GUI.Box(new Rect(dafPos.x, dafPos.y, gsDoAFlip.normal.background.width, gsDoAFlip.normal.background.height), string.Empty, gsDoAFlip);
			}
			else if(guiType == "iPad"){
				if(dafPos.y < Screen.height - 234){
					dafPos.y = Screen.height - 234;
				}
				GUI.Box(new Rect(dafPos.x, dafPos.y, gsxDoAFlip.normal.background.width, gsxDoAFlip.normal.background.height), string.Empty, gsxDoAFlip);
			}
			else{
				if(dafPos.y < Screen.height - 92){
					dafPos.y = Screen.height - 92;
				}
				GUI.Box(new Rect(dafPos.x, dafPos.y, imgStyleDAF.normal.background.width, imgStyleDAF.normal.background.height), string.Empty, imgStyleDAF);
			}
		}
	}
	
	/// <summary>
	/// Game-over transition: each call pushes the left panel and meter left and the right panel
	/// right by the same step, and raises the centre panel until it clamps at gameoverY. The panel
	/// is drawn on every call, clamped or not.
	/// </summary>
	void gameOverGUI(){
		leftPos.x -= guiSpeed * Time.deltaTime;
		rightPos.x += guiSpeed * Time.deltaTime;
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		// Only the right panel's left edge is tested; both corners move at the same speed, so once
		// that edge passes Screen.width the corners and meter stop being drawn altogether.
		if(rightPos.x < Screen.width){
			createCornerGUIs();
			createJumpMeter();
		}
		
		centerPos.y -= guiSpeed * Time.deltaTime;
		if(centerPos.y < gameoverY){
			centerPos.y = gameoverY;
		}
	
		createGameOverGUI();
	}
	
	/// <summary>
	/// Same slide as gameOverGUI, but the centre panel rests at roundCompleteY and shows the round
	/// summary with its single Continue button.
	/// </summary>
	void roundCompleteGUI(){
		leftPos.x -= guiSpeed * Time.deltaTime;
		rightPos.x += guiSpeed * Time.deltaTime;
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		if(rightPos.x < Screen.width){
			createCornerGUIs();
			createJumpMeter();
		}
		
		centerPos.y -= guiSpeed * Time.deltaTime;
		if(centerPos.y < roundCompleteY){
			centerPos.y = roundCompleteY;
		}
		
		createRoundCompleteGUI();
	}
	
	/// <summary>
	/// isBonus only changes what the Resume button calls.
	/// </summary>
	void pauseGUI(bool isBonus = false){
		createPauseGUI(isBonus);
	}
	
	/// <summary>
	/// Draws the screen being left at full opacity, then a full-screen overlay whose alpha rises by
	/// fadeSpeed * Time.deltaTime per call, clamped at 1; the panel underneath is chosen from the
	/// mode suffix. In VR mode only the overlay is drawn. A 0.016 s delta adds 0.016 to the alpha.
	/// </summary>
	void fadeOutGUI(){
		// GUI.color tints everything drawn after it until changed, so it is reset to opaque white
		// before drawing the underlying screen.
		GUI.color = new Color(1,1,1,1);
		if(!MasterManager.isVR){
			if(MasterManager.mode == "fadeOutNextRound"){
				createRoundCompleteGUI();
			}
			else if(MasterManager.mode == "fadeOutPlayAgain" || MasterManager.mode == "fadeOutMainMenu_GameOver"){
				createGameOverGUI();
			}
			else if(MasterManager.mode == "fadeOutMainMenu_Play"){
				createMainMenu();
			}
			else if(MasterManager.mode == "fadeOutStartOver" || MasterManager.mode == "fadeOutPauseMainMenu"){
				createPauseGUI();
			}
			else if(MasterManager.mode == "fadeOutBonusNextRound"){
				// Bonus transitions reuse the round summary with the bonus wording.
				createRoundCompleteGUI(true);
			}
		}
		transRectAlpha += fadeSpeed * Time.deltaTime;
		if(transRectAlpha > 1){
			transRectAlpha = 1;
		}
		// The overlay is drawn last so it covers everything drawn earlier in this call.
		GUI.color = new Color(1,1,1,transRectAlpha);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
	}
	
	/// <summary>
	/// Reverse of fadeOutGUI: draws the screen being entered, then the overlay with alpha falling
	/// by fadeSpeed per second, clamped at 0, so the screen appears from under it. GameStart and
	/// RoundStart set the alpha to 1 beforehand, so these fades begin fully covered.
	/// </summary>
	void fadeInGUI(){
		GUI.color = new Color(1,1,1,1);
		if(!MasterManager.isVR){
			if(MasterManager.mode == "fadeInNewRound"){
				createCornerGUIs();
				createJumpMeter();
			}
			else if(MasterManager.mode == "fadeInMainMenu"){
				createMainMenu();
			}
			else if(MasterManager.mode == "fadeInBonusFT"){
				createCornerFTGUIs();
			}
			else if(MasterManager.mode == "fadeInBonusPicc"){
				createCornerPiccGUIs();
			}
		}
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		if(transRectAlpha < 0){
			transRectAlpha = 0;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
	}
	
	void mainMenuGUI(){
		createMainMenu();
	}
	
	/// <summary>
	/// The menu stays drawn underneath while the schedule overlay fades in: alpha rises from the 0
	/// set by the Schedule button towards 1 over one second, and the backdrop and text are tinted
	/// with it.
	/// </summary>
	void scheduleInGUI(){
		createMainMenu();
		
		transRectAlpha += fadeSpeed * Time.deltaTime;
		if(transRectAlpha > 1){
			transRectAlpha = 1;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		
		createScheduleGUI();
	}
	
	/// <summary>
	/// Same steps with the alpha falling; at 0 the overlay is invisible but keeps being drawn until
	/// the mode changes elsewhere.
	/// </summary>
	void scheduleOutGUI(){
		createMainMenu();
		
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		if(transRectAlpha < 0){
			transRectAlpha = 0;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		
		createScheduleGUI();
	}

	/// <summary>
	/// Draws the translucent backdrop, header, both columns and footer with whatever GUI.color the
	/// caller set, so the caller controls the fade. The second column starts 200 px right of the
	/// first on iPhone: on a 1136 px wide screen they start at x 268 and 468.
	/// </summary>
	void createScheduleGUI(){
		if(guiType == "iPhone"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 50, Screen.width, Screen.height), scheduleTop, textStyle14);
			GUI.Label(new Rect(Screen.width/2-300, 180, Screen.width, Screen.height), schedule1, textStyle13iPhone);
			GUI.Label(new Rect(Screen.width/2-100, 180, Screen.width, Screen.height), schedule2, textStyle13iPhone);
			GUI.Label(new Rect(0, Screen.height - 100, Screen.width, Screen.height), scheduleBottom, textStyle14);
		}
		else if(guiType == "iPad"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 100, Screen.width, Screen.height), scheduleTop, textStyle14iPad);
			GUI.Label(new Rect(Screen.width/2-600, 360, Screen.width, Screen.height), schedule1, textStyle13iPad);
			GUI.Label(new Rect(Screen.width/2-200, 360, Screen.width, Screen.height), schedule2, textStyle13iPad);
			GUI.Label(new Rect(0, Screen.height - 200, Screen.width, Screen.height), scheduleBottom, textStyle14iPad);
		}
		else{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 50, Screen.width, Screen.height), scheduleTop, textStyle14);
			GUI.Label(new Rect(Screen.width/2-200, 180, Screen.width, Screen.height), schedule1, textStyle13);
			GUI.Label(new Rect(Screen.width/2-50, 180, Screen.width, Screen.height), schedule2, textStyle13);
			GUI.Label(new Rect(0, 540, Screen.width, Screen.height), scheduleBottom, textStyle14);
		}
	}
	
	/// <summary>
	/// Like scheduleInGUI, but also rebuilds stats2 from Progress on each call so the values shown
	/// are always current.
	/// </summary>
	void statsInGUI(){
		createMainMenu();
		
		transRectAlpha += fadeSpeed * Time.deltaTime;
		if(transRectAlpha > 1){
			transRectAlpha = 1;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		// Five values joined with blank lines so they land on the same rows as the five captions
		// in stats1; with bestScore 1200 and gamesPlayed 8, 1200 sits on the first row and 8 on
		// the ninth text line, beside their captions.
		stats2 = Progress.bestScore + "\n\n" + Progress.pointsAccumulated + "\n\n" + Progress.highestRound + "\n\n" + Progress.totalYardsRun + "\n\n" + Progress.gamesPlayed;
		
		createStatsGUI();
	}
	
	void statsOutGUI(){
		createMainMenu();
		
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		if(transRectAlpha < 0){
			transRectAlpha = 0;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		stats2 = Progress.bestScore + "\n\n" + Progress.pointsAccumulated + "\n\n" + Progress.highestRound + "\n\n" + Progress.totalYardsRun + "\n\n" + Progress.gamesPlayed;
		
		createStatsGUI();
	}
	
	/// <summary>
	/// Both columns are drawn into the same rectangle, centred on the screen (540 px wide on
	/// iPhone, 1080 on iPad, 360 by default); their two styles decide how captions and values sit
	/// across that width.
	/// </summary>
	void createStatsGUI(){
		if(guiType == "iPhone"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 100, Screen.width, Screen.height), "Stats", textStyle14);
			GUI.Label(new Rect(Screen.width/2 - 270, 180, 540, Screen.height), stats1, textStyle16iPhone);
			GUI.Label(new Rect(Screen.width/2 - 270, 180, 540, Screen.height), stats2, textStyle17iPhone);
		}
		else if(guiType == "iPad"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 200, Screen.width, Screen.height), "Stats", textStyle14iPad);
			GUI.Label(new Rect(Screen.width/2 - 540, 360, 1080, Screen.height), stats1, textStyle16iPad);
			GUI.Label(new Rect(Screen.width/2 - 540, 360, 1080, Screen.height), stats2, textStyle17iPad);
		}
		else{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 100, Screen.width, Screen.height), "Stats", textStyle14);
			GUI.Label(new Rect(Screen.width/2 - 180, 180, 360, Screen.height), stats1, textStyle16);
			GUI.Label(new Rect(Screen.width/2 - 180, 180, 360, Screen.height), stats2, textStyle17);
		}
	}
	
	/// <summary>
	/// Fades in the lyric page picked by MasterManager.lyricsIndex over the menu, with the same
	/// alpha handling as the schedule overlay.
	/// </summary>
	void lyricsInGUI(){
		createMainMenu();
		
		transRectAlpha += fadeSpeed * Time.deltaTime;
		if(transRectAlpha > 1){
			transRectAlpha = 1;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		
		createLyricsGUI();
	}
	
	void lyricsOutGUI(){
		createMainMenu();
		
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		if(transRectAlpha < 0){
			transRectAlpha = 0;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		
		createLyricsGUI();
	}
	
	/// <summary>
	/// Each page is one full-screen label whose layout comes entirely from the style. The index is
	/// read on every call, so changing MasterManager.lyricsIndex switches pages immediately.
	/// </summary>
	void createLyricsGUI(){
		if(guiType == "iPhone"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), lyrics[MasterManager.lyricsIndex], textStyle15iPhone);
		}
		else if(guiType == "iPad"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), lyrics[MasterManager.lyricsIndex], textStyle15iPad);
		}
		else{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), lyrics[MasterManager.lyricsIndex], textStyle15);
		}
	}
	
	/// <summary>
	/// Same fade as the other overlays, showing the fixed credits text.
	/// </summary>
	void creditsInGUI(){
		createMainMenu();
		
		transRectAlpha += fadeSpeed * Time.deltaTime;
		if(transRectAlpha > 1){
			transRectAlpha = 1;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		
		createCreditsGUI();
	}
	
	void creditsOutGUI(){
		createMainMenu();
		
		transRectAlpha -= fadeSpeed * Time.deltaTime;
		if(transRectAlpha < 0){
			transRectAlpha = 0;
		}
		GUI.color = new Color(1,1,1,transRectAlpha);
		
		createCreditsGUI();
	}
	
	void createCreditsGUI(){
		if(guiType == "iPhone"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), credits, textStyle15iPhone);
		}
		else if(guiType == "iPad"){
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), credits, textStyle15iPad);
		}
		else{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), credits, textStyle15);
		}
	}
	
	/// <summary>
	/// Tutorial overlay for the running game. On touch layouts it draws two dashed lines at 35% and
	/// 65% of the width, marking three touch zones whose labels sit at 60% of the height; the
	/// default layout instead shows one instruction image centred on screen with a keyboard prompt.
	/// </summary>
	void howToPlayRunGUI(){
		if(guiType == "iPhone"){
			// bg
			GUI.color = new Color(1,1,1,0.5f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			// lane stripes
			float dashHeight = 10.0f;
			// Each 20 px step draws a 10 px dash and leaves a 10 px gap, from y 40 up to 40 px
			// short of the bottom: on a 640 px screen that is dashes at 40, 60, ... 580, 28 in
			// all.
			for(float i = 40; i < Screen.height - 40; i += (dashHeight * 2)){
				GUI.Box(new Rect(Screen.width * 0.35f, i, 2, dashHeight), string.Empty, gsWhite);
			}
			for(float i = 40; i < Screen.height - 40; i += (dashHeight * 2)){
				GUI.Box(new Rect(Screen.width * 0.65f, i, 2, dashHeight), string.Empty, gsWhite);
			}
			
			// text
			GUI.Label(new Rect(0, Screen.height * 0.6f, Screen.width * 0.35f, 52), "Touch to\nMove Left", textStyle18iPhone);
			// The three label rectangles are 35%, 30% and 35% wide, matching the areas the dashed
			// lines mark off.
			GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.6f, Screen.width * 0.3f, 52), "Touch to\nJump", textStyle18iPhone);
			GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.35f, 52), "Touch to\nMove Right", textStyle18iPhone);
			GUI.Label(new Rect(0, Screen.height - 36, Screen.width, 32), "- touch anywhere to begin -", textStyle18iPhone);
			
		}
		else if(guiType == "iPad"){
			// bg
			GUI.color = new Color(1,1,1,0.5f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			// lane stripes
			float dashHeight = 10.0f;
			for(float i = 80; i < Screen.height - 80; i += (dashHeight * 2)){
				GUI.Box(new Rect(Screen.width * 0.35f, i, 2, dashHeight), string.Empty, gsWhite);
			}
			for(float i = 80; i < Screen.height - 80; i += (dashHeight * 2)){
				GUI.Box(new Rect(Screen.width * 0.65f, i, 2, dashHeight), string.Empty, gsWhite);
			}
			
			// text
			GUI.Label(new Rect(0, Screen.height * 0.6f, Screen.width * 0.35f, 104), "Touch to\nMove Left", textStyle18iPad);
			GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.6f, Screen.width * 0.3f, 104), "Touch to\nJump", textStyle18iPad);
			GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.35f, 104), "Touch to\nMove Right", textStyle18iPad);
			GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- touch anywhere to begin -", textStyle18iPad);
			
		}
		else{
			// bg
			GUI.color = new Color(1,1,1,0.7f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			GUI.Box(new Rect(Screen.width/2 - imgNormalHowToPlay.normal.background.width/2, Screen.height/2 - imgNormalHowToPlay.normal.background.height/2, imgNormalHowToPlay.normal.background.width, imgNormalHowToPlay.normal.background.height), string.Empty, imgNormalHowToPlay);
			
			GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- press any key to begin -", textStyle18iPhone);
		}
	}
	
	/// <summary>
	/// Tutorial for the first bonus game: one dashed line splits the screen into halves, each
	/// labelled as a juggle zone; the default layout shows its own image instead.
	/// </summary>
	void howToPlayFTGUI(){
		if(guiType == "iPhone"){
			// bg
			GUI.color = new Color(1,1,1,0.5f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			// lane stripes
			float dashHeight = 10.0f;
			for(float i = 40; i < Screen.height - 40; i += (dashHeight * 2)){
				GUI.Box(new Rect(Screen.width * 0.5f, i, 2, dashHeight), string.Empty, gsWhite);
			}
			
			// text
			GUI.Label(new Rect(0, Screen.height * 0.6f, Screen.width * 0.5f, 52), "Touch to\nJuggle", textStyle18iPhone);
			GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.6f, Screen.width * 0.5f, 52), "Touch to\nJuggle", textStyle18iPhone);
			GUI.Label(new Rect(0, Screen.height - 36, Screen.width, 32), "- touch anywhere to begin -", textStyle18iPhone);
		}
		else if(guiType == "iPad"){
			// bg
			GUI.color = new Color(1,1,1,0.5f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			// lane stripes
			float dashHeight = 10.0f;
			for(float i = 80; i < Screen.height - 80; i += (dashHeight * 2)){
				GUI.Box(new Rect(Screen.width * 0.5f, i, 2, dashHeight), string.Empty, gsWhite);
			}
			
			// text
			GUI.Label(new Rect(0, Screen.height * 0.6f, Screen.width * 0.5f, 104), "Touch to\nJuggle", textStyle18iPad);
			GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.6f, Screen.width * 0.5f, 104), "Touch to\nJuggle", textStyle18iPad);
			GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- touch anywhere to begin -", textStyle18iPad);
		}
		else{
			// bg
			GUI.color = new Color(1,1,1,0.7f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);

			GUI.Box(new Rect(Screen.width/2 - imgBonusFTHowToPlay.normal.background.width/2, Screen.height/2 - imgBonusFTHowToPlay.normal.background.height/2, imgBonusFTHowToPlay.normal.background.width, imgBonusFTHowToPlay.normal.background.height), string.Empty, imgBonusFTHowToPlay);

			GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- press any key to begin -", textStyle18iPhone);
		}
	}
	
	/// <summary>
	/// Tutorial for the note bonus game: draws three targets at the lane positions in
	/// MasterManager.piccNoteLanes, each centred vertically at 75% of the screen height, with a
	/// caption above them. The default layout uses a separate arrow target per lane and a keyboard
	/// caption.
	/// </summary>
	void howToPlayPiccGUI(){
		if(guiType == "iPhone"){
			// bg
			GUI.color = new Color(1,1,1,0.8f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			// piccNoteLanes values are used as left edges here, while displayPiccNotes centres
			// notes at the lane value plus 60 px (120 on iPad).
			GUI.Box(new Rect(MasterManager.piccNoteLanes[0], Screen.height * 0.75f - gsPiccTarget.normal.background.height/2, gsPiccTarget.normal.background.width, gsPiccTarget.normal.background.height), string.Empty, gsPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[1], Screen.height * 0.75f - gsPiccTarget.normal.background.height/2, gsPiccTarget.normal.background.width, gsPiccTarget.normal.background.height), string.Empty, gsPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[2], Screen.height * 0.75f - gsPiccTarget.normal.background.height/2, gsPiccTarget.normal.background.width, gsPiccTarget.normal.background.height), string.Empty, gsPiccTarget);
			
			// text
			GUI.Label(new Rect(0, Screen.height * 0.75f - gsPiccTarget.normal.background.height/2 - 64, Screen.width, 52), "Touch the circles\nwhen notes enter", textStyle18iPhone);
			GUI.Label(new Rect(0, Screen.height - 36, Screen.width, 32), "- touch anywhere to begin -", textStyle18iPhone);
		}
		else if(guiType == "iPad"){
			// bg
			GUI.color = new Color(1,1,1,0.8f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			GUI.Box(new Rect(MasterManager.piccNoteLanes[0], Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2, gsxPiccTarget.normal.background.width, gsxPiccTarget.normal.background.height), string.Empty, gsxPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[1], Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2, gsxPiccTarget.normal.background.width, gsxPiccTarget.normal.background.height), string.Empty, gsxPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[2], Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2, gsxPiccTarget.normal.background.width, gsxPiccTarget.normal.background.height), string.Empty, gsxPiccTarget);
			
			// text
			GUI.Label(new Rect(MasterManager.piccNoteLanes[1] + 120 - Screen.width/2, Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2 - 128, Screen.width, 104), "Touch the circles\nwhen notes enter", textStyle18iPad);
			GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- touch anywhere to begin -", textStyle18iPad);
		}
		else{
			// bg
			GUI.color = new Color(1,1,1,0.8f);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
			GUI.color = new Color(1,1,1,1);
			
			GUI.Box(new Rect(MasterManager.piccNoteLanes[0], Screen.height * 0.75f - gsPiccTargetLeft.normal.background.height/2, gsPiccTargetLeft.normal.background.width, gsPiccTargetLeft.normal.background.height), string.Empty, gsPiccTargetLeft);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[1], Screen.height * 0.75f - gsPiccTargetDown.normal.background.height/2, gsPiccTargetDown.normal.background.width, gsPiccTargetDown.normal.background.height), string.Empty, gsPiccTargetDown);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[2], Screen.height * 0.75f - gsPiccTargetRight.normal.background.height/2, gsPiccTargetRight.normal.background.width, gsPiccTargetRight.normal.background.height), string.Empty, gsPiccTargetRight);
			
			// Same centring trick with the default 60 px lane offset.
			GUI.Label(new Rect(MasterManager.piccNoteLanes[1] + 60 - Screen.width/2, Screen.height * 0.75f - gsPiccTarget.normal.background.height/2 - 128, Screen.width, 104), "press the arrow keys when\nnotes enter the circles", textStyle18iPhone);
			GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- press any key to begin -", textStyle18iPhone);
		}
	}
	
	/// <summary>
	/// Both bonusFTWait and bonusFTPlay only show the bonus HUD.
	/// </summary>
	void bonusFTPlayGUI(){
		// corner gui
		createCornerFTGUIs();
	}
	
	/// <summary>
	/// End of the first bonus game: the same sideways slide-out as roundCompleteGUI, with the timer
	/// HUD instead of the running HUD, and the summary in bonus wording rising to roundCompleteY.
	/// </summary>
	void bonusFTEndGUI(){
		leftPos.x -= guiSpeed * Time.deltaTime;
		rightPos.x += guiSpeed * Time.deltaTime;
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		if(rightPos.x < Screen.width){
			createCornerFTGUIs();
		}
		
		centerPos.y -= guiSpeed * Time.deltaTime;
		// roundCompleteY fits here because the bonus summary also carries a single Continue
		// button.
		if(centerPos.y < roundCompleteY){
			centerPos.y = roundCompleteY;
		}
		
		createRoundCompleteGUI(true);
	}
	
	void bonusPiccPlayGUI(){
		// corner gui
		createCornerPiccGUIs();
	}
	
	/// <summary>
	/// Same as bonusFTEndGUI for the note game; while the HUD is still on screen,
	/// createCornerPiccGUIs keeps drawing the notes and targets too.
	/// </summary>
	void bonusPiccEndGUI(){
		leftPos.x -= guiSpeed * Time.deltaTime;
		rightPos.x += guiSpeed * Time.deltaTime;
		meterPos.x -= guiSpeed * Time.deltaTime;
		
		if(rightPos.x < Screen.width){
			createCornerPiccGUIs();
		}
		
		centerPos.y -= guiSpeed * Time.deltaTime;
		if(centerPos.y < roundCompleteY){
			centerPos.y = roundCompleteY;
		}
		
		createRoundCompleteGUI(true);
	}
	

	#region GUIs
	/// <summary>
	/// Draws the left score panel and the right round panel at the current leftPos.x and
	/// rightPos.x. Each caption and its value share one rectangle with different styles, so the
	/// value's place comes from its style rather than an offset. The pause button appears only in
	/// run mode, so it is absent during whistle, flip and the transitions that reuse this HUD.
	/// </summary>
	void createCornerGUIs(){
		if(guiType == "iPhone"){
			// left
			GUI.Box(new Rect(leftPos.x, 0, gsGuiLeft.normal.background.width, gsGuiLeft.normal.background.height), string.Empty, gsGuiLeft);
			GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), "Score: ", textStyle1iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 32, 230, 34), "Total: ", textStyle1iPhone);
			// isWhiteout only changes the displayed text here; the score value itself is not
			// doubled in this class.
			if(MasterManager.isWhiteout){
				GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), Mathf.Round(MasterManager.currentScore).ToString() + "x 2", textStyle2iPhone);
			}
			else{
				GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2iPhone);
			}
			GUI.Label(new Rect(leftPos.x + 4, 32, 230, 34), MasterManager.totalScore.ToString(), textStyle2iPhone);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, gsGuiRight.normal.background.width, gsGuiRight.normal.background.height), string.Empty, gsGuiRight);
			GUI.Label(new Rect(rightPos.x + 10, 2, 200, 22), "Round", textStyle3iPhone);
			GUI.Label(new Rect(rightPos.x + 10, 24, 200, 40), MasterManager.numRounds.ToString(), textStyle4iPhone);
			if(MasterManager.mode == "run"){
				// The pause button hugs the right panel's inner edge: panel x plus panel width
				// minus button width minus a 4 px margin; on iPad the margin is 8.
				if(GUI.Button(new Rect(rightPos.x + gsGuiRight.normal.background.width - gsPauseBtn.normal.background.width - 4, 4, gsPauseBtn.normal.background.width, gsPauseBtn.normal.background.height), string.Empty, gsPauseBtn)){
					GameEventManager.TriggerPause();
				}
			}
		}
		else if(guiType == "iPad"){
			// left
			GUI.Box(new Rect(leftPos.x, 0, gsxGuiLeft.normal.background.width, gsxGuiLeft.normal.background.height), string.Empty, gsxGuiLeft);
			GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), "Score: ", textStyle1iPad);
			GUI.Label(new Rect(leftPos.x + 8, 64, 460, 68), "Total: ", textStyle1iPad);
			if(MasterManager.isWhiteout){
				GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), Mathf.Round(MasterManager.currentScore).ToString() + " x 2", textStyle2iPad);
			}
			else{
				GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2iPad);
			}
			GUI.Label(new Rect(leftPos.x + 8, 64, 460, 68), MasterManager.totalScore.ToString(), textStyle2iPad);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, gsxGuiRight.normal.background.width, gsxGuiRight.normal.background.height), string.Empty, gsxGuiRight);
			GUI.Label(new Rect(rightPos.x + 20, 6, 400, 44), "Round", textStyle3iPad);
			GUI.Label(new Rect(rightPos.x + 20, 50, 400, 80), MasterManager.numRounds.ToString(), textStyle4iPad);
			if(MasterManager.mode == "run"){
				if(GUI.Button(new Rect(rightPos.x + gsxGuiRight.normal.background.width - gsxPauseBtn.normal.background.width - 8, 8, gsxPauseBtn.normal.background.width, gsxPauseBtn.normal.background.height), string.Empty, gsxPauseBtn)){
					GameEventManager.TriggerPause();
				}
			}
		}
		else{
			// left
			GUI.Box(new Rect(leftPos.x, 0, imgStyleLeft.normal.background.width, imgStyleLeft.normal.background.height), string.Empty, imgStyleLeft);
			GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), "Score: ", textStyle1);
			GUI.Label(new Rect(leftPos.x + 4, 26, 168, 28), "Total: ", textStyle1);
			if(MasterManager.isWhiteout){
				GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), Mathf.Round(MasterManager.currentScore).ToString() + " x 2", textStyle2);
			}
			else{
				GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2);
			}
			GUI.Label(new Rect(leftPos.x + 4, 26, 168, 28), MasterManager.totalScore.ToString(), textStyle2);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, imgStyleRight.normal.background.width, imgStyleRight.normal.background.height), string.Empty, imgStyleRight);
			GUI.Label(new Rect(rightPos.x + 7, 2, 170, 20), "Round", textStyle3);
			GUI.Label(new Rect(rightPos.x + 7, 20, 170, 36), MasterManager.numRounds.ToString(), textStyle4);
			if(MasterManager.mode == "run"){
				// The default layout places the pause button at a fixed 172 px into the right
				// panel instead of measuring the panel.
				if(GUI.Button(new Rect(rightPos.x + 172, 4, imgStylePauseBtn.normal.background.width, imgStylePauseBtn.normal.background.height), string.Empty, imgStylePauseBtn)){
					GameEventManager.TriggerPause();
				}
			}
		}
	}
	
	/// <summary>
	/// HUD for the first bonus game: the same score panel without the whiteout suffix, and a right
	/// panel showing the remaining time instead of the round. The pause button is always drawn but
	/// only acts in bonusFTPlay or bonusFTWait, because this HUD is also drawn while fading in and
	/// sliding out.
	/// </summary>
	void createCornerFTGUIs(){
		if(guiType == "iPhone"){
			// left
			GUI.Box(new Rect(leftPos.x, 0, gsGuiLeft.normal.background.width, gsGuiLeft.normal.background.height), string.Empty, gsGuiLeft);
			GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), "Score: ", textStyle1iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 32, 230, 34), "Total: ", textStyle1iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 32, 230, 34), MasterManager.totalScore.ToString(), textStyle2iPhone);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, gsGuiRight.normal.background.width, gsGuiRight.normal.background.height), string.Empty, gsGuiRight);
			GUI.Label(new Rect(rightPos.x + 10, 2, 200, 22), "Time", textStyle3iPhone);
			// The cast truncates toward zero: 9.7 seconds left shows 9, and 0.4 shows 0.
			GUI.Label(new Rect(rightPos.x + 10, 24, 200, 40), ((int)BonusFTManager.timeLeft).ToString(), textStyle4iPhone);
            if(GUI.Button(new Rect(rightPos.x + gsGuiRight.normal.background.width - gsPauseBtn.normal.background.width - 4, 4, gsPauseBtn.normal.background.width, gsPauseBtn.normal.background.height), string.Empty, gsPauseBtn)){
                if(MasterManager.mode == "bonusFTPlay" || MasterManager.mode == "bonusFTWait"){
                    GameEventManager.TriggerBonusFTPause();
                }
            }
		}
		else if(guiType == "iPad"){
			// left
			GUI.Box(new Rect(leftPos.x, 0, gsxGuiLeft.normal.background.width, gsxGuiLeft.normal.background.height), string.Empty, gsxGuiLeft);
			GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), "Score: ", textStyle1iPad);
			GUI.Label(new Rect(leftPos.x + 8, 64, 460, 68), "Total: ", textStyle1iPad);
			GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2iPad);
			GUI.Label(new Rect(leftPos.x + 8, 64, 460, 68), MasterManager.totalScore.ToString(), textStyle2iPad);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, gsxGuiRight.normal.background.width, gsxGuiRight.normal.background.height), string.Empty, gsxGuiRight);
			GUI.Label(new Rect(rightPos.x + 20, 6, 400, 44), "Time", textStyle3iPad);
			GUI.Label(new Rect(rightPos.x + 20, 50, 400, 80), ((int)BonusFTManager.timeLeft).ToString(), textStyle4iPad);
            if(GUI.Button(new Rect(rightPos.x + gsxGuiRight.normal.background.width - gsxPauseBtn.normal.background.width - 8, 8, gsxPauseBtn.normal.background.width, gsxPauseBtn.normal.background.height), string.Empty, gsxPauseBtn)){
                if(MasterManager.mode == "bonusFTPlay" || MasterManager.mode == "bonusFTWait"){
                    GameEventManager.TriggerBonusFTPause();
                }
            }
		}
		else{
			// left
			GUI.Box(new Rect(leftPos.x, 0, imgStyleLeft.normal.background.width, imgStyleLeft.normal.background.height), string.Empty, imgStyleLeft);
			GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), "Score: ", textStyle1);
			GUI.Label(new Rect(leftPos.x + 4, 26, 168, 28), "Total: ", textStyle1);
			GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2);
			GUI.Label(new Rect(leftPos.x + 4, 26, 168, 28), MasterManager.totalScore.ToString(), textStyle2);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, imgStyleRight.normal.background.width, imgStyleRight.normal.background.height), string.Empty, imgStyleRight);
			GUI.Label(new Rect(rightPos.x + 7, 2, 170, 20), "Time", textStyle3);
			GUI.Label(new Rect(rightPos.x + 7, 20, 170, 36), ((int)BonusFTManager.timeLeft).ToString(), textStyle4);
            if(GUI.Button(new Rect(rightPos.x + 172, 4, imgStylePauseBtn.normal.background.width, imgStylePauseBtn.normal.background.height), string.Empty, imgStylePauseBtn)){
                if(MasterManager.mode == "bonusFTPlay" || MasterManager.mode == "bonusFTWait"){
                    GameEventManager.TriggerBonusFTPause();
                }
            }
		}
	}
	
	/// <summary>
	/// HUD for the note bonus game: notes and targets are drawn first so the corner panels, drawn
	/// after, appear on top of any note passing behind them. The right panel holds only the pause
	/// button, which acts only in bonusPiccPlay or bonusPiccWait.
	/// </summary>
	void createCornerPiccGUIs(){
		displayPiccNotes();
		
		if(guiType == "iPhone"){
			// left
			GUI.Box(new Rect(leftPos.x, 0, gsGuiLeft.normal.background.width, gsGuiLeft.normal.background.height), string.Empty, gsGuiLeft);
			GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), "Score: ", textStyle1iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 32, 230, 34), "Total: ", textStyle1iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 2, 230, 34), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2iPhone);
			GUI.Label(new Rect(leftPos.x + 4, 32, 230, 34), MasterManager.totalScore.ToString(), textStyle2iPhone);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, gsGuiRight.normal.background.width, gsGuiRight.normal.background.height), string.Empty, gsGuiRight);
            if(GUI.Button(new Rect(rightPos.x + gsGuiRight.normal.background.width - gsPauseBtn.normal.background.width - 4, 4, gsPauseBtn.normal.background.width, gsPauseBtn.normal.background.height), string.Empty, gsPauseBtn)){
                if(MasterManager.mode == "bonusPiccPlay" || MasterManager.mode == "bonusPiccWait"){
                    GameEventManager.TriggerBonusPiccPause();
                }
            }
		}
		else if(guiType == "iPad"){
			// left
			GUI.Box(new Rect(leftPos.x, 0, gsxGuiLeft.normal.background.width, gsxGuiLeft.normal.background.height), string.Empty, gsxGuiLeft);
			GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), "Score: ", textStyle1iPad);
			GUI.Label(new Rect(leftPos.x + 8, 64, 460, 68), "Total: ", textStyle1iPad);
			GUI.Label(new Rect(leftPos.x + 8, 4, 460, 68), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2iPad);
			GUI.Label(new Rect(leftPos.x + 8, 64, 460, 68), MasterManager.totalScore.ToString(), textStyle2iPad);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, gsxGuiRight.normal.background.width, gsxGuiRight.normal.background.height), string.Empty, gsxGuiRight);
            if(GUI.Button(new Rect(rightPos.x + gsxGuiRight.normal.background.width - gsxPauseBtn.normal.background.width - 8, 8, gsxPauseBtn.normal.background.width, gsxPauseBtn.normal.background.height), string.Empty, gsxPauseBtn)){
                if(MasterManager.mode == "bonusPiccPlay" || MasterManager.mode == "bonusPiccWait"){
                    GameEventManager.TriggerBonusPiccPause();
                }
            }
		}
		else{
			// left
			GUI.Box(new Rect(leftPos.x, 0, imgStyleLeft.normal.background.width, imgStyleLeft.normal.background.height), string.Empty, imgStyleLeft);
			GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), "Score: ", textStyle1);
			GUI.Label(new Rect(leftPos.x + 4, 26, 168, 28), "Total: ", textStyle1);
			GUI.Label(new Rect(leftPos.x + 4, 2, 168, 28), Mathf.Round(MasterManager.currentScore).ToString(), textStyle2);
			GUI.Label(new Rect(leftPos.x + 4, 26, 168, 28), MasterManager.totalScore.ToString(), textStyle2);
			
			// right
			GUI.Box(new Rect(rightPos.x, 0, imgStyleRight.normal.background.width, imgStyleRight.normal.background.height), string.Empty, imgStyleRight);
            if(GUI.Button(new Rect(rightPos.x + 172, 4, imgStylePauseBtn.normal.background.width, imgStylePauseBtn.normal.background.height), string.Empty, imgStylePauseBtn)){
                if(MasterManager.mode == "bonusPiccPlay" || MasterManager.mode == "bonusPiccWait"){
                    GameEventManager.TriggerBonusPiccPause();
                }
            }
		}
	}
	
	/// <summary>
	/// Draws each live note in BonusPiccManager.piccNotes, then the three targets over them at 75%
	/// of the screen height. A note's frame picks one of five textures, any value other than 1 to 4
	/// using the fifth, and the note is centred at its lane value plus 60 px (120 on iPad)
	/// horizontally and at yPos vertically.
	/// </summary>
	void displayPiccNotes(){
		if(guiType == "iPhone"){
			for(int i = 0; i < BonusPiccManager.piccNotes.Count; i++){
				// A note is skipped until its centre is less than half a texture above the top
				// edge, that is until part of it can show: with a 60 px tall texture yPos must
				// exceed -30.
				if(BonusPiccManager.piccNotes[i].isAlive && BonusPiccManager.piccNotes[i].yPos > -1 * gsPiccNote1.normal.background.height/2){
					if(BonusPiccManager.piccNotes[i].frame == 1){
						// For a lane value of 200 and a 50 px wide frame texture the box starts at
						// 200 + 60 - 25 = 235.
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote1.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote1.normal.background.height/2, gsPiccNote1.normal.background.width, gsPiccNote1.normal.background.height), string.Empty, gsPiccNote1);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 2){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote2.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote2.normal.background.height/2, gsPiccNote2.normal.background.width, gsPiccNote2.normal.background.height), string.Empty, gsPiccNote2);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 3){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote3.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote3.normal.background.height/2, gsPiccNote3.normal.background.width, gsPiccNote3.normal.background.height), string.Empty, gsPiccNote3);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 4){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote4.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote4.normal.background.height/2, gsPiccNote4.normal.background.width, gsPiccNote4.normal.background.height), string.Empty, gsPiccNote4);
					}
					else{
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote5.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote5.normal.background.height/2, gsPiccNote5.normal.background.width, gsPiccNote5.normal.background.height), string.Empty, gsPiccNote5);
					}
				}
			}
			GUI.Box(new Rect(MasterManager.piccNoteLanes[0], Screen.height * 0.75f - gsPiccTarget.normal.background.height/2, gsPiccTarget.normal.background.width, gsPiccTarget.normal.background.height), string.Empty, gsPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[1], Screen.height * 0.75f - gsPiccTarget.normal.background.height/2, gsPiccTarget.normal.background.width, gsPiccTarget.normal.background.height), string.Empty, gsPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[2], Screen.height * 0.75f - gsPiccTarget.normal.background.height/2, gsPiccTarget.normal.background.width, gsPiccTarget.normal.background.height), string.Empty, gsPiccTarget);
		}
		else if(guiType == "iPad"){
			for(int i = 0; i < BonusPiccManager.piccNotes.Count; i++){
				if(BonusPiccManager.piccNotes[i].isAlive && BonusPiccManager.piccNotes[i].yPos > -1 * gsxPiccNote1.normal.background.height/2){
					if(BonusPiccManager.piccNotes[i].frame == 1){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 120 - gsxPiccNote1.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsxPiccNote1.normal.background.height/2, gsxPiccNote1.normal.background.width, gsxPiccNote1.normal.background.height), string.Empty, gsxPiccNote1);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 2){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 120 - gsxPiccNote2.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsxPiccNote2.normal.background.height/2, gsxPiccNote2.normal.background.width, gsxPiccNote2.normal.background.height), string.Empty, gsxPiccNote2);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 3){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 120 - gsxPiccNote3.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsxPiccNote3.normal.background.height/2, gsxPiccNote3.normal.background.width, gsxPiccNote3.normal.background.height), string.Empty, gsxPiccNote3);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 4){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 120 - gsxPiccNote4.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsxPiccNote4.normal.background.height/2, gsxPiccNote4.normal.background.width, gsxPiccNote4.normal.background.height), string.Empty, gsxPiccNote4);
					}
					else{
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 120 - gsxPiccNote5.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsxPiccNote5.normal.background.height/2, gsxPiccNote5.normal.background.width, gsxPiccNote5.normal.background.height), string.Empty, gsxPiccNote5);
					}
				}
			}
			GUI.Box(new Rect(MasterManager.piccNoteLanes[0], Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2, gsxPiccTarget.normal.background.width, gsxPiccTarget.normal.background.height), string.Empty, gsxPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[1], Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2, gsxPiccTarget.normal.background.width, gsxPiccTarget.normal.background.height), string.Empty, gsxPiccTarget);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[2], Screen.height * 0.75f - gsxPiccTarget.normal.background.height/2, gsxPiccTarget.normal.background.width, gsxPiccTarget.normal.background.height), string.Empty, gsxPiccTarget);
		}
		else{
			for(int i = 0; i < BonusPiccManager.piccNotes.Count; i++){
				if(BonusPiccManager.piccNotes[i].isAlive && BonusPiccManager.piccNotes[i].yPos > -1 * gsPiccNote1.normal.background.height/2){
					if(BonusPiccManager.piccNotes[i].frame == 1){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote1.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote1.normal.background.height/2, gsPiccNote1.normal.background.width, gsPiccNote1.normal.background.height), string.Empty, gsPiccNote1);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 2){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote2.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote2.normal.background.height/2, gsPiccNote2.normal.background.width, gsPiccNote2.normal.background.height), string.Empty, gsPiccNote2);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 3){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote3.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote3.normal.background.height/2, gsPiccNote3.normal.background.width, gsPiccNote3.normal.background.height), string.Empty, gsPiccNote3);
					}
					else if(BonusPiccManager.piccNotes[i].frame == 4){
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote4.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote4.normal.background.height/2, gsPiccNote4.normal.background.width, gsPiccNote4.normal.background.height), string.Empty, gsPiccNote4);
					}
					else{
						GUI.Box(new Rect(MasterManager.piccNoteLanes[BonusPiccManager.piccNotes[i].lane] + 60 - gsPiccNote5.normal.background.width/2, BonusPiccManager.piccNotes[i].yPos - gsPiccNote5.normal.background.height/2, gsPiccNote5.normal.background.width, gsPiccNote5.normal.background.height), string.Empty, gsPiccNote5);
					}
				}
			}
			// The default layout uses a separate target image per lane.
			GUI.Box(new Rect(MasterManager.piccNoteLanes[0], Screen.height * 0.75f - gsPiccTargetLeft.normal.background.height/2, gsPiccTargetLeft.normal.background.width, gsPiccTargetLeft.normal.background.height), string.Empty, gsPiccTargetLeft);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[1], Screen.height * 0.75f - gsPiccTargetDown.normal.background.height/2, gsPiccTargetDown.normal.background.width, gsPiccTargetDown.normal.background.height), string.Empty, gsPiccTargetDown);
			GUI.Box(new Rect(MasterManager.piccNoteLanes[2], Screen.height * 0.75f - gsPiccTargetRight.normal.background.height/2, gsPiccTargetRight.normal.background.width, gsPiccTargetRight.normal.background.height), string.Empty, gsPiccTargetRight);
		}
	}
	
	/// <summary>
	/// Draws the jump meter in three layers, back, fill, front, in that order so the front frame
	/// overlays the fill. The fill height is the fill texture's height scaled by
	/// DrumMajorRun.jumpMeter out of 100, and its top is placed so its bottom stays 210 px below
	/// meterPos.y (420 on iPad): a jumpMeter of 0 gives no fill, 100 the full texture.
	/// </summary>
	void createJumpMeter(){
		if(guiType == "iPhone"){
			// With a 200 px fill texture and jumpMeter 40 the fill is 80 px tall and starts at
			// meterPos.y + 210 - 80 = meterPos.y + 130.
			meterFillHeight = imgStyleMeterFill.normal.background.height * (DrumMajorRun.jumpMeter / 100f);
			
			GUI.Box(new Rect(meterPos.x, meterPos.y, imgStyleMeterBack.normal.background.width, imgStyleMeterBack.normal.background.height), string.Empty, imgStyleMeterBack);
			GUI.Box(new Rect(meterPos.x + 12, meterPos.y + 210 - meterFillHeight, imgStyleMeterFill.normal.background.width, meterFillHeight), string.Empty, imgStyleMeterFill);
			GUI.Box(new Rect(meterPos.x, meterPos.y, imgStyleMeterFront.normal.background.width, imgStyleMeterFront.normal.background.height), string.Empty, imgStyleMeterFront);
		}
		else if(guiType == "iPad"){
			meterFillHeight = gsxMeterFill.normal.background.height * (DrumMajorRun.jumpMeter / 100f);
			
			GUI.Box(new Rect(meterPos.x, meterPos.y, gsxMeterBack.normal.background.width, gsxMeterBack.normal.background.height), string.Empty, gsxMeterBack);
			GUI.Box(new Rect(meterPos.x + 24, meterPos.y + 420 - meterFillHeight, gsxMeterFill.normal.background.width, meterFillHeight), string.Empty, gsxMeterFill);
			GUI.Box(new Rect(meterPos.x, meterPos.y, gsxMeterFront.normal.background.width, gsxMeterFront.normal.background.height), string.Empty, gsxMeterFront);
		}
		else{
			meterFillHeight = imgStyleMeterFill.normal.background.height * (DrumMajorRun.jumpMeter / 100f);
			
			GUI.Box(new Rect(meterPos.x, meterPos.y, imgStyleMeterBack.normal.background.width, imgStyleMeterBack.normal.background.height), string.Empty, imgStyleMeterBack);
			GUI.Box(new Rect(meterPos.x + 12, meterPos.y + 210 - meterFillHeight, imgStyleMeterFill.normal.background.width, meterFillHeight), string.Empty, imgStyleMeterFill);
			GUI.Box(new Rect(meterPos.x, meterPos.y, imgStyleMeterFront.normal.background.width, imgStyleMeterFront.normal.background.height), string.Empty, imgStyleMeterFront);
		}
	}
	
	/// <summary>
	/// Summary panel at centerPos: title, old score, this round and total, plus a Continue button
	/// centred on the screen below the panel. isBonusRound swaps the title and shows only the
	/// rounded score for this round; otherwise the line shows the score times
	/// MasterManager.multiplierString, with an extra x 2 during a whiteout.
	/// </summary>
	void createRoundCompleteGUI(bool isBonusRound = false){
		if(guiType == "iPhone"){
			GUI.Box(new Rect(centerPos.x, centerPos.y, imgStyleCenter.normal.background.width, imgStyleCenter.normal.background.height), string.Empty, imgStyleCenter);
			if(isBonusRound){
				GUI.Label (new Rect(centerPos.x, centerPos.y + 50, 586, 58), "Bonus Complete!", textStyle5);
			}
			else{
				GUI.Label (new Rect(centerPos.x, centerPos.y + 50, 586, 58), "Round " + MasterManager.numRounds + " Complete!", textStyle5);
			}
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 155, 446, 42), "Old Score:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), "This Round:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 155, 446, 42), MasterManager.oldScore.ToString(), textStyle7);
			if(isBonusRound){
				// For the normal line, a currentScore of 87.6 with multiplierString "1.5" reads 88
				// x 1.5.
				GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), ((int)Mathf.Round(MasterManager.currentScore)).ToString(), textStyle7);
			}
			else if(MasterManager.isWhiteout){
				GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), (int)Mathf.Round(MasterManager.currentScore) + " x " + MasterManager.multiplierString + " x 2" , textStyle7);
			}
			else{
				GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), (int)Mathf.Round(MasterManager.currentScore) + " x " + MasterManager.multiplierString , textStyle7);
			}
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 275, 446, 58), "Total:", textStyle8);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 275, 446, 58), MasterManager.totalScore.ToString(), textStyle9);
			// The button's y is the panel's bottom plus 30 px, the same gap roundCompleteY
			// reserves in GameStart, so panel and button together end up vertically centred.
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, centerPos.y + imgStyleCenter.normal.background.height + 30, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Continue", gsMenuBtn)){
				// Continue hands control to MasterManager; nothing in this class changes on the
				// click.
				MasterManager.continueBtnPressed();
			}
		}
		else if(guiType == "iPad"){
			GUI.Box(new Rect(centerPos.x, centerPos.y, gsxGuiCenter.normal.background.width, gsxGuiCenter.normal.background.height), string.Empty, gsxGuiCenter);
			if(isBonusRound){
				GUI.Label (new Rect(centerPos.x, centerPos.y + 80, 1020, 116), "Bonus Complete!", textStyle5iPad);
			}
			else{
				GUI.Label (new Rect(centerPos.x, centerPos.y + 100, 1040, 116), "Round " + MasterManager.numRounds + " Complete!", textStyle5iPad);
			}
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 280, 780, 84), "Old Score:", textStyle6iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 360, 780, 84), "This Round:", textStyle6iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 280, 780, 84), MasterManager.oldScore.ToString(), textStyle7iPad);
			if(isBonusRound){
				GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 360, 780, 84), ((int)Mathf.Round(MasterManager.currentScore)).ToString(), textStyle7iPad);
			}
			else if(MasterManager.isWhiteout){
				GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 360, 780, 84), (int)Mathf.Round(MasterManager.currentScore) + " x " + MasterManager.multiplierString + " x 2" , textStyle7iPad);
			}
			else{
				GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 360, 780, 84), (int)Mathf.Round(MasterManager.currentScore) + " x " + MasterManager.multiplierString , textStyle7iPad);
			}
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 470, 780, 116), "Total:", textStyle8iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 470, 780, 116), MasterManager.totalScore.ToString(), textStyle9iPad);
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, centerPos.y + gsxGuiCenter.normal.background.height + 60, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Continue", gsxMenuBtn)){
				MasterManager.continueBtnPressed();
			}
		}
		else{
			GUI.Box(new Rect(centerPos.x, centerPos.y, imgStyleCenter.normal.background.width, imgStyleCenter.normal.background.height), string.Empty, imgStyleCenter);
			if(isBonusRound){
				GUI.Label (new Rect(centerPos.x, centerPos.y + 40, 586, 58), "Bonus Complete!", textStyle5);
			}
			else{
				GUI.Label (new Rect(centerPos.x, centerPos.y + 50, 586, 58), "Round " + MasterManager.numRounds + " Complete!", textStyle5);
			}
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 155, 446, 42), "Old Score:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), "This Round:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 155, 446, 42), MasterManager.oldScore.ToString(), textStyle7);
			if(isBonusRound){
				GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), ((int)Mathf.Round(MasterManager.currentScore)).ToString(), textStyle7);
			}
			else if(MasterManager.isWhiteout){
				GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), (int)Mathf.Round(MasterManager.currentScore) + " x " + MasterManager.multiplierString + " x 2" , textStyle7);
			}
			else{
				GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 195, 446, 42), (int)Mathf.Round(MasterManager.currentScore) + " x " + MasterManager.multiplierString , textStyle7);
			}
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 275, 446, 58), "Total:", textStyle8);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 275, 446, 58), MasterManager.totalScore.ToString(), textStyle9);
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, centerPos.y + imgStyleCenter.normal.background.height + 20, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Continue", imgStyleBtn1)){
				MasterManager.continueBtnPressed();
			}
		}
	}
	
	/// <summary>
	/// Game-over panel at centerPos with the total, round, best score and highest round, a badge
	/// when MasterManager.gotBestScore is set, a column of three buttons below and to the right,
	/// and the tweetScore button on the left. The Game Center button is only drawn in iPhone player
	/// builds; the default layout offers a button calling MasterManager.showLeaderboard instead.
	/// </summary>
	void createGameOverGUI(){
		if(guiType == "iPhone"){
			GUI.Box (new Rect(centerPos.x, centerPos.y, imgStyleCenter.normal.background.width, imgStyleCenter.normal.background.height), string.Empty, imgStyleCenter);
			GUI.Label (new Rect(centerPos.x, centerPos.y + 45, 586, 58), "Game Over!", textStyle5);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 140, 446, 42), "Score:", textStyle8);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 140, 446, 42), MasterManager.totalScore.ToString(), textStyle9);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 200, 446, 42), "Round:", textStyle8);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 200, 446, 42), MasterManager.numRounds.ToString(), textStyle9);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 255, 446, 58), "Best Score:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 255, 446, 58), Progress.bestScore.ToString(), textStyle7);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 300, 446, 58), "Highest Round:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 300, 446, 58), Progress.highestRound.ToString(), textStyle7);
			if(MasterManager.gotBestScore){
				GUI.Box (new Rect(centerPos.x + 440, centerPos.y, imgStyleBestScore.normal.background.width, imgStyleBestScore.normal.background.height), string.Empty, imgStyleBestScore);
			}
			// Buttons stack downward from 30 px under the panel, each one button height plus 10 px
			// below the previous, the spacing gameoverY was computed from.
			if(GUI.Button(new Rect(centerPos.x + 255, centerPos.y + imgStyleCenter.normal.background.height + 30, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Play Again", gsMenuBtn)){
				MasterManager.playAgainBtnPressed();
			}
			if(GUI.Button(new Rect(centerPos.x + 255, centerPos.y + imgStyleCenter.normal.background.height + 30 + gsMenuBtn.normal.background.height + 10, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Main Menu", gsMenuBtn)){
				MasterManager.mainMenuBtnPressed();
			}
			if(GUI.Button(new Rect(centerPos.x + 255, centerPos.y + imgStyleCenter.normal.background.height + 30 + gsMenuBtn.normal.background.height*2 + 20, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Give to THON", gsMenuBtn)){
				MasterManager.thonBtnPressed();
			}
			
			if(GUI.Button(new Rect(centerPos.x + 53, centerPos.y + imgStyleCenter.normal.background.height + 50, gsTwitterBigBtn.normal.background.width, gsTwitterBigBtn.normal.background.height), string.Empty, gsTwitterBigBtn)){
				MasterManager.tweetScore();
			}
			// Application.platform is IPhonePlayer only on iOS device builds, so the editor and
			// other platforms never show this button.
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				if(GUI.Button(new Rect(centerPos.x + 53, centerPos.y + imgStyleCenter.normal.background.height + 50 + gsTwitterBigBtn.normal.background.height + 28, gsGameCenterBtn.normal.background.width, gsGameCenterBtn.normal.background.height), string.Empty, gsGameCenterBtn)){
					Application.OpenURL("gamecenter:");
				}	
			}
		}
		else if(guiType == "iPad"){
			GUI.Box (new Rect(centerPos.x, centerPos.y, gsxGuiCenter.normal.background.width, gsxGuiCenter.normal.background.height), string.Empty, gsxGuiCenter);
			GUI.Label (new Rect(centerPos.x, centerPos.y + 70, 1040, 116), "Game Over!", textStyle5iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 240, 780, 84), "Score:", textStyle8iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 240, 780, 84), MasterManager.totalScore.ToString(), textStyle9iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 350, 780, 84), "Round:", textStyle8iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 350, 780, 84), MasterManager.numRounds.ToString(), textStyle9iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 440, 780, 116), "Best Score:", textStyle6iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 440, 780, 116), Progress.bestScore.ToString(), textStyle7iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 500, 780, 116), "Highest Round:", textStyle6iPad);
			GUI.Label (new Rect(centerPos.x + 120, centerPos.y + 500, 780, 116), Progress.highestRound.ToString(), textStyle7iPad);
			if(MasterManager.gotBestScore){
				GUI.Box (new Rect(centerPos.x + 810, centerPos.y + 60, imgStyleBestScore.normal.background.width, imgStyleBestScore.normal.background.height), string.Empty, imgStyleBestScore);
			}
			if(GUI.Button(new Rect(centerPos.x + 400, centerPos.y + gsxGuiCenter.normal.background.height + 60, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Play Again", gsxMenuBtn)){
				MasterManager.playAgainBtnPressed();
			}
			if(GUI.Button(new Rect(centerPos.x + 400, centerPos.y + gsxGuiCenter.normal.background.height + 60 + gsxMenuBtn.normal.background.height + 10, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Main Menu", gsxMenuBtn)){
				MasterManager.mainMenuBtnPressed();
			}
			if(GUI.Button(new Rect(centerPos.x + 400, centerPos.y + gsxGuiCenter.normal.background.height + 60 + gsxMenuBtn.normal.background.height*2 + 20, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Give to THON", gsxMenuBtn)){
				MasterManager.thonBtnPressed();
			}
			
			if(GUI.Button(new Rect(centerPos.x + 106, centerPos.y + gsxGuiCenter.normal.background.height + 100, gsxTwitterBigBtn.normal.background.width, gsxTwitterBigBtn.normal.background.height), string.Empty, gsxTwitterBigBtn)){
				MasterManager.tweetScore();
			}
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				if(GUI.Button(new Rect(centerPos.x + 106, centerPos.y + gsxGuiCenter.normal.background.height + 100 + gsxTwitterBigBtn.normal.background.height + 56, gsxGameCenterBtn.normal.background.width, gsxGameCenterBtn.normal.background.height), string.Empty, gsxGameCenterBtn)){
					Application.OpenURL("gamecenter:");
				}	
			}
		}
		else{
			GUI.Box (new Rect(centerPos.x, centerPos.y, imgStyleCenter.normal.background.width, imgStyleCenter.normal.background.height), string.Empty, imgStyleCenter);
			GUI.Label (new Rect(centerPos.x, centerPos.y + 45, 586, 58), "Game Over!", textStyle5);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 140, 446, 42), "Score:", textStyle8);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 140, 446, 42), MasterManager.totalScore.ToString(), textStyle9);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 200, 446, 42), "Round:", textStyle8);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 200, 446, 42), MasterManager.numRounds.ToString(), textStyle9);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 255, 446, 58), "Best Score:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 255, 446, 58), Progress.bestScore.ToString(), textStyle7);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 300, 446, 58), "Highest Round:", textStyle6);
			GUI.Label (new Rect(centerPos.x + 70, centerPos.y + 300, 446, 58), Progress.highestRound.ToString(), textStyle7);
			if(MasterManager.gotBestScore){
				GUI.Box (new Rect(centerPos.x + 440, centerPos.y, imgStyleBestScore.normal.background.width, imgStyleBestScore.normal.background.height), string.Empty, imgStyleBestScore);
			}
			// Default spacing is 20 px under the panel and 5 px between buttons, the same 30 px of
			// gaps that gameoverY's default sum reserves.
			if(GUI.Button(new Rect(centerPos.x + 255, centerPos.y + imgStyleCenter.normal.background.height + 20, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Play Again", imgStyleBtn1)){
				MasterManager.playAgainBtnPressed();
			}
			if(GUI.Button(new Rect(centerPos.x + 255, centerPos.y + imgStyleCenter.normal.background.height + 20 + imgStyleBtn1.normal.background.height + 5, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Main Menu", imgStyleBtn1)){
				MasterManager.mainMenuBtnPressed();
			}
			if(GUI.Button(new Rect(centerPos.x + 255, centerPos.y + imgStyleCenter.normal.background.height + 20 + imgStyleBtn1.normal.background.height*2 + 10, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Give to THON", imgStyleBtn1)){
				MasterManager.thonBtnPressed();
			}
			
			if(GUI.Button(new Rect(centerPos.x + 100, centerPos.y + imgStyleCenter.normal.background.height + 20, gsTwitterBigBtn.normal.background.width, gsTwitterBigBtn.normal.background.height), string.Empty, gsTwitterBigBtn)){
				MasterManager.tweetScore();
			}
			
			if(GUI.Button(new Rect(centerPos.x + 100, centerPos.y + imgStyleCenter.normal.background.height + gsLeaderboardBtn.normal.background.height + 28, gsLeaderboardBtn.normal.background.width, gsLeaderboardBtn.normal.background.height), string.Empty, gsLeaderboardBtn)){
				MasterManager.showLeaderboard();
			}
		}
	}
	
	/// <summary>
	/// Name entry over a translucent backdrop. The text field edits MasterManager.inputIDString
	/// directly, capped at 16 characters; newlines are stripped on every call so the value stays on
	/// one line, and Submit only appears once at least one character is present, so an empty name
	/// cannot be submitted from here.
	/// </summary>
	void inputIDGUI(){
		GUI.color = new Color(1,1,1,0.8f);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		GUI.color = new Color(1,1,1,1);

		// GUI.TextField returns the edited text, so assigning it back is what keeps the typed
		// characters.
		MasterManager.inputIDString = GUI.TextField(new Rect(Screen.width/2 - 150, Screen.height/2 - 18, 300, 36), MasterManager.inputIDString, 16, gsTextField1);

		MasterManager.inputIDString = MasterManager.inputIDString.Replace("\n", string.Empty);

		GUI.Label(new Rect(0, Screen.height/2 - 100, Screen.width, 60), "Enter your name", textStyle5);
		
		if(MasterManager.inputIDString.Length > 0){
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, Screen.height/2 + 80, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Submit", imgStyleBtn1)){
				MasterManager.submitPlayerID();
			}
		}
	}
	
	/// <summary>
	/// Shows MasterManager.lbMessage while the leaderboard loads. Any key held or the left mouse
	/// button down sets the mode straight back to gameover, and because centerPos is untouched the
	/// game-over panel reappears where it was.
	/// </summary>
	void loadLeaderboardGUI(){
		GUI.color = new Color(1,1,1,0.8f);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		GUI.color = new Color(1,1,1,1);
		
		GUI.Label(new Rect(0, Screen.height/2 - 100, Screen.width, 60), MasterManager.lbMessage, textStyle5);
		GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- press any key to return -", textStyle18iPhone);
		
		// Checked after drawing, so the screen is still drawn once on the call that leaves it.
		if(Input.anyKey || Input.GetMouseButton(0)){
			MasterManager.mode = "gameover";
		}
	}
	
	/// <summary>
	/// Builds two newline-joined columns from MasterManager.lbNames and lbScores, each 250 px wide
	/// on either side of the screen centre. Entries pair by index, so a name and a score share a
	/// row only when both lists hold them at the same position. The strings are rebuilt on every
	/// call.
	/// </summary>
	void showLeaderboardGUI(){
		GUI.color = new Color(1,1,1,0.8f);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		GUI.color = new Color(1,1,1,1);
		
		GUI.Label(new Rect(0, 100, Screen.width, 60), "High Scores", textStyle5);
		
		string nameString = string.Empty;
		string scoreString = string.Empty;
		
		// With names A and B and scores 300 and 150, the columns read A, B and 300, 150 on the
		// same two rows.
		for(int i = 0; i < MasterManager.lbNames.Count; i++){
			nameString += MasterManager.lbNames[i] + "\n";
		}
		
		for(int i = 0; i < MasterManager.lbScores.Count; i++){
			scoreString += MasterManager.lbScores[i] + "\n";
		}
		
		GUI.Label(new Rect(Screen.width/2 - 250, 0, 250, Screen.height), nameString, textStyle18);
		GUI.Label(new Rect(Screen.width/2, 0, 250, Screen.height), scoreString, textStyle19);
		
		GUI.Label(new Rect(0, Screen.height - 72, Screen.width, 64), "- press any key to return -", textStyle18iPhone);
		
		if(Input.anyKey || Input.GetMouseButton(0)){
			MasterManager.mode = "gameover";
		}
	}
	
	/// <summary>
	/// Dims the scene with the overlay at half alpha, then draws Resume, Start Over and Main Menu
	/// centred horizontally, spaced 150 px apart around the screen centre (300 on iPad, 100 by
	/// default). isBonus sends Resume to resumeBtnPressedBonus instead of resumeBtnPressed; the
	/// other two buttons act the same either way. Also drawn under fadeOutStartOver and
	/// fadeOutPauseMainMenu, where isBonus is false.
	/// </summary>
	void createPauseGUI(bool isBonus = false){
		GUI.color = new Color(1,1,1,0.5f);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, imgStyleTransRect);
		GUI.color = new Color(1,1,1,1);
		
		if(guiType == "iPhone"){
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, Screen.height/2 - gsMenuBtn.normal.background.height/2 - 150, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Resume", gsMenuBtn)){
				if(isBonus){
					MasterManager.resumeBtnPressedBonus();
				}
				else{
					MasterManager.resumeBtnPressed();
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, Screen.height/2 - gsMenuBtn.normal.background.height/2, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Start Over", gsMenuBtn)){
				MasterManager.startOverBtnPressed();
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, Screen.height/2 - gsMenuBtn.normal.background.height/2 + 150, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Main Menu", gsMenuBtn)){
				MasterManager.mainMenuPauseBtnPressed();
			}
		}
		else if(guiType == "iPad"){
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, Screen.height/2 - gsxMenuBtn.normal.background.height/2 - 300, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Resume", gsxMenuBtn)){
				if(isBonus){
					MasterManager.resumeBtnPressedBonus();
				}
				else{
					MasterManager.resumeBtnPressed();
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, Screen.height/2 - gsxMenuBtn.normal.background.height/2, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Start Over", gsxMenuBtn)){
				MasterManager.startOverBtnPressed();
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, Screen.height/2 - gsxMenuBtn.normal.background.height/2 + 300, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Main Menu", gsxMenuBtn)){
				MasterManager.mainMenuPauseBtnPressed();
			}
		}
		else{
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, Screen.height/2 - imgStyleBtn1.normal.background.height/2 - 100, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Resume", imgStyleBtn1)){
				if(isBonus){
					MasterManager.resumeBtnPressedBonus();
				}
				else{
					MasterManager.resumeBtnPressed();
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, Screen.height/2 - imgStyleBtn1.normal.background.height/2, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Start Over", imgStyleBtn1)){
				MasterManager.startOverBtnPressed();
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, Screen.height/2 - imgStyleBtn1.normal.background.height/2 + 100, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Main Menu", imgStyleBtn1)){
				MasterManager.mainMenuPauseBtnPressed();
			}
		}
	}
	
	/// <summary>
	/// Logo and menu buttons, also drawn under the overlays and during menu fades. Each navigation
	/// button checks that the mode is exactly mainMenu before acting, so clicks while an overlay or
	/// fade is showing do nothing. Stats, Schedule, Fight Songs and Credits also zero
	/// transRectAlpha so their overlay fades in from transparent.
	/// </summary>
	void createMainMenu(){
		if(guiType == "iPhone"){
			GUI.Box(new Rect(titlePos.x, titlePos.y, gsLogo.normal.background.width, gsLogo.normal.background.height), string.Empty, gsLogo);		
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, playBtnPos.y, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Play", gsMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.playBtnPressed();
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2 - 150, playBtnPos.y + 90, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Stats", gsMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.statsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2 + 150, playBtnPos.y + 90, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Schedule", gsMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.scheduleBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2 + 150, playBtnPos.y + 180, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Fight Songs", gsMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.lyricsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2 - 150, playBtnPos.y + 180, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "Credits", gsMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.creditsBtnPressed();
					transRectAlpha = 0;
				}
			}
			// The shadow button shows LightScript.shadowStatus as its label and on click only
			// writes the public static message field with the matching request; it skips the
			// mainMenu check and nothing in this class reads message.
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, playBtnPos.y + 270, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), LightScript.shadowStatus, gsMenuBtn)){
				if(LightScript.shadowStatus == "Shadows: Off"){
					message = "turn shadows on";
				}
				else if(LightScript.shadowStatus == "Shadows: On"){
					message = "turn shadows off";
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsMenuBtn.normal.background.width/2, playBtnPos.y + 360, gsMenuBtn.normal.background.width, gsMenuBtn.normal.background.height), "THON", gsMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.thonBtnPressed();
				}
			}
			
			// The social buttons sit in the bottom-right corner, 4 px from the edges, the second
			// placed directly left of the first.
			if(GUI.Button(new Rect(Screen.width - gsFacebookSmallBtn.normal.background.width - 4, Screen.height - gsFacebookSmallBtn.normal.background.height - 4, gsFacebookSmallBtn.normal.background.width, gsFacebookSmallBtn.normal.background.height), string.Empty, gsFacebookSmallBtn)){
				if(MasterManager.mode == "mainMenu"){
					Application.OpenURL("https://www.facebook.example/studiogamepage");
				}
			}
			if(GUI.Button(new Rect(Screen.width - gsFacebookSmallBtn.normal.background.width - gsTwitterSmallBtn.normal.background.width - 4, Screen.height - gsTwitterSmallBtn.normal.background.height - 4, gsTwitterSmallBtn.normal.background.width, gsTwitterSmallBtn.normal.background.height), string.Empty, gsTwitterSmallBtn)){
				if(MasterManager.mode == "mainMenu"){
					Application.OpenURL("https://twitter.example/StudioGame");
				}
			}
		}
		else if(guiType == "iPad"){
			GUI.Box(new Rect(titlePos.x, titlePos.y, gsxLogo.normal.background.width, gsxLogo.normal.background.height), string.Empty, gsxLogo);		
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, playBtnPos.y, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Play", gsxMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.playBtnPressed();
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2 - 300, playBtnPos.y + 180, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Stats", gsxMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.statsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2 + 300, playBtnPos.y + 180, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Schedule", gsxMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.scheduleBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2 + 300, playBtnPos.y + 360, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Fight Songs", gsxMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.lyricsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2 - 300, playBtnPos.y + 360, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "Credits", gsxMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.creditsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, playBtnPos.y + 540, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), LightScript.shadowStatus, gsxMenuBtn)){
				if(LightScript.shadowStatus == "Shadows: Off"){
					message = "turn shadows on";
				}
				else if(LightScript.shadowStatus == "Shadows: On"){
					message = "turn shadows off";
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - gsxMenuBtn.normal.background.width/2, playBtnPos.y + 720, gsxMenuBtn.normal.background.width, gsxMenuBtn.normal.background.height), "THON", gsxMenuBtn)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.thonBtnPressed();
				}
			}
			
			if(GUI.Button(new Rect(Screen.width - gsxFacebookSmallBtn.normal.background.width - 8, Screen.height - gsxFacebookSmallBtn.normal.background.height - 8, gsxFacebookSmallBtn.normal.background.width, gsxFacebookSmallBtn.normal.background.height), string.Empty, gsxFacebookSmallBtn)){
				if(MasterManager.mode == "mainMenu"){
					Application.OpenURL("https://www.facebook.example/studiogamepage");
				}
			}
			if(GUI.Button(new Rect(Screen.width - gsxFacebookSmallBtn.normal.background.width - gsxTwitterSmallBtn.normal.background.width - 8, Screen.height - gsxTwitterSmallBtn.normal.background.height - 8, gsxTwitterSmallBtn.normal.background.width, gsxTwitterSmallBtn.normal.background.height), string.Empty, gsxTwitterSmallBtn)){
				if(MasterManager.mode == "mainMenu"){
					Application.OpenURL("https://twitter.example/StudioGame");
				}
			}
		}
		else{
			GUI.Box(new Rect(titlePos.x, titlePos.y, imgStyleTitle.normal.background.width, imgStyleTitle.normal.background.height), string.Empty, imgStyleTitle);		
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, playBtnPos.y, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Play", imgStyleBtn1)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.playBtnPressed();
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2 - 100, playBtnPos.y + 60, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Stats", imgStyleBtn1)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.statsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2 + 100, playBtnPos.y + 60, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Schedule", imgStyleBtn1)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.scheduleBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2 + 100, playBtnPos.y + 120, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Fight Songs", imgStyleBtn1)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.lyricsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2 - 100, playBtnPos.y + 120, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "Credits", imgStyleBtn1)){
				if(MasterManager.mode == "mainMenu"){
					MasterManager.creditsBtnPressed();
					transRectAlpha = 0;
				}
			}
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, playBtnPos.y + 180, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), LightScript.shadowStatus, imgStyleBtn1)){
				if(LightScript.shadowStatus == "Shadows: Off"){
					message = "turn shadows on";
				}
				else if(LightScript.shadowStatus == "Shadows: On"){
					message = "turn shadows off";
				}
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - imgStyleBtn1.normal.background.width/2, playBtnPos.y + 240, imgStyleBtn1.normal.background.width, imgStyleBtn1.normal.background.height), "THON", imgStyleBtn1)){
				// In the default layout, holding B while clicking this button or either social
				// button below calls secretBtn1Pressed, secretBtn2Pressed or secretBtn3Pressed
				// instead of the normal action.
				if(MasterManager.mode == "mainMenu" && Input.GetKey(KeyCode.B)){
					MasterManager.secretBtn1Pressed();
				}
				else if(MasterManager.mode == "mainMenu"){
					MasterManager.thonBtnPressed();
				}
			}
			
			if(GUI.Button(new Rect(Screen.width - imgStyleFacebookBtn.normal.background.width - 4, Screen.height - imgStyleFacebookBtn.normal.background.height - 4, imgStyleFacebookBtn.normal.background.width, imgStyleFacebookBtn.normal.background.height), string.Empty, imgStyleFacebookBtn)){
				if(MasterManager.mode == "mainMenu" && Input.GetKey(KeyCode.B)){
					MasterManager.secretBtn2Pressed();
				}
				else if(MasterManager.mode == "mainMenu"){
					Application.OpenURL("https://www.facebook.example/studiogamepage");
				}
			}
			if(GUI.Button(new Rect(Screen.width - imgStyleFacebookBtn.normal.background.width - imgStyleTwitterBtn.normal.background.width - 4, Screen.height - imgStyleTwitterBtn.normal.background.height - 4, imgStyleTwitterBtn.normal.background.width, imgStyleTwitterBtn.normal.background.height), string.Empty, imgStyleTwitterBtn)){
				if(MasterManager.mode == "mainMenu" && Input.GetKey(KeyCode.B)){
					MasterManager.secretBtn3Pressed();
				}
				else if(MasterManager.mode == "mainMenu"){
					Application.OpenURL("https://twitter.example/StudioGame");
				}
			}
			
			// Quit has no mode check, so it also works under the overlays; Application.Quit has no
			// effect in the editor.
			if(GUI.Button(new Rect(4, Screen.height - imgStyleQuitBtn.normal.background.height - 4, imgStyleQuitBtn.normal.background.width, imgStyleQuitBtn.normal.background.height), "Quit",  imgStyleQuitBtn)){
				Application.Quit();
			}
		}
	}
	
	#endregion
}
