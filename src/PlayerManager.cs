/*
 * Runs a level's win and loss state. It starts the level timer, shows the range to whatever the
 * camera looks at, and in scene 1 ends the level when time runs out or when the kill count reaches
 * the level total. MissionComplete and gameOver swap the main panel for a result panel, stop
 * player input and set the Gamemanager flags that other scripts read; other scripts such as
 * enemyscript, level3ending and prisnorscript also call them. In scene 4, reaching the kill total
 * activates the colonel object instead.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static GameObject player;
   
    public dfLabel distance,timerlable;
    public float leveldurationminutes;

    public dfPanel gameoverpanel, mainpanel;
    public dfLabel totalkilllable,totaltimetakenlable;

    public dfTextureSprite zoomslider;
    public dfPanel levelcompletepanel;
    float timer;

    public dfLabel killlable;
    public GameObject colonel;
    bool levelcomplete;

    // Use this for initialization
    void Start()
    {
        // Minutes become seconds, so 2.5 minutes gives 150.
        timer = leveldurationminutes * 60;
        player = GameObject.FindWithTag("Player");
        FindObjectOfType<AudioSource>().volume = Gamemanager.soundlevel;

        Gamemanager.LEVELCOMPLETE = false;
        Gamemanager.gameover = false;


        // Scenes above 1 start frozen until the brief's play button in levelGUIcontroller sets
        // timeScale back to 1.
        if (Application.loadedLevel > 1)
        {
            Time.timeScale = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        #region//DistanceCalculation
        if (Camera.main)
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
            {

                // F2 keeps two decimals, so a hit 12.345 units away shows "12.35m".
                distance.Text = Vector3.Distance(Camera.main.transform.position, hit.point).ToString("F2") + "m";


            }
            else
            {
                distance.Text = string.Empty;
            }
         }

        #endregion
        if(Application.loadedLevel==1)
        { 
        #region//timercalculation
        timer -= Time.deltaTime;
        // The cast applies to timer before the division: 125.7 seconds becomes 125 and shows as
        // "2:5s", with no leading zero.
        timerlable.Text = (int)timer / 60 + ":" + (int)timer % 60 + "s";

        if(timer<=0)
        {
            // gameOver hides the main panel, so this check makes it run only once even though
            // timer stays at or below zero.
            if(mainpanel.IsVisible)
            gameOver();
        }

        if(Gamemanager.enemyKilled>=Gamemanager.totalenemyinlevel && !Gamemanager.LEVELCOMPLETE)
        {
                MissionComplete();
            
        }
        #endregion
     }
        if(Application.loadedLevel==4&&!levelcomplete)
        {
            if(Gamemanager.enemyKilled>=Gamemanager.totalenemyinlevel)
            {
                colonel.SetActive(true);
                // This flag makes the colonel activate only once.
                levelcomplete = true;
            }

        }
    }

    public void MissionComplete()
    {
        // The flag written unlocks the next mission, as the menu reads mission2 to mission4;
        // mission 4 is the last.
        if (Application.loadedLevel == 1)
            PlayerPrefs.SetInt("mission2", 1);
        if (Application.loadedLevel == 2)
            PlayerPrefs.SetInt("mission3", 1);
        if (Application.loadedLevel == 3)
            PlayerPrefs.SetInt("mission4", 1);

        levelcompletepanel.IsVisible = true;
        levelcompletepanel.IsInteractive = true;

        mainpanel.IsVisible = false;
        mainpanel.IsInteractive = false;
        GetComponent<FPSInputController>().enabled = false;
        zoomslider.enabled = false;
        Gamemanager.LEVELCOMPLETE = true;

        AdmobVNTIS_Interstitial._showInterstitialImmediately();

      

    }

    public void gameOver()
    {
        mainpanel.IsVisible = false;
        mainpanel.IsInteractive = false;

        gameoverpanel.IsVisible = true;
        gameoverpanel.IsInteractive = true;

        GetComponent<FPSInputController>().enabled = false;
        zoomslider.enabled = false;

        Gamemanager.gameover = true;
        AdmobVNTIS_Interstitial._showInterstitialImmediately();
    }
}
