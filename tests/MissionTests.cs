/*
 * Plays missions 1 to 4 through the player's controls and checks kills, time, input, panels,
 * loading and enemy deaths. FireAt turns the Player-tagged object to a yaw about y, taps Fire and
 * advances one frame, so each shot's effects can be read right away. Kills reads the enemykilled
 * label as kills over total. Tests add enemies, presets or patrol soldiers through Load's setup
 * action. They step time with Run or Host.Frame so that each delay is bracketed between two
 * readings.
 */
using System;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
    /// <summary>
    /// The input controller on the Player-tagged object; its enabled flag shows whether play input
    /// is on.
    /// </summary>
    static FPSInputController Input => GameObject.FindWithTag("Player").GetComponent<FPSInputController>();
    static string Kills => Get<dfLabel>("enemykilled").Text;

    static void FireAt(float yaw)
    {
        // Yaw 0 faces +z and yaw 180 faces -z; the enemies these tests add stand at positive or
        // negative z on that line.
        GameObject.FindWithTag("Player").transform.rotation = Quaternion.Euler(0, yaw, 0);
        Tap("Fire");
        Host.Frame();
    }

    [Fact]
    public void LaterMissionWaitsOnItsBriefThenPlayPauseAndResumeDriveTimeInputAndPanels()
    {
        Load(2);
        // Mission 2 opens on its brief with time stopped and input off until play.
        Assert.Equal((0f, false), (Time.timeScale, Input.enabled));
        Tap("play");
        Assert.Equal((1f, true, true, false), (Time.timeScale, Input.enabled, Shown("hud"), Shown("briefpanel")));
        Tap("pause");
        Assert.Equal((0f, false, true, false), (Time.timeScale, Input.enabled, Shown("pausepanel"), Shown("hud")));
        Tap("resume");
        Assert.Equal((1f, true, false, true), (Time.timeScale, Input.enabled, Shown("pausepanel"), Shown("hud")));
    }

    [Theory]
    [InlineData("restartconfirm", "restart", 2)]
    [InlineData("mainmenuconfirm", "mainmenu", 0)]
    [InlineData("levelcompletepanel", "nextlevel", 3)]
    public void LevelButtonsLoadTheirSceneBehindTheProgressBar(string panel, string button, int scene)
    {
        Load(2);
        Tap("play");
        // The panel is made visible and interactive by hand before its button is tapped.
        Get<dfPanel>(panel).IsVisible = Get<dfPanel>(panel).IsInteractive = true;
        Tap(button);
        Assert.True(Get<dfPanel>("loadingscreen").IsVisible && Get<dfProgressBar>("loadingbar").IsVisible);
        for (int i = 0; i < 10; i++) Host.Frame();
        // Ten frames give 45% on the label and 45 on the slider, the same as the menu's loading.
        Assert.Equal(("45%", 45f), (Get<dfLabel>("loadinglabel").Text, Get<dfSlider>("loadingslider").Value));
        Run(1.5f);
        // restart reloads scene 2, mainmenu goes to 0 and nextlevel to 3.
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Theory]
    [InlineData("restartconfirm", "restartno")]
    [InlineData("mainmenuconfirm", "gotomenuno")]
    public void NoOnAConfirmReturnsToThePanelTheGameStateNames(string confirm, string no)
    {
        Load(2);
        // gameover wins when both flags are set; LEVELCOMPLETE alone returns to the complete
        // panel, and with neither set the pause panel returns.
        foreach (var (over, complete, back) in new[] { (true, true, "gameoverpanel"), (false, true, "levelcompletepanel"), (false, false, "pausepanel") })
        {
            (Gamemanager.gameover, Gamemanager.LEVELCOMPLETE) = (over, complete);
            Get<dfPanel>(confirm).IsVisible = Get<dfPanel>(confirm).IsInteractive = true;
            Tap(no);
            Assert.True(Shown(back));
            Assert.False(Shown(confirm) || Get<dfProgressBar>("loadingbar").IsVisible);
            // Hidden again so the next round's Shown check cannot pass on a leftover panel.
            Get<dfPanel>(back).IsVisible = false;
        }
    }

    [Fact]
    public void RangeShowsTheDistanceToWhatTheCameraLooksAt()
    {
        Load(1);
        Host.Frame();
        // Two decimals and an m: 19.50 matches the point 19.5 units ahead where the body-part test
        // finds its Blood.
        Assert.Equal("19.50m", Get<dfLabel>("distance").Text);
        GameObject.FindWithTag("Player").transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Frame();
        // Facing yaw 180 the label is cleared to an empty string.
        Assert.Equal("", Get<dfLabel>("distance").Text);
    }

    [Fact]
    public void CountdownRunsOnTheLabelAndEndsTheGameAtZero()
    {
        Load(1);
        Host.Frame(0.9f);
        // After 0.9 seconds the label reads 2:29s, and after another 60 it reads 1:29s, so it
        // shows minutes, then seconds, then s.
        Assert.Equal("2:29s", Get<dfLabel>("timer").Text);
        Host.Frame(60);
        Assert.Equal(("1:29s", false), (Get<dfLabel>("timer").Text, Gamemanager.gameover));
        // The next 90 seconds run past zero, which ends the game, hides the HUD, turns input off
        // and disables the zoom background sprite.
        Host.Frame(90);
        Assert.Equal((false, true, false, false, true), (Shown("hud"), Shown("gameoverpanel"), Input.enabled, Get<dfTextureSprite>("zoombackground").enabled, Gamemanager.gameover));
    }

    [Fact]
    public void LastKillOfMissionOneCompletesItOnceAndUnlocksMissionTwoInTheMenu()
    {
        // The menu is loaded first so the mission flags start as on a first run, with mission2 at
        // 0.
        Load(0);
        Load(1);
        FireAt(0);
        FireAt(30);
        // Two kills of three leave mission2 locked and the level not complete.
        Assert.Equal((0, false), (PlayerPrefs.GetInt("mission2"), Gamemanager.LEVELCOMPLETE));
        FireAt(60);
        Assert.Equal("3/3", Kills);
        // The third kill sets mission2, shows the complete panel, hides the HUD and turns input
        // off.
        Assert.Equal((1, true, false, false), (PlayerPrefs.GetInt("mission2"), Shown("levelcompletepanel"), Shown("hud"), Input.enabled));
        Get<dfPanel>("levelcompletepanel").IsVisible = false;
        // A frame after the panel is hidden it stays hidden, so completion does not show it again.
        Host.Frame();
        Assert.False(Get<dfPanel>("levelcompletepanel").IsVisible);
        Load(0);
        // Back in the menu the mission2 button now takes taps.
        Assert.True(Get<dfButton>("mission2").IsInteractive);
    }

    [Fact]
    public void WeaponButtonsDriveTheManagersGunAndInMissionTwoTheirOwn()
    {
        Load(1);
        Tap("zoom");
        Assert.True(weaponManager.Gun.Zooming);
        Get<dfSlider>("zoomslider").Value = 3;
        // Setting 3 gives -1, and going on to 3.5 and then 3.2 gives 1, so the zoom level depends
        // on the slider's path as well as its value.
        Assert.Equal(-1, weaponManager.Gun.ZoomLevel);
        Get<dfSlider>("zoomslider").Value = 3.5f;
        Get<dfSlider>("zoomslider").Value = 3.2f;
        Assert.Equal(1, weaponManager.Gun.ZoomLevel);
        // A shot at the default yaw kills one of mission 1's three enemies.
        Tap("Fire");
        Assert.Equal("1/3", Kills);

        Load(2);
        Tap("play");
        Tap("zoom");
        Get<dfSlider>("zoomslider").Value = 7;
        // In mission 2 the slider zooms the scene's rifle GunHanddle, while weaponManager.Gun
        // stays unzoomed.
        Assert.Equal((true, 1, false), (Get<GunHanddle>("rifle").Zooming, Get<GunHanddle>("rifle").ZoomLevel, weaponManager.Gun.Zooming));
    }

    [Fact]
    public void ShotAtABodyPartRagdollsTheEnemyWithBloodAndCountsTheKillOnce()
    {
        // The crate enemy behind the player is retagged Untagged; the later yaw 180 shot shows it
        // is neither counted nor ragdolled.
        Load(1, () => Scenes.Enemy("crate", new Vector3(0, 0, -10), 0).tag = "Untagged");
        var enemy = GameObject.Find("enemy0");
        FireAt(0);
        Assert.Equal("1/3", Kills);
        // Blood lands at the hit point, 19.5 units ahead.
        Assert.Equal(new Vector3(0, 0, 19.5f), GameObject.Find("Blood(Clone)").transform.position);
        // The removed Animation and the collider that is no longer a trigger show the switch to
        // ragdoll.
        Assert.Null(enemy.GetComponent<Animation>());
        Assert.False(enemy.GetComponentsInChildren<BoxCollider>()[0].isTrigger);
        Assert.Null(GameObject.Find("Bullet"));
        // A second shot at the same dead enemy leaves the count at 1/3.
        FireAt(0);
        Assert.Equal("1/3", Kills);

        FireAt(180);
        Assert.Equal("1/3", Kills);
        Assert.NotNull(GameObject.Find("crate").GetComponent<Animation>());
    }

    [Fact]
    public void ShotAtAnEnemyWithoutEnemyscriptRagdollsItsSoldier()
    {
        Load(1, () =>
        {
            // The soldier is tagged Enemy and carries only Animation, NavMeshAgent and soildernev,
            // with a Hit_Head part that stays kinematic until hit.
            var soldier = Scenes.Make("soldier", null, "Enemy", new Vector3(0, 0, -10));
            soldier.AddComponent<Animation>();
            soldier.AddComponent<NavMeshAgent>();
            soldier.AddComponent<soildernev>().petrolPoints = new[] { soldier };
            var head = Scenes.Make("head", soldier.transform);
            head.AddComponent<BoxCollider>();
            head.AddComponent<Rigidbody>().isKinematic = true;
            head.AddComponent<Hit_Head>().bloodshed = (GameObject)Resources.Load("Blood");
        });
        FireAt(180);
        // The frame after the shot must print no exception.
        Assert.DoesNotContain("Exception", Output(() => Host.Frame()));
        var soldier = GameObject.Find("soldier");
        Assert.Null(soldier.GetComponent<Animation>());
        Assert.Null(soldier.GetComponent<NavMeshAgent>());
        Assert.False(soldier.GetComponentsInChildren<Rigidbody>()[0].isKinematic);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        // This kind of kill is not counted in Gamemanager.enemyKilled.
        Assert.Equal(0, Gamemanager.enemyKilled);
    }

    [Theory]
    [InlineData("follow", 0.05f, 2f, 19.5f)]
    [InlineData("fast", 0.2f, 1f, 17.5f)]
    [InlineData("hitslow", 0.1f, 1f, -2f)]
    [InlineData("slowhit", 0.1f, 2f, 21.5f)]
    [InlineData("nocamera", 1f, 0f, 0f)]
    public void ActionPresetFramesTheShotAndSlowsTimeForAWhile(string kind, float scale, float x, float z)
    {
        Load(1);
        var camera = Scenes.Make<AS_ActionCamera>("actioncamera");
        GameObject g = Scenes.Make("preset");
        // nocamera falls to the default bullet-follow preset and is left without an ActionCam.
        AS_ActionPreset preset = kind switch
        {
            "fast" => g.AddComponent<AP_FastHit>(),
            "hitslow" => g.AddComponent<AP_HitSlowPreset>(),
            "slowhit" => g.AddComponent<AP_SlowHitPreset>(),
            _ => g.AddComponent<AP_BulletFollowPreset>(),
        };
        if (kind != "nocamera") preset.ActionCam = camera;
        Host.Frame();
        FireAt(0);
        // With the hit at z 19.5, follow puts the camera 2 to the side of it, fast 1 to the side
        // and 2 short, slowhit 2 to the side and 2 past, and hitslow 1 to the side and 2 behind
        // the player at the origin; time scales are 0.05, 0.2, 0.1 and 0.1. Without a camera, time
        // stays at 1 and the camera at the origin, and the kill counts in every case.
        Assert.Equal((scale, new Vector3(x, 0, z), "1/3"), (Time.timeScale, camera.transform.position, Kills));
        Run(3.3f);
        // By 3.3 seconds every preset has restored normal time.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MissionOneBodyLosesItsAnimationAndGoesAfterHalfASecond()
    {
        Load(1);
        FireAt(0);
        var enemy = GameObject.Find("enemy0");
        Assert.Null(enemy.GetComponent<Animation>());
        // Still present at 0.35 seconds and gone by 0.55.
        Run(0.35f);
        Assert.True(enemy);
        Run(0.2f);
        Assert.False(enemy);
    }

    [Fact]
    public void FromMissionTwoTheDeathClipFollowsTheAngleToThePlayerAndTheBodyGoesAfterFourSeconds()
    {
        Load(2, () =>
        {
            // Both enemies get the same third argument and differ only in standing ahead of the
            // player at yaw 0 or behind at yaw 180, which decides hitfromback or hitfromfront.
            Scenes.Enemy("back", new Vector3(0, 0, 20), 0);
            Scenes.Enemy("front", new Vector3(0, 0, -20), 0);
        });
        Tap("play");
        FireAt(0);
        FireAt(180);
        GameObject back = GameObject.Find("back"), front = GameObject.Find("front");
        Assert.True(back.GetComponent<Animation>().IsPlaying("hitfromback"));
        Assert.True(front.GetComponent<Animation>().IsPlaying("hitfromfront"));
        // Both bodies remain at 3.8 seconds and are gone by 4.1.
        Run(3.8f);
        Assert.True(back && front);
        Run(0.3f);
        Assert.False(back || front);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MissionThreeShovesTheBodyTenUnitsAwayFromThePlayerAndRemovesItsEntity(bool packageTaken)
    {
        Load(3, () =>
        {
            var door = Scenes.Make<stealingpacakage>("roomdoor");
            // flag1 is set from packageTaken, and both rows expect the same shove and removals.
            door.flag1 = packageTaken;
            Scenes.Enemy("back", new Vector3(0, 0, 20), 0).roomdoor = door.gameObject;
            Scenes.Enemy("front", new Vector3(0, 0, -20), 0).roomdoor = door.gameObject;
        });
        Tap("play");
        FireAt(0);
        FireAt(180);
        // A third shot at the already dead back enemy must print no exception.
        Assert.DoesNotContain("Exception", Output(() => FireAt(0)));
        Transform back = GameObject.Find("back").transform, front = GameObject.Find("front").transform;
        // Each body moves 10 units further from the player at the origin: back from 20 to 30,
        // front from -20 to -30.
        Assert.Equal((30f, -30f), (back.position.z, front.position.z));
        Assert.Null(back.FindChild("Entity"));
        Assert.Null(front.FindChild("AI"));
    }

    [Fact]
    public void MissionFourBringsOutTheColonelWhoseDeathCompletesItAndWhoseEscapeLosesIt()
    {
        Action scene = () =>
        {
            Scenes.Enemy("guard", new Vector3(0, 0, 20), 0);
            var colonel = Scenes.Enemy("marine_trooper_LOD0", new Vector3(0, 0, -20), 0).gameObject;
            // The AI child is moved out from under the colonel before the colonel is deactivated.
            colonel.transform.FindChild("AI").parent = null;
            colonel.SetActive(false);
            GameObject.FindWithTag("Player").GetComponent<PlayerManager>().colonel = colonel;
        };
        Load(4, scene);
        Tap("play");
        // The inactive colonel can't be found, and the yaw 180 shot does not kill it before the
        // guard dies.
        FireAt(180);
        Assert.Null(GameObject.Find("marine_trooper_LOD0"));
        FireAt(0);
        // A frame after the guard's death the colonel is active and can be found.
        Host.Frame();
        var colonel = GameObject.Find("marine_trooper_LOD0");
        FireAt(180);
        // The colonel dies with Dead_2 and is gone by 4.1 seconds; the complete panel shows, but
        // mission4 stays 0.
        Assert.True(colonel.GetComponent<Animation>().IsPlaying("Dead_2"));
        Run(4.1f);
        Assert.Null(GameObject.Find("marine_trooper_LOD0"));
        Assert.Equal((0, true), (PlayerPrefs.GetInt("mission4"), Shown("levelcompletepanel")));

        Load(4, scene);
        Tap("play");
        FireAt(0);
        Host.Frame();
        // In the second run the colonel reaching mission4ending ends the game instead.
        Scenes.Make<mission4ending>("mission4ending").gameObject.SendMessage("OnTriggerEnter", GameObject.Find("marine_trooper_LOD0").AddComponent<BoxCollider>());
        Assert.Equal((true, true), (Gamemanager.gameover, Shown("gameoverpanel")));
    }

    [Fact]
    public void SoldierWalksItsPatrolIdlingFiveSecondsAtEachPointAndLoops()
    {
        Load(1, () =>
        {
            var soldier = Scenes.Make("soldier", null, "Untagged", new Vector3(0, 0, -50));
            soldier.AddComponent<Animation>();
            // Speed 10 covers each 10-unit leg in one second.
            soldier.AddComponent<NavMeshAgent>().speed = 10;
            var patrol = soldier.AddComponent<soildernev>();
            patrol.petrolPoints = new[] { Scenes.Make("p0", null, "Untagged", new Vector3(0, 0, -40)), Scenes.Make("p1", null, "Untagged", new Vector3(10, 0, -40)) };
            patrol.walk = new AnimationClip { name = "walk" };
            patrol.idle = new AnimationClip { name = "idle" };
        });
        var soldier = GameObject.Find("soldier");
        Func<string, bool> playing = clip => soldier.GetComponent<Animation>().IsPlaying(clip);
        // Walk to p0 over the first second, idle there to about 6 s, walk to p1 until about 7 s,
        // idle to about 12 s and walk back to p0 by about 13 s; the checks at 0.5, 1.5, 5.5, 6.2,
        // 8.2 and 13.2 seconds each fall inside one of those stretches.
        Run(0.5f);
        Assert.True(playing("walk"));
        Run(1);
        Assert.Equal(-40, soldier.transform.position.z);
        Run(4);
        Assert.True(playing("idle"));
        Assert.Equal(0, soldier.transform.position.x);
        Run(0.7f);
        Assert.True(playing("walk"));
        Run(2);
        Assert.True(playing("idle"));
        Assert.Equal(10, soldier.transform.position.x);
        Run(5);
        Assert.Equal(new Vector3(0, 0, -40), soldier.transform.position);
    }
}
