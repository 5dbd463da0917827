/*
 * Runs the Escape-key quit prompt in both the menu scene (level 0) and the mission scenes. Start
 * looks up each panel by tag and sets the time scale and player input for the scene. On Escape,
 * Update freezes time, records which menu panel was showing, hides the menu panels and shows the
 * quit panel. OnClick on the 'quitno' control brings back that recorded panel and may resume time.
 * paneltoappear is the state shared between the two, so an Escape press must set it before the no
 * button is clicked.
 */
using UnityEngine;

public class quitingscript : MonoBehaviour {
	public dfPanel loadingpanel;
	public dfPanel mainpael;
	public dfPanel missionselectionpanel;
	public dfPanel missionbriefpanel;
	public dfPanel optionspanel; 
	private dfPanel paneltoappear;
	public dfPanel quitpanel;
	public GameObject soundemitter;
	public dfPanel restartconfirm;
	public dfPanel mainmenuconfirm;
	public dfPanel gameoverpanel;
	public dfPanel levelcompleepanel;


	/// <summary>
	/// Level 0 runs unpaused and finds the mission list. Level 1 runs unpaused with player input
	/// on. Levels above 1 start with time frozen and input off.
	/// </summary>
	void Start()
	{		if(Application.loadedLevel==0)
		{
			Time.timeScale=1;
			missionselectionpanel=GameObject.FindGameObjectWithTag("missionlist").GetComponent<dfPanel>();
		}
		else
		{
			FindObjectOfType<FPSInputController>().enabled=false;
		}
			
		// Level 1 first passes through the else branch above, so input is disabled there and then
		// re-enabled here.
		if(Application.loadedLevel==1)
		{
			FindObjectOfType<FPSInputController>().enabled=true;
			Time.timeScale=1;	
		}
		if(Application.loadedLevel>1)
		{
			Time.timeScale=0;
		}
		// These tag lookups run in every scene, so each scene needs tagged objects carrying
		// dfPanel; a missing tag leaves GetComponent called on null.
		mainpael=GameObject.FindGameObjectWithTag("mainpanel").GetComponent<dfPanel>();
		loadingpanel=GameObject.FindGameObjectWithTag("loadingscreen").GetComponent<dfPanel>();
		quitpanel=GameObject.FindGameObjectWithTag("quitpanel").GetComponent<dfPanel>();
		missionbriefpanel=GameObject.FindGameObjectWithTag("briefpanel").GetComponent<dfPanel>();
		optionspanel=GameObject.FindGameObjectWithTag("optionpanel").GetComponent<dfPanel>();
				if(Application.loadedLevel!=0)
		{
			// The confirm, game-over and level-complete panels are looked up only outside level 0,
			// and Update touches them only there.
			restartconfirm=GameObject.FindGameObjectWithTag("restartcofirm").GetComponent<dfPanel>();
			mainmenuconfirm=GameObject.FindGameObjectWithTag("mainenuconfirm").GetComponent<dfPanel>();
			gameoverpanel=GameObject.FindGameObjectWithTag("gameoverpanel").GetComponent<dfPanel>();
			levelcompleepanel=GameObject.FindGameObjectWithTag("levelcompletepanel").GetComponent<dfPanel>();
		}
		
		}



	
	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent)
	{
		if(control.name=="quitno")
		{
			// paneltoappear is assigned only in Update; if none of the checked panels was visible
			// at that Escape press, it keeps its earlier value.
			setPanelProperties(paneltoappear,true);
			setPanelProperties(quitpanel,false);


			// In a mission, going back to options or the briefing keeps time frozen and player input
			// off; the menu always restarts time.
			if(paneltoappear!=optionspanel && paneltoappear!=missionbriefpanel || Application.loadedLevel==0){

			// Because && binds tighter than ||, the condition reads (not options and not briefing)
			// or level 0.
			Time.timeScale=1;
			if(Application.loadedLevel!=0)
			{
				FindObjectOfType<FPSInputController>().enabled=true;
			}
			}
		  }
	}

		
	/// <summary>
	/// Escape is ignored while the loading panel is visible or the level is complete or lost.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(loadingpanel.IsVisible==false && !Gamemanager.LEVELCOMPLETE && !Gamemanager.gameover)
			{
				Time.timeScale=0;
				if(Application.loadedLevel!=0)
				{
					FindObjectOfType<FPSInputController>().enabled=false;
				}
				if(Application.loadedLevel==0)
				{
					if(soundemitter.GetComponent<AudioSource>().isPlaying)
					{
						soundemitter.GetComponent<AudioSource>().Play();
					}
				}
				// Each later match overwrites the earlier one, so if several panels are visible
				// the last wins: options beats the mission list, which beats the briefing, which
				// beats the main panel.
				if(mainpael.IsVisible==true)
				{
					paneltoappear=mainpael;
				}

				if(missionbriefpanel.IsVisible==true)
				{
				paneltoappear=missionbriefpanel;
				}
				
				if(Application.loadedLevel==0 && 
				   missionselectionpanel.IsVisible==true)
				{
					paneltoappear=missionselectionpanel;
				}

				if (optionspanel.IsVisible==true)
				{
					paneltoappear=optionspanel;
				}
				// Hiding comes after the checks so the recorded panel reflects what was visible
				// before the quit panel appeared.
				setPanelProperties(missionbriefpanel,false);
				setPanelProperties(mainpael,false);
				setPanelProperties(quitpanel,true);
				setPanelProperties(optionspanel,false);

				if(Application.loadedLevel==0)
				{
					setPanelProperties(missionselectionpanel,false);
				}

				else
				{
					setPanelProperties(restartconfirm,false);
					setPanelProperties(mainmenuconfirm,false);
					setPanelProperties(gameoverpanel,false);
					setPanelProperties(levelcompleepanel,false);
					}
			}//losding screen end here
		}//keydown if end here
	}//update end here

	/// <summary>
	/// Visibility and interactivity always change together, so a hidden panel is also marked
	/// non-interactive.
	/// </summary>
	private void setPanelProperties(dfPanel panel,bool value)
	{
		panel.IsVisible=value;
		panel.IsInteractive=value;
	}
}
