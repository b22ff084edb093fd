/*
 * Shows a stadium backdrop and places the camera for the menu when a game starts, then hides the
 * stadium when a round starts.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public Transform stadiumPrefab;
	Transform stadium;

    void Start()
    {
		GameEventManager.GameStart += new GameEventManager.GameEvent(GameStart);
		GameEventManager.RoundStart += new GameEventManager.GameEvent(RoundStart);
    }

	public void GameStart()
	{
		if(stadium==null)
		{
			// Created only on the first GameStart, and later starts reactivate the same instance;
			// RoundStart relies on this having run, since stadium is null before then.
			stadium=(Transform)Instantiate(stadiumPrefab);
		}
		else
		{
			stadium.transform.gameObject.SetActive(true);
		}

		stadium.transform.position=new Vector3(0f,0f,-100f);

		Camera.main.transform.rotation=Quaternion.Euler(0f,0f,0f);
		if(MasterManager.isTouch)
		{
			Camera.main.transform.position=new Vector3(10f,1.6f,-105.5f);
		}
		else
		{
			Camera.main.transform.position=new Vector3(10f,1.3f,-104.5f);
		}
	}

	public void RoundStart()
	{
		stadium.transform.gameObject.SetActive(false);
	}

    void Update()
    {
	
    }
}
