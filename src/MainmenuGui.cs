/*
 * Runs the main menu: it locks or unlocks the mission buttons from the saved mission flags, moves
 * between the menu panels as buttons are clicked, and loads the chosen mission scene in the
 * background while a progress bar fills. A mission button stores its scene index in
 * Gamemanager.currentlevel and shows its brief, and the play button then loads that index. Start
 * must run before any click, because it fetches the panels by tag. The loading coroutine, Update
 * and load_done share the async field: Update reads its progress each frame, and load_done lets
 * the scene switch once loading reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainmenuGui : MonoBehaviour
{
    public dfPanel loadingpanel;
    public dfPanel mainpael;
    public dfPanel missionselectionpanel;
    public dfPanel missionbriefpanel;
    public dfPanel optionspanel;

    public dfSlider loadingslider;
    public dfLabel loadinglable;

    public dfButton mission2;
    public dfButton mission3;
    public dfButton mission4;
    public dfButton m2l;
    public dfButton m3l;
    public dfButton m4l;

    public dfTextureSprite pic1, pic2, pic3, pic4;
    public dfLabel brif1, brif2, brif3, brif4;

    public dfSlider soundvalue;

    public GameObject soundemitter;



    string currentscreen;
    public dfPanel quitpanel;
  

    // Use this for initialization
    void Start()
    {
        AdmobVNTIS._showBanner();
        AdmobVNTIS_Interstitial._showInterstitialImmediately();

        #region//checkmissions

        // PlayerPrefs.GetInt gives 0 for a key that was never written, so a mission with no saved
        // flag shows as locked; createdatabase seeds these keys and PlayerManager.MissionComplete
        // sets them to 1.
        if (PlayerPrefs.GetInt("mission2") == 0)
        {
            mission2.IsInteractive = false;
            m2l.IsVisible = true;
            m2l.IsInteractive = true;
            mission2.Opacity = 0.5f;
        }

        if (PlayerPrefs.GetInt("mission3") == 0)
        {
            mission3.IsInteractive = false;
            mission3.Opacity = 0.5f;
            m3l.IsVisible = true;
            m3l.IsInteractive = true;

        }
        if (PlayerPrefs.GetInt("mission4") == 0)
        {
            mission4.IsInteractive = false;
            mission4.Opacity = 0.5f;
            m4l.IsVisible = true;
            m4l.IsInteractive = true;

        }

        // A stored value other than 0 or 1 matches neither block, so the button and its overlay
        // stay as they were set in the scene.
        if (PlayerPrefs.GetInt("mission2") == 1)
        {
            mission2.IsInteractive = true;
            mission2.Opacity = 1f;
            m2l.IsVisible = false;
            m2l.IsInteractive = false;
        }

        if (PlayerPrefs.GetInt("mission3") == 1)
        {
            mission3.IsInteractive = true;
            mission3.Opacity = 1f;
            m3l.IsVisible = false;
            m3l.IsInteractive = false;
        }
        if (PlayerPrefs.GetInt("mission4") == 1)
        {
            mission4.IsInteractive = true;
            mission4.Opacity = 1f;
            m4l.IsVisible = false;
            m4l.IsInteractive = false;
        }
        #endregion
        // These lookups replace any panels assigned in the inspector. Each tag must be on an
        // object in the scene, or GetComponent is called on null and Start stops with an
        // exception.
        mainpael = GameObject.FindGameObjectWithTag("mainpanel").GetComponent<dfPanel>();
        loadingpanel = GameObject.FindGameObjectWithTag("loadingscreen").GetComponent<dfPanel>();

        missionbriefpanel = GameObject.FindGameObjectWithTag("briefpanel").GetComponent<dfPanel>();
        optionspanel = GameObject.FindGameObjectWithTag("optionpanel").GetComponent<dfPanel>();
        missionselectionpanel = GameObject.FindGameObjectWithTag("missionlist").GetComponent<dfPanel>();
        quitpanel = GameObject.FindGameObjectWithTag("quitpanel").GetComponent<dfPanel>();
    }

   public  void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
        // The click sound plays for every click this handler gets, even from a control that none
        // of the names below match.
        soundemitter.GetComponent<AudioSource>().Play();
        // Controls are told apart only by their GameObject name, so renaming a button in the scene
        // cuts it off from its branch.
        if (control.name == "playmainmenu")
        {
            AdmobVNTIS_Interstitial._showInterstitialImmediately();
            // The slider value is carried to the level in a static field, and PlayerManager.Start
            // applies it as an AudioSource volume.
            Gamemanager.soundlevel = soundvalue.Value;
            loadingpanel.IsVisible = true;
            missionbriefpanel.IsVisible = false;
            missionbriefpanel.IsInteractive = false;
          
           
            // The scene index loaded is Gamemanager.currentlevel, so a mission button must have
            // set it before play is clicked.
            StartCoroutine(loading());

        }
        if (control.name == "missionselection")
        {
            setPanelProperties(mainpael, false);
            setPanelProperties(missionselectionpanel, true);
           
        }
        if (control.name == "backtomissionelection")
        {
            setPanelProperties(missionbriefpanel, false);
            setPanelProperties(missionselectionpanel, true);
        }
        if (control.name == "backtomenu")
        {
        
                setPanelProperties(missionselectionpanel, false);
                setPanelProperties(optionspanel, false); 
                setPanelProperties(mainpael, true);
            
        }
        if (control.name == "moregames")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (control.name == "options")
        {
            setPanelProperties(mainpael, false);
            setPanelProperties(optionspanel, true);
        }
        if (control.name == "mission4")
        {
            // All four pictures and labels are hidden before one is shown, so exactly one brief is
            // visible whichever mission was picked earlier.
            pic1.IsVisible = pic4.IsVisible = pic3.IsVisible = pic2.IsVisible = false;
            pic4.IsVisible = true;

            brif1.IsVisible = brif4.IsVisible = brif3.IsVisible = brif2.IsVisible = false;
            brif4.IsVisible = true;
            // This number is the scene index Application.LoadLevelAsync receives when play is
            // clicked, so mission 4 loads scene 4.
            Gamemanager.currentlevel = 4;
            setPanelProperties(missionbriefpanel, true);
            setPanelProperties(missionselectionpanel, false);
        }
        if (control.name == "mission3")
        {
            pic1.IsVisible = pic4.IsVisible = pic3.IsVisible = pic2.IsVisible = false;
            pic3.IsVisible = true;

            brif1.IsVisible = brif4.IsVisible = brif3.IsVisible = brif2.IsVisible = false;
            brif3.IsVisible = true;
            Gamemanager.currentlevel = 3;
            setPanelProperties(missionbriefpanel, true);

            setPanelProperties(missionselectionpanel, false);
        }
        if (control.name == "mission2")
        {
          
            pic1.IsVisible = pic4.IsVisible = pic3.IsVisible = pic2.IsVisible = false;
            pic2.IsVisible = true;

            brif1.IsVisible = brif4.IsVisible = brif3.IsVisible = brif2.IsVisible = false;
            brif2.IsVisible = true;
            Gamemanager.currentlevel = 2;
            setPanelProperties(missionbriefpanel, true);
            
            setPanelProperties(missionselectionpanel, false);
        }
        if (control.name == "mission1")
        {
           
            pic1.IsVisible = pic4.IsVisible = pic3.IsVisible = pic2.IsVisible = false;
            pic1.IsVisible = true;

            brif1.IsVisible = brif4.IsVisible = brif3.IsVisible = brif2.IsVisible = false;
            brif1.IsVisible = true;
            Gamemanager.currentlevel = 1;
            setPanelProperties(missionbriefpanel, true);
            setPanelProperties(missionselectionpanel, false);
        }
    }

    /// <summary>
    /// Setting both properties together keeps a hidden panel from staying interactive.
    /// </summary>
    void setPanelProperties(dfPanel panel, bool value)
    {
        panel.IsVisible = value;
        panel.IsInteractive = value;
    }


    AsyncOperation async;
    public dfProgressBar loadingbar;

    /// <summary>
    /// With allowSceneActivation false the scene loads but does not become active. Unity then holds
    /// progress at 0.9 until activation is allowed, which is the value Update waits for.
    /// </summary>
    IEnumerator loading()
    {


        async = Application.LoadLevelAsync(Gamemanager.currentlevel);
        async.allowSceneActivation = false;
        yield return async;
    }

    /// <summary>
    /// Lets other code switch to the loaded scene at once; it does nothing before a load has
    /// started.
    /// </summary>
    public void ActivateScene()
    {
        if (async != null)
            async.allowSceneActivation = true;

    }
    void Update()
    {

        if (async != null)
            if (loadingbar != null)
            {
                // Progress goes no higher than 0.9 while activation is held back, so reaching it
                // means loading is done.
                if (async.progress >= 0.9f)
                {
                    StartCoroutine(load_done());
                }
                else
                {

                    // Example: at progress 0.45 the label reads "45%", the bar shows 0.45 and the
                    // slider shows 45; the cast drops fractions, so 0.457 still shows "45%".
                    loadinglable.Text = (int)(async.progress * 100) + "%";
                    loadingbar.Value = async.progress;

                    loadingslider.Value = async.progress * 100;
                }
            }
    }

   

    /// <summary>
    /// The two short waits let the full bar show before the scene is replaced; both waits use
    /// scaled time.
    /// </summary>
    IEnumerator load_done()
    {
        yield return new WaitForSeconds(0.1f);
        loadingbar.Value = 1f;

        loadingslider.Value = 100;

        loadinglable.Text = "100%";


        yield return new WaitForSeconds(0.4f);

        if (async != null)
            async.allowSceneActivation = true;

    }
}
