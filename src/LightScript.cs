/*
 * Switches a light's shadows between Hard and None and exposes the result as shadowStatus text.
 * Start sets a platform default, the first LateUpdate applies the saved Progress.shadows value,
 * and Update acts on the GUIManager.message commands and saves the choice to PlayerPrefs.
 */
using UnityEngine;

public class LightScript : MonoBehaviour {
	public static string shadowStatus;
	private static bool shadowsChecked;

    void Start()
    {
    	// The flag is static, so each LightScript Start makes the stored preference be reapplied
    	// on the next LateUpdate.
    	shadowsChecked=false;
    	shadowStatus="Shadows: On";
    	if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
    	}
		else if(Application.platform==RuntimePlatform.Android)
		{
			GetComponent<Light>().shadows=LightShadows.None;
			shadowStatus="Shadows: Off";
		}
    }

    void Update()
    {
		if(GUIManager.message=="turn shadows off")
		{
			// Clearing the message consumes the command so it is acted on only once.
			GUIManager.message=string.Empty;
			GetComponent<Light>().shadows=LightShadows.None;
			shadowStatus="Shadows: Off";
			Progress.shadows="off";
			PlayerPrefs.SetString("shadows",Progress.shadows);
			PlayerPrefs.Save();
		}
		else if(GUIManager.message=="turn shadows on")
		{
			GUIManager.message=string.Empty;
			GetComponent<Light>().shadows=LightShadows.Hard;
			shadowStatus="Shadows: On";
			Progress.shadows="on";
			PlayerPrefs.SetString("shadows",Progress.shadows);
			PlayerPrefs.Save();
		}
	}

	void LateUpdate()
	{
		if(!shadowsChecked)
		{
			if(Progress.shadows=="on")
			{
				GetComponent<Light>().shadows=LightShadows.Hard;
				shadowStatus="Shadows: On";
			}
			else if(Progress.shadows=="off")
			{
				GetComponent<Light>().shadows=LightShadows.None;
				shadowStatus="Shadows: Off";
			}
			shadowsChecked=true;
		}
	}
}
