/*
 * Quits the application on the quityes button and opens the developer page link on moregames; like
 * the other level scripts, it freezes time at start in scenes above 1.
 */
using UnityEngine;

public class quitapplication : MonoBehaviour
{

	// Use this for initialization
	void Start () {

        if (Application.loadedLevel > 1 )
        {
            Time.timeScale = 0;
         
        }
	}

	#region//EVENTHANDLER

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "quityes")
		{
            	Application.Quit();
		}

        if (control.name == "moregames")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }

	}
	#endregion


	
}
