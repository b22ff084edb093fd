/*
 * Plays one marcher's looping March animation according to game events, using speed 0 to hold the
 * pose and 1 to play it, and gives the marcher a random material each round.
 */
using UnityEngine;

public class Marcher : MonoBehaviour {

	public Material[] materials;

    void Start()
    {
		GameEventManager.RoundStart += new GameEventManager.GameEvent(RoundStart);
		GameEventManager.RunStart += new GameEventManager.GameEvent(RunStart);
		GameEventManager.GameOver += new GameEventManager.GameEvent(GameOver);
		GameEventManager.Pause += new GameEventManager.GameEvent(Pause);
		GameEventManager.Resume += new GameEventManager.GameEvent(Resume);
		GameEventManager.Freeze += new GameEventManager.GameEvent(Freeze);

		setMaterial();

		animation["March"].wrapMode=WrapMode.Loop;
	}

	public void RoundStart()
	{
		animation["March"].speed=0f;
		setMaterial();
	}

	public void RunStart()
	{
		animation["March"].speed=1f;
	}

	public void GameOver()
	{
		animation["March"].speed=0f;
	}

	public void Pause()
	{
		animation["March"].speed=0f;
	}

	public void Freeze()
	{
		animation["March"].speed=0f;
	}

	public void Resume()
	{
		animation["March"].speed=1f;
	}

    void Update()
    {
	
    }

	public void setMaterial()
	{
		int matNum=0;
		// The integer Range excludes its top, so rando is 0 to 11: eight values pick material 0,
		// three pick material 1 and only 11 picks material 2. The materials array therefore needs
		// at least three entries.
		int rando=Random.Range(0,12);
		if(rando<8)
		{
			matNum=0;
		}
		else if(rando<11)
		{
			matNum=1;
		}
		else
		{
			matNum=2;
		}

		Renderer rend=GetComponentInChildren(typeof(Renderer)) as Renderer;
		
		if(rend!=null)
		{
			rend.material=materials[matNum];
		}
	}
}
