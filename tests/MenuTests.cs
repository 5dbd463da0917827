/*
 * Drives the menu, loaded with Load(0), and checks mission unlocks, panel swaps, the click sound,
 * loading progress and the escape quit panel. Unlock state is kept in the PlayerPrefs keys
 * mission1 to mission4, which Flags reads back in that order. Most steps tap named controls with
 * Tap and then read visibility through Shown, or through a panel's IsVisible and IsInteractive.
 * Escape presses the key and then advances one frame before anything is checked. Loading tests
 * step Host.Frame or Run and read the label, bar and slider that report progress.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    static int[] Flags() => new[] { 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("mission" + i)).ToArray();

    [Fact]
    public void FirstRunUnlocksMissionOneOnlyAndKeepsAnExistingSave()
    {
        Load(0);
        // A first menu load leaves only mission1 set.
        Assert.Equal(new[] { 1, 0, 0, 0 }, Flags());
        PlayerPrefs.SetInt("mission3", 1);
        // Reloading after mission3 is set keeps it: the menu sets mission1 without clearing the
        // others.
        Load(0);
        Assert.Equal(new[] { 1, 0, 1, 0 }, Flags());
    }

    [Fact]
    public void LockedMissionIsGreyedWithItsLockAndTakesNoTap()
    {
        PlayerPrefs.SetInt("mission1", 1);
        PlayerPrefs.SetInt("mission2", 1);
        Load(0);
        dfButton open = Get<dfButton>("mission2"), locked = Get<dfButton>("mission3"), lockIcon = Get<dfButton>("m3l");
        // An open mission has full opacity, takes taps and hides its m2l lock icon.
        Assert.Equal((1f, true, false), (open.Opacity, open.IsInteractive, Get<dfButton>("m2l").IsVisible));
        // A locked one drops to half opacity and stops taking taps, while its lock icon shows and
        // stays interactive.
        Assert.Equal((0.5f, false, true, true), (locked.Opacity, locked.IsInteractive, lockIcon.IsVisible, lockIcon.IsInteractive));
        Tap("missionselection");
        // Tap reports false for the locked button, and the mission list stays up.
        Assert.False(Tap("mission3"));
        Assert.True(Shown("missionlist"));
    }

    [Fact]
    public void MenuTapsSwapPanelsAndEachPlaysTheClick()
    {
        Load(0);
        var click = Get<AudioSource>("soundemitter");
        foreach (var (button, from, to) in new[] { ("missionselection", "mainpanel", "missionlist"), ("backtomenu", "missionlist", "mainpanel"),
            ("options", "mainpanel", "optionpanel"), ("backtomenu", "optionpanel", "mainpanel"), ("missionselection", "mainpanel", "missionlist"),
            ("mission1", "missionlist", "briefpanel"), ("backtomissionelection", "briefpanel", "missionlist") })
        {
            // Cleared before each tap so every step has to start the click itself.
            click.isPlaying = false;
            Assert.True(Tap(button));
            Assert.True(click.isPlaying);
            Assert.True(Shown(to));
            // The panel left behind must be both hidden and non-interactive, not just hidden.
            Assert.False(Get<dfPanel>(from).IsVisible || Get<dfPanel>(from).IsInteractive);
        }
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void MissionButtonShowsOnlyItsOwnBrief(int mission)
    {
        // All four missions are unlocked so any mission button can be tapped.
        foreach (int i in new[] { 1, 2, 3, 4 }) PlayerPrefs.SetInt("mission" + i, 1);
        Load(0);
        Tap("missionselection");
        Tap("mission" + mission);
        Assert.Equal(mission, Gamemanager.currentlevel);
        Assert.True(Shown("briefpanel"));
        Assert.False(Shown("missionlist"));
        foreach (int i in new[] { 1, 2, 3, 4 })
        {
            // Only the tapped mission's pic and brif controls are visible; the other three stay
            // hidden.
            Assert.Equal(i == mission, Get<dfControl>("pic" + i).IsVisible);
            Assert.Equal(i == mission, Get<dfControl>("brif" + i).IsVisible);
        }
    }

    [Fact]
    public void PlayKeepsTheVolumeAndLoadsTheMissionBehindTheProgressBar()
    {
        Load(0);
        Tap("missionselection");
        Tap("mission1");
        // Set before play; playmainmenu copies it into Gamemanager.soundlevel.
        Get<dfSlider>("soundslider").Value = 0.4f;
        Tap("playmainmenu");
        Assert.Equal(0.4f, Gamemanager.soundlevel);
        Assert.True(Get<dfPanel>("loadingscreen").IsVisible);
        Assert.False(Shown("briefpanel"));
        for (int i = 0; i < 10; i++) Host.Frame();
        // After ten frames the same progress shows three ways: the label as 45%, the bar on a 0 to
        // 1 scale at 0.45 and the slider on a 0 to 100 scale at 45.
        Assert.Equal(("45%", 0.45f, 45f), (Get<dfLabel>("loadinglabel").Text, Get<dfProgressBar>("loadingbar").Value, Get<dfSlider>("loadingslider").Value));
        while (Get<dfLabel>("loadinglabel").Text != "100%") Host.Frame();
        Assert.Equal((1f, 100f), (Get<dfProgressBar>("loadingbar").Value, Get<dfSlider>("loadingslider").Value));
        // Reaching 100% does not switch scenes at once: still scene 0 after 0.3 seconds, scene 1
        // by 0.5.
        Run(0.3f);
        Assert.Equal(0, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ActivateSceneSwitchesWithoutWaitingForTheBar()
    {
        Load(0);
        Tap("missionselection");
        Tap("mission1");
        Tap("playmainmenu");
        // At 0.9 seconds the bar is short of 100%, so the switch below comes from ActivateScene
        // alone.
        Run(0.9f);
        Assert.NotEqual("100%", Get<dfLabel>("loadinglabel").Text);
        Get<MainmenuGui>("menu").ActivateScene();
        Host.Frame();
        Host.Frame();
        // Two frames after ActivateScene, scene 1 is loaded.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MoreGamesOpensTheStoreOnceFromTheMenuAndFromTheQuitPanel()
    {
        Load(0);
        const string store = "OpenURL https://play.google.com/store/apps/developer?id=Example+Studio";
        // Output must be exactly one OpenURL line, both from the menu and after Escape brings up
        // the quit panel.
        Assert.Equal(store, Output(() => Tap("moregames")).Trim());
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(store, Output(() => Tap("moregames")).Trim());
    }

    [Fact]
    public void SoundSliderSetsTheVolume()
    {
        Load(0);
        Get<dfSlider>("soundslider").Value = 0.3f;
        Assert.Equal(0.3f, Get<AudioSource>("soundemitter").volume);
    }

    static void Escape()
    {
        // Every escape assertion runs after this one frame that follows the key press.
        Host.Press(KeyCode.Escape);
        Host.Frame();
    }

    [Fact]
    public void EscapeStopsTimeBehindTheQuitPanelAndQuitNoBringsThePanelBack()
    {
        Load(0);
        Tap("missionselection");
        Escape();
        // Escape stops time and replaces the mission list with the quit panel.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("quitpanel"));
        Assert.False(Shown("missionlist") || Shown("mainpanel"));
        Tap("quitno");
        // quitno restores time and the panel that was showing, here the mission list.
        Assert.Equal((1f, true, false), (Time.timeScale, Shown("missionlist"), Shown("quitpanel")));

        Tap("backtomenu");
        Tap("options");
        Escape();
        Tap("quitno");
        // From the options panel, quitno brings the options panel back.
        Assert.Equal((1f, true), (Time.timeScale, Shown("optionpanel")));
        // Tapping quityes prints a line containing Quit.
        Assert.Contains("Quit", Output(() => { Escape(); Tap("quityes"); }));
    }

    [Fact]
    public void EscapeIsIgnoredWhileLoadingAndAfterAWinOrALoss()
    {
        Load(0);
        // Each blocking state is set alone and cleared before the next: the visible loading
        // screen, then gameover, then LEVELCOMPLETE.
        Get<dfPanel>("loadingscreen").IsVisible = true;
        Escape();
        Get<dfPanel>("loadingscreen").IsVisible = false;
        Gamemanager.gameover = true;
        Escape();
        Gamemanager.gameover = false;
        Gamemanager.LEVELCOMPLETE = true;
        Escape();
        // After all three presses time still runs, no quit panel showed and the main panel is
        // still up.
        Assert.Equal((1f, false, true), (Time.timeScale, Shown("quitpanel"), Shown("mainpanel")));
    }

    [Fact]
    public void EscapeInAMissionHidesItsPanelsAndTurnsInputOffUntilQuitNo()
    {
        Load(1);
        var input = GameObject.FindWithTag("Player").GetComponent<FPSInputController>();
        // These four panels and the HUD are all hidden by Escape in a mission.
        foreach (string panel in new[] { "restartconfirm", "mainmenuconfirm", "gameoverpanel", "levelcompletepanel" })
            Get<dfPanel>(panel).IsVisible = true;
        Escape();
        Assert.False(input.enabled);
        Assert.All(new[] { "restartconfirm", "mainmenuconfirm", "gameoverpanel", "levelcompletepanel", "hud" }, p => Assert.False(Get<dfPanel>(p).IsVisible));
        Tap("quitno");
        // quitno brings back the HUD, not the four panels that were open, and turns input and time
        // back on.
        Assert.Equal((true, 1f, true), (input.enabled, Time.timeScale, Shown("hud")));
        // With the options panel up, quitno returns to it with time stopped and input off.
        Get<dfPanel>("optionpanel").IsVisible = true;
        Escape();
        Tap("quitno");
        Assert.Equal((false, 0f, true), (input.enabled, Time.timeScale, Shown("optionpanel")));
        // Mission 2 before play still shows its brief, and quitno returns there with time still at
        // 0.
        Load(2);
        Escape();
        Tap("quitno");
        Assert.Equal((0f, true), (Time.timeScale, Shown("briefpanel")));
    }

    [Fact]
    public void TweenButtonPlaysOnHoverAndOnLeaveOncePerPass()
    {
        Load(0);
        dfTweenPlayableBase grow = Get<dfTweenPlayableBase>("grow"), shrink = Get<dfTweenPlayableBase>("shrink");
        // The second argument names the message sent instead of a click.
        Tap("tweenbutton", "OnMouseHover");
        Assert.Equal((true, false), (grow.IsPlaying, shrink.IsPlaying));
        grow.IsPlaying = false;
        // A second hover in a row does not replay grow.
        Tap("tweenbutton", "OnMouseHover");
        Assert.False(grow.IsPlaying);
        Tap("tweenbutton", "OnMouseLeave");
        Assert.True(shrink.IsPlaying);
        shrink.IsPlaying = false;
        Tap("tweenbutton", "OnMouseLeave");
        Assert.False(shrink.IsPlaying);
        // After a leave, hover plays grow again: one play for each hover and leave pass.
        Tap("tweenbutton", "OnMouseHover");
        Assert.True(grow.IsPlaying);
    }
}
