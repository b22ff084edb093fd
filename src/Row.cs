/*
 * Marks a row as alive or not and shows or hides its GameObject to match.
 */
using UnityEngine;

public class Row : MonoBehaviour {
	public bool isAlive;
	public string rowType;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void deactivate() {
		isAlive = false;
		gameObject.SetActive(false);
	}
	
	public void activate() {
		isAlive = true;
		gameObject.SetActive(true);
	}
}
