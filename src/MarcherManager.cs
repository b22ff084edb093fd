/*
 * Lays out and recycles rows of marchers ahead of the drum major, keeping rows of each rowType in
 * a pool. Start builds one row of every type and deactivates them all. RoundStart resets the
 * counters and places numRows rows. In run mode, each frame retires rows that fall behind
 * DrumMajorRun.distRun, adds one row ahead while the round has rows left, and raises FlipStart
 * once the rows are used up and none is ahead. FlipStart then fills the space behind the nearest
 * row.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarcherManager : MonoBehaviour {

	public int numRows;
	public int numObjectsPerRow;
	public Transform[] prefabs;
	public float zLimit;
	public float zLimitFlip;
	public float rowSpacing;
	public float rowOffsetX;
	public float marcherSpacing;
	public int rowsInFirstRound;
	public int rowsAddedPerRound;
	public int farthestZLimit;

	public static int rowsInThisRound;
	public static int rowsUsed;
	public static float farthestZ;

	public static float prevFFDM;

	List<Transform> rows;

	string[] rowTypes;

	float normalZLimit;
	int normalNumRows;

    void Start()
    {
		GameEventManager.RoundStart += new GameEventManager.GameEvent(RoundStart);
		GameEventManager.RunStart += new GameEventManager.GameEvent(RunStart);
		GameEventManager.FlipStart += new GameEventManager.GameEvent(FlipStart);
		GameEventManager.GameOver += new GameEventManager.GameEvent(GameOver);
		GameEventManager.Pause += new GameEventManager.GameEvent(Pause);
		GameEventManager.Resume += new GameEventManager.GameEvent(Resume);

		normalZLimit=zLimit;
		normalNumRows=numRows;

		// Normal rows follow this 16-entry cycle through rowsUsed % 16, so four trumpet rows come
		// in a row.
		rowTypes=new string[]{"trombone","baritone","sax","mello","sousa","bass drum","snare drum","cymbals","trumpet","trumpet","trumpet","trumpet","clarinet","piccolo","flag","jette"};

		rows=new List<Transform>();
		// Row r sits at z = rowSpacing*(r+4). Because the pool starts empty, each call
		// instantiates a new row, which fills the pool with one row of every type.
		for(int r=0;r<rowTypes.Length;r++)
		{
			spawnRow(rowSpacing*r+(4f*rowSpacing));
		}

		for(int i=0;i<rows.Count;i++)
		{
			MarcherRow tScript=rows[i].GetComponent("MarcherRow") as MarcherRow;
			if(tScript.isAlive)
			{
				tScript.deactivate();
			}
		}
	}

	private void RoundStart()
	{
		// The inspector's values come back each round, so a first-person round changes only itself.
		zLimit=normalZLimit;
		numRows=normalNumRows;
		if(MasterManager.isFirstPerson)
		{
			zLimit=zLimitFlip;
			numRows=8;
		}

		rowsUsed=0;
		// For example, rowsInFirstRound 20 and rowsAddedPerRound 5 give round 3 a total of 20+5*2
		// = 30 rows.
		rowsInThisRound=rowsInFirstRound+rowsAddedPerRound*(MasterManager.numRounds-1);
		if(MasterManager.isVR)
		{
			rowsInThisRound=30;
		}

		// All live rows go back to the pool first, so the layout below reuses them before
		// instantiating new ones.
		for(int i=0;i<rows.Count;i++)
		{
			MarcherRow tScript=rows[i].GetComponent("MarcherRow") as MarcherRow;
			if(tScript.isAlive)
			{
				tScript.deactivate();
			}
		}

		for(int r=0;r<numRows;r++)
		{
			spawnRow(rowSpacing*r+(4f*rowSpacing));
		}

		// Equals the z of the last row placed above, using the same rowSpacing*(r+4) formula.
		farthestZ=rowSpacing*(numRows-1)+(4f*rowSpacing);

	}

	private void RunStart()
	{

	}

	private void FlipStart()
	{
		float nearestZ=1000000000f;
		for(int i=0;i<rows.Count;i++)
		{
			MarcherRow tScript=rows[i].GetComponent("MarcherRow") as MarcherRow;
			if(tScript.isAlive)
			{
				if(rows[i].position.z<nearestZ)
				{
					nearestZ=rows[i].position.z;
				}
			}
		}

		int extraRow=0;
		// Adds rows one rowSpacing nearer until the nearest passes distRun - zLimitFlip. Their
		// types are forced from earlier in the cycle, so rowsUsed does not advance.
		while(nearestZ>DrumMajorRun.distRun-zLimitFlip)
		{
			spawnRow(nearestZ-rowSpacing,rowTypes[(MarcherManager.rowsUsed-(2+extraRow))%rowTypes.Length]);
			nearestZ-=rowSpacing;
			extraRow++;
		}
	}

	private void GameOver()
	{

	}

	private void Pause()
	{

	}

	private void Resume()
	{

	}

    void Update()
    {
		if(MasterManager.mode=="whistle")
		{
			
		}
		else if(MasterManager.mode=="run")
		{
			updateModeRun();
		}
    }

	private void updateModeRun()
	{
		float furthestFromDM=-1;

		// How far a row may fall behind distRun before it is returned to the pool.
		float zDist=zLimit;
		if(MasterManager.mode=="flip")
		{
			zDist=zLimitFlip;
		}

		farthestZ=0f;
		for(int i=0;i<rows.Count;i++)
		{
			MarcherRow tScript=rows[i].GetComponent("MarcherRow") as MarcherRow;
			if(tScript.isAlive)
			{
				if(rows[i].position.z < DrumMajorRun.distRun-zDist)
				{
					tScript.deactivate();
				}
				else if(rows[i].position.z > farthestZ)
				{
					farthestZ=rows[i].position.z;
				}

				// Tracks the largest local z ahead of distRun among live rows. It stays -1 when no
				// row is ahead, which lets the flip trigger below fire.
				if(rows[i].localPosition.z-DrumMajorRun.distRun > furthestFromDM)
				{
					furthestFromDM=rows[i].localPosition.z-DrumMajorRun.distRun;
				}
			}
		}

		// Adds at most one row per frame, and only while the farthest row is within farthestZLimit
		// of distRun.
		if(farthestZ-DrumMajorRun.distRun < farthestZLimit && rowsUsed<rowsInThisRound)
		{
			spawnRow(farthestZ+rowSpacing);
			farthestZ+=rowSpacing;
		}
		else if(rowsUsed>=rowsInThisRound)
		{
			MusicNoteManager.removeNotesAfter(furthestFromDM+DrumMajorRun.distRun);
		}

		if(rowsUsed>=rowsInThisRound && furthestFromDM<=0f)
		{
			GameEventManager.TriggerFlipStart();
		}

		prevFFDM=furthestFromDM;
	}

	private void spawnRow(float zPos,string forcedRT="")
	{
		// Without a forced type, the type comes from the current position in the cycle.
		string rowType=rowTypes[MarcherManager.rowsUsed%rowTypes.Length];
		if(forcedRT!=string.Empty)
		{
			rowType=forcedRT;
		}
		
		int ind=-1;
		// The loop stops at the first inactive pooled row of the wanted type.
		for(int i=0;i<rows.Count && ind==-1;i++)
		{
			MarcherRow tScript=rows[i].GetComponent("MarcherRow") as MarcherRow;
			if(tScript.isAlive==false && tScript.rowType==rowType)
			{
				ind=i;
			}
		}
		
		if(ind>=0)
		{
			MarcherRow tScript=rows[ind].GetComponent("MarcherRow") as MarcherRow;
			tScript.activate();
			rows[ind].position=new Vector3(0f,0f,zPos);
		}
		else
		{
			// The prefab order differs from rowTypes (sax is 1, baritone 2). Any type not listed,
			// including jette, uses prefabs[12], so 13 prefabs are needed.
			Transform tTran=null;
			if(rowType=="trombone")
			{
				tTran=(Transform)Instantiate(prefabs[0]);
			}
			else if(rowType=="sax")
			{
				tTran=(Transform)Instantiate(prefabs[1]);
			}
			else if(rowType=="baritone")
			{
				tTran=(Transform)Instantiate(prefabs[2]);
			}
			else if(rowType=="mello")
			{
				tTran=(Transform)Instantiate(prefabs[3]);
			}
			else if(rowType=="sousa")
			{
				tTran=(Transform)Instantiate(prefabs[4]);
			}
			else if(rowType=="bass drum")
			{
				tTran=(Transform)Instantiate(prefabs[5]);
			}
			else if(rowType=="snare drum")
			{
				tTran=(Transform)Instantiate(prefabs[6]);
			}
			else if(rowType=="cymbals")
			{
				tTran=(Transform)Instantiate(prefabs[7]);
			}
			else if(rowType=="trumpet")
			{
				tTran=(Transform)Instantiate(prefabs[8]);
			}
			else if(rowType=="clarinet")
			{
				tTran=(Transform)Instantiate(prefabs[9]);
			}
			else if(rowType=="piccolo")
			{
				tTran=(Transform)Instantiate(prefabs[10]);
			}
			else if(rowType=="flag")
			{
				tTran=(Transform)Instantiate(prefabs[11]);
			}
			else
			{
				tTran=(Transform)Instantiate(prefabs[12]);
			}
			tTran.position=new Vector3(0f,0f,zPos);
			rows.Add(tTran);
		}

		// Forced rows from FlipStart leave the cycle position untouched, so the next normal row
		// keeps its place.
		if(forcedRT==string.Empty)
		{
			MarcherManager.rowsUsed++;
		}
	}
}
