/*
 * Holds one timed note in a lane plus its animation state; reset reinitialises every field, so an
 * instance can be reused for a new note.
 */
using UnityEngine;

public class PiccNote : Object {
	public string pitch;
	public float timeUntilPlay;
	public bool isAlive;
	public bool wasPlayed;
	
	public int frame; //frame: 1-5
	public float yPos;
	public float animTime;

	public int lane;
	
	public PiccNote(string p, float tup, int l) 
	{	
		reset(p, tup, l);
	}
	
	public void reset(string p, float tup, int l) 
	{
		pitch = p;
		timeUntilPlay = tup;
		lane = l;
		isAlive = true;
		wasPlayed = false;
		frame = 1;
		animTime = 0.0f;
		
		// Example: timeUntilPlay 8 and Screen.height 768 give -(300 + 768 + 600) = -1668, doubled
		// to -3336 on iPad.
		if(MasterManager.guiType == "iPad") {
			this.yPos = (timeUntilPlay / 8.0f * 300.0f + Screen.height + 600.0f) * -2.0f;
		}
		else {
			this.yPos = (timeUntilPlay / 8.0f * 300.0f + Screen.height + 600.0f) * -1.0f;
		}
	}
}
