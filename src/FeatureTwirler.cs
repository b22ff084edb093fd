using UnityEngine;

public class FeatureTwirler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Both throw clips play once and stop rather than loop, and run at double speed.
		animation["FT_Throw1"].wrapMode = WrapMode.Once;
		animation["FT_Throw2"].wrapMode = WrapMode.Once;
		animation["FT_Throw1"].speed = 2.0f;
		animation["FT_Throw2"].speed = 2.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
