using UnityEngine;

public class Michelle : MonoBehaviour {
	
	public static string prevAnim;

	// Use this for initialization
	void Start () {
		// Each pose plays once and then stops instead of looping.
		animation["pose1"].wrapMode = WrapMode.Once;
		animation["pose2"].wrapMode = WrapMode.Once;
		animation["pose3"].wrapMode = WrapMode.Once;
		animation["pose4"].wrapMode = WrapMode.Once;
		
		// Shared static value that starts at the first pose.
		prevAnim = "pose1";
	}
	
	// Update is called once per frame
	void Update () {
	}
}
