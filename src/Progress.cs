/*
 * Loads saved player statistics, settings and tutorial flags from PlayerPrefs into static fields
 * when an instance is constructed, so every reader sees the values from the latest load. Missing
 * keys fall back to zero, false, "not set" or an empty string.
 */
using UnityEngine;

public class Progress {
	public static int bestScore;
	public static int pointsAccumulated;
	public static int totalYardsRun;
	public static int highestRound;
	public static int gamesPlayed;
	
	public static bool sawHowToPlay; // If the player sees the how to play message box, sawHowToPlay set to 1
	public static bool sawHowToPlayFT; // ditto
	public static bool sawHowToPlayPicc;

	public static string shadows; // "on", "off", "not set"
	public static string playerID;
	
	public Progress() {
		bestScore = PlayerPrefs.GetInt("bestScore",0);
		pointsAccumulated = PlayerPrefs.GetInt("pointsAccumulated", 0);
		totalYardsRun = PlayerPrefs.GetInt("totalYardsRun", 0);
		highestRound = PlayerPrefs.GetInt("highestRound", 0);
		gamesPlayed = PlayerPrefs.GetInt("gamesPlayed", 0);
		
		shadows = PlayerPrefs.GetString("shadows", "not set");
		playerID = PlayerPrefs.GetString("playerID", string.Empty);
		
		// The flags are stored as ints: zero or a missing key means false, and any other value
		// means true.
		if(PlayerPrefs.GetInt("sawHowToPlay",0) == 0) 
			sawHowToPlay = false;
		else
			sawHowToPlay = true;
		
		if(PlayerPrefs.GetInt("sawHowToPlayFT",0) == 0) 
			sawHowToPlayFT = false;	
		else
			sawHowToPlayFT = true;
		
		if(PlayerPrefs.GetInt("sawHowToPlayPicc",0) == 0) 
			sawHowToPlayPicc = false;	
		else
			sawHowToPlayPicc = true;
	}
}
