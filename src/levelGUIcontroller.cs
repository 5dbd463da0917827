/*
 * Handles the in-level buttons: starting play from the brief, pause and resume, and the restart,
 * main menu and next level choices with their confirm and cancel buttons. Scenes above 1 open
 * frozen at timeScale 0 until play is clicked. Loading works as in the main menu: loadSceneNumber
 * is set, the loading coroutine starts a held-back async load, Update moves the bar, and load_done
 * allows the switch. The cancel buttons reopen the panel the player came from, chosen from the
 * Gamemanager gameover and LEVELCOMPLETE flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class levelGUIcontroller : MonoBehaviour
{


    public dfPanel mainpanel, pausepanel, restartpanel, mainmenupanel, gameoverpanel, levelcompletepanel;

    int loadSceneNumber;

  
    public dfSlider loadingslider;
    public dfLabel loadinglable;
    public dfPanel loadingbackground;

    public dfPanel briefpanel;
    // Use this for initialization
    void Start()
    {
     
        if (Application.loadedLevel > 1)
        {
            Time.timeScale = 0f;
      
        }
    }

    #region//Eventhandler

    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
        if (control.name == "play")
        {
            setPanelProperties(briefpanel, false);
            setPanelProperties(mainpanel, true);

            // Starting play unfreezes time and turns player input back on; pause undoes both.
            Time.timeScale = 1;
            FindObjectOfType<FPSInputController>().enabled = true;
            running = true;
        }
		if(control.name == "pause")
		{
            AdmobVNTIS_Interstitial._showInterstitialImmediately();
            pausepanel.ZOrder = 8;
            Time.timeScale = 0;
            FindObjectOfType<FPSInputController>().enabled = false;
            setPanelProperties(mainpanel, false);
            setPanelProperties(pausepanel, true);
            running = false;
            
            
		}
		if(control.name == "resume")
		{
			Time.timeScale = 1;
            FindObjectOfType<FPSInputController>().enabled = true;
            setPanelProperties(mainpanel, true);
            setPanelProperties(pausepanel, false);
            running = true;
		}
		if(control.name == "restart")
		{
            restartpanel.ZOrder = 8;
            setPanelProperties(pausepanel, false);
            setPanelProperties(levelcompletepanel, false);
            setPanelProperties(gameoverpanel, false);
            // Time must run again before loading, because load_done waits with WaitForSeconds,
            // which uses scaled time and would never finish at timeScale 0.
            Time.timeScale = 1;
            setPanelProperties(restartpanel, false);
            loadingbackground.IsVisible = true;
            // Loading the current scene index again restarts the level.
            loadSceneNumber = Application.loadedLevel;
            StartCoroutine(loading());
            loadingbar.IsVisible = true;
            
		}
		if(control.name == "restartno")
		{
            // The order matters: a game over is checked before a completed level, and the pause
            // panel is shown when neither flag is set.
            if (Gamemanager.gameover)
                setPanelProperties(gameoverpanel, true);
            else if(Gamemanager.LEVELCOMPLETE)
                setPanelProperties(levelcompletepanel, true);
            else
                setPanelProperties(pausepanel, true);
          

            setPanelProperties(restartpanel, false);

            loadingbar.IsVisible = false;
        }
		if(control.name == "mainmenu")
		{
            mainpanel.ZOrder = 8;
            setPanelProperties(pausepanel, false);
            setPanelProperties(levelcompletepanel, false);
            Time.timeScale = 1;
            setPanelProperties(mainmenupanel, false);
            loadingbackground.IsVisible = true;
            // Scene index 0 is loaded for the main menu button.
            loadSceneNumber = 0;
            StartCoroutine(loading());
            loadingbar.IsVisible = true;
            running = true;
            
        }
		if(control.name == "nextlevel")
		{
         
            setPanelProperties(levelcompletepanel, false);
            loadingbackground.IsVisible = true;
            // The next level is the next scene index, so from scene 2 this loads scene 3.
            loadSceneNumber = Application.loadedLevel + 1;
            StartCoroutine(loading());
            loadingbar.IsVisible = true;

        }
		if(control.name == "gotomenuno")
		  { 
            if (Gamemanager.gameover)
                setPanelProperties(gameoverpanel, true);
            else if (Gamemanager.LEVELCOMPLETE)
                setPanelProperties(levelcompletepanel, true);
                else
            setPanelProperties(pausepanel, true);

            setPanelProperties(mainmenupanel, false);

            loadingbar.IsVisible = false;
        }
	}

    void setPanelProperties(dfPanel panel, bool value)
    {
        panel.IsVisible = value;
        panel.IsInteractive = value;
    }


    #endregion





    AsyncOperation async;
    public dfProgressBar loadingbar;

    IEnumerator loading()
    {


        async = Application.LoadLevelAsync(loadSceneNumber);
         async.allowSceneActivation = false;
        yield return async;
    }

   public void ActivateScene()
    {
        if(async!=null)
        async.allowSceneActivation = true;

    }
    void Update()
    {

        if (async != null)
            if (loadingbar != null)
            {
                // Progress stops at 0.9 while activation is held back, so that value marks a
                // finished load; below it, a progress of 0.62 shows "62%" and puts the slider at
                // 62.
                if (async.progress >= 0.9f)
                {
                    StartCoroutine(load_done());
                }
                else
                {

                    loadinglable.Text = (int)(async.progress * 100) + "%";
                    loadingbar.Value = async.progress;

                    loadingslider.Value = async.progress * 100;
                }
            }
    }

    bool running;

    /// <summary>
    /// Waits 0.1 and then 0.4 seconds of scaled time so the full bar shows before the scene
    /// switches.
    /// </summary>
    IEnumerator load_done()
    {
        yield return new WaitForSeconds(0.1f);
        loadingbar.Value = 1f;

        loadingslider.Value = 100;

        loadinglable.Text = "100%";


        yield return new WaitForSeconds(0.4f);

        if(async!=null)
        async.allowSceneActivation = true;

    }

}
