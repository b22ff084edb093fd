/*
 * Marks a row as in play or pooled, keeping isAlive in step with the GameObject's active state so
 * MarcherManager can find reusable rows.
 */
using UnityEngine;

public class MarcherRow : MonoBehaviour {

	public bool isAlive;
	public string rowType;

    void Start()
    {

    }

    void Update()
    {
	
    }

	public void deactivate()
	{
		isAlive=false;
		transform.gameObject.SetActive(false);
	}

	public void activate()
	{
		isAlive=true;
		transform.gameObject.SetActive(true);
	}

	public void setMaterials()
	{
	}
}
