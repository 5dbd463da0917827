/*
 * Exercises the enemy, hostage and strike-team scripts by building small scenes in code and
 * checking health values, game flags, panels and spawned clones. Each test calls Load with a
 * mission number and, where it needs objects, a setup action; Make, Shooter, Member and Hostage
 * put together the children, tags and components that the assertions later read. Several tests
 * drive the RAIN actions directly through Start, Execute and Stop, or send trigger and collision
 * messages by name. They then advance time with Run or Host.Frame before asserting. Spawned copies
 * are counted by their names with the (Clone) suffix.
 */
using System.Linq;
using RAIN.Action;
using RAIN.Core;
using UnityEngine;
using Xunit;

public class AiTests : SceneTest
{
    /// <summary>
    /// Loaded from Resources on each access; strikeforcehit and enemyhitbystrikeforce get it as
    /// bloodsheed, and its copies are counted as Blood(Clone).
    /// </summary>
    static GameObject Blood => (GameObject)Resources.Load("Blood");
    /// <summary>
    /// Counts the Transforms returned by FindObjectsOfType whose name matches exactly, so spawned
    /// copies must be asked for with their (Clone) suffix.
    /// </summary>
    static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    /// <summary>
    /// Reorders Scenes.Make's arguments so the position comes second and the parent and tag can be
    /// left out; the tag defaults to Untagged.
    /// </summary>
    static GameObject Make(string name, Vector3 at, Transform parent = null, string tag = "Untagged") => Scenes.Make(name, parent, tag, at);

    /// <summary>A body whose Firingposition stands two units up, facing the given way.</summary>
    static GameObject Shooter(string name, Vector3 at, float yaw)
    {
        var body = Make(name, at);
        body.transform.rotation = Quaternion.Euler(0, yaw, 0);
        // Firingposition hangs under a gun child, not the body itself; with the body at (5,0,0)
        // and yaw 0 the first test expects the muzzle flash at (5,2,0).
        Make("Firingposition", new Vector3(0, 2, 0), Make("gun", default, body.transform).transform);
        return body;
    }

    static strikeforcehit Member(string name, Vector3 at)
    {
        // The BoxCollider gives the stub raycast a unit box to hit and is what trigger tests hand
        // over; the AI and Entity children exist so death tests can assert they are removed.
        var member = Make(name, at, null, "striketeam");
        member.AddComponent<BoxCollider>();
        member.AddComponent<Rigidbody>();
        member.AddComponent<Animation>();
        Make("AI", default, member.transform);
        Make("Entity", default, member.transform);
        var hit = member.AddComponent<strikeforcehit>();
        hit.bloodsheed = Blood;
        return hit;
    }

    static prisnorscript Hostage(GameObject guard = null)
    {
        // Placed at (0,0,10), ten units straight ahead of a shooter at the origin with yaw 0.
        var hostage = Make("hostage", new Vector3(0, 0, 10), null, "agent").AddComponent<prisnorscript>();
        hostage.gameObject.AddComponent<BoxCollider>();
        hostage.helthbar = Scenes.Make<dfProgressBar>("health");
        hostage.ai = Make("hostageAI", default, hostage.transform);
        // Starts inactive so tests can see the hostage script switch it on, after the wake delay
        // or once the guard is gone.
        hostage.ai.SetActive(false);
        // Null unless a guard object is passed; the mission-two wake test passes one and later
        // destroys it.
        hostage.gaurd1 = guard;
        return hostage;
    }

    [Fact]
    public void EnemyFireFlashesTheMuzzleAtTheFiringPosition()
    {
        Load(1);
        var ai = new AI { Body = Shooter("shooter", new Vector3(5, 0, 0), 0) };
        var fire = new enemyfire();
        // Start, Execute and Stop are called in that order, and the flash is looked up only after
        // Stop.
        fire.Start(ai);
        Assert.Equal(RAINAction.ActionResult.SUCCESS, fire.Execute(ai));
        fire.Stop(ai);
        // Two units above the body at (5,0,0) gives (5,2,0) for the flash.
        Assert.Equal(new Vector3(5, 2, 0), GameObject.Find("SniperMuzzleFire(Clone)").transform.position);
    }

    [Fact]
    public void EnemyFireAtAlliesHitsTheHostageOrAStrikeTeamMemberFromBelowTheFiringPoint()
    {
        Load(2, () =>
        {
            // The shooter carries a unit box of its own; the stub raycast ignores any box that
            // holds the ray origin, so a shot starting inside the shooter does not stop there.
            Shooter("shooter", Vector3.zero, 0).AddComponent<fiinganimationevent>().gameObject.AddComponent<BoxCollider>();
            Hostage();
            Member("sforce1", new Vector3(10, 0, 0));
        });
        var shooter = GameObject.Find("shooter");
        var ai = new AI { Body = shooter };
        // With yaw 0 the shooter faces +z, where the hostage stands ten units away.
        new level3enemyfire().Execute(ai);
        // Health and its bar both read 80 after one hit: 20 a hit from 100, as the hostage test
        // shows with four hits leaving 20.
        Assert.Equal((80f, 80f), (Get<prisnorscript>("hostage").health, Get<dfProgressBar>("health").Value));
        // Yaw 90 turns the shooter to +x, toward sforce1 ten units away, for the animation-event
        // shot.
        shooter.transform.rotation = Quaternion.Euler(0, 90, 0);
        shooter.GetComponent<fiinganimationevent>().fireanimationevent();
        Assert.Equal(80, Get<strikeforcehit>("sforce1").health);
        // One muzzle flash per shot, one from the action and one from the animation event.
        Assert.Equal(2, Count("SniperMuzzleFire(Clone)"));
    }

    [Fact]
    public void HostageLosesTwentyAHitAndItsDeathEndsTheGameWithItsAiOff()
    {
        // The hostage's ai is switched on at setup so the test can see death turn it off.
        Load(2, () => Hostage().ai.SetActive(true));
        var hostage = Get<prisnorscript>("hostage");
        // Four hits at 20 each take the bar from 100 to 20, still short of death.
        for (int i = 0; i < 4; i++) hostage.gameObject.SendMessage("hitByBullet");
        Assert.Equal((20f, false, true), (Get<dfProgressBar>("health").Value, Gamemanager.gameover, hostage.ai.activeSelf));
        // The fifth hit reaches zero: game over is set, the panel shows and the ai is deactivated.
        hostage.gameObject.SendMessage("hitByBullet");
        Assert.Equal((true, true, false), (Gamemanager.gameover, Shown("gameoverpanel"), hostage.ai.activeSelf));
    }

    [Fact]
    public void MissionTwoHostageWakesAfterTwentySecondsOrWithItsGuardGoneAndFinishingCompletesTheMission()
    {
        Load(2, () => Hostage(Make("guard", default)));
        Tap("play");
        var hostage = Get<prisnorscript>("hostage");
        // At 19.5 seconds after play the ai is still off and by 20.5 it is on, so the wake lands
        // inside that second.
        Run(19.5f);
        Assert.False(hostage.ai.activeSelf);
        Run(1);
        Assert.True(hostage.ai.activeSelf);

        // A fresh load with the same setup, this time removing the guard so the wake comes early.
        Load(2, () => Hostage(Make("guard", default)));
        Tap("play");
        Object.Destroy(GameObject.Find("guard"));
        // 0.2 seconds is enough once the guard is destroyed, far below the twenty-second wait.
        Run(0.2f);
        Assert.True(Get<prisnorscript>("hostage").ai.activeSelf);
        // The collider handed over belongs to an object named finishingpoint; entering it sets
        // mission3 to 1 and shows the level complete panel.
        Get<prisnorscript>("hostage").gameObject.SendMessage("OnTriggerEnter", Make("finishingpoint", default).AddComponent<BoxCollider>());
        Assert.Equal((1, true), (PlayerPrefs.GetInt("mission3"), Shown("levelcompletepanel")));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void StrikeForceFiresAtAnEnemyInSightAndKillsItOnTheFifthHit(int mission)
    {
        Load(mission, () =>
        {
            // sforce at z -30 with yaw 180 faces -z, so the target at z -40 is ten units ahead.
            Shooter("sforce", new Vector3(0, 0, -30), 180).AddComponent<strikeforcefire>();
            var target = Make("target", new Vector3(0, 0, -40), null, "Enemy");
            target.AddComponent<BoxCollider>();
            target.AddComponent<Animation>();
            target.AddComponent<enemyhitbystrikeforce>().bloodsheed = Blood;
            Make("AI", default, target.transform);
            Make("Entity", default, target.transform);
        });
        Tap("play");
        // In mission 1 the player first kills three enemies at yaws 0, 30 and 60, which is why the
        // label there ends at 4/4 rather than 1/1.
        if (mission == 1)
            foreach (int yaw in new[] { 0, 30, 60 })
            {
                GameObject.FindWithTag("Player").transform.rotation = Quaternion.Euler(0, yaw, 0);
                Tap("Fire");
            }
        var enemy = Get<enemyhitbystrikeforce>("target");
        var ai = new AI { Body = GameObject.Find("sforce") };
        var action = new strikeforcecustomaction();
        action.Start(ai);
        // Runs before enemyinsight is set; since the four Executes below leave health at exactly
        // 20, this call and the one without a Body deal no damage.
        action.Execute(ai);
        ai.WorkingMemory.SetItem("enemyinsight", enemy.gameObject);
        // Shares the working memory but has no Body; the health check below shows it does not hit.
        action.Execute(new AI { WorkingMemory = ai.WorkingMemory });
        // Four hits of 20 bring the target from 100 to 20 while its AI child stays active.
        for (int i = 0; i < 4; i++) action.Execute(ai);
        Assert.Equal((20f, true), (enemy.health, enemy.transform.FindChild("AI").gameObject.activeSelf));
        // The fifth hit returns SUCCESS; one more Execute follows before the death animation is
        // checked.
        Assert.Equal(RAINAction.ActionResult.SUCCESS, action.Execute(ai));
        action.Execute(ai);
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("Die_knocked_backward"));
        // The body ends at z -45, five units further from the sforce at -30 than its starting -40,
        // with its AI switched off.
        Assert.Equal((-45f, false), (enemy.transform.position.z, enemy.transform.FindChild("AI").gameObject.activeSelf));
        Assert.Equal(mission == 1 ? "4/4" : "1/1", Get<dfLabel>("enemykilled").Text);
        // Mission 1 shows three more Blood clones than mission 3, one for each of the player's
        // kills.
        Assert.Equal(mission == 1 ? 9 : 6, Count("Blood(Clone)"));
        Host.Frame();
        // One frame after the last kill, mission 1 has moved on to scene 2 while mission 3 is
        // still on scene 3.
        Assert.Equal(mission == 1 ? 2 : 3, Application.loadedLevel);
        // Only in mission 3 are the body's BoxCollider and Entity child checked for removal.
        if (mission == 3) Assert.Equal((null, null), (enemy.GetComponent<BoxCollider>(), enemy.transform.FindChild("Entity")));
    }

    [Fact]
    public void StrikeTeamMemberTakesTwentyAHitDiesOnTheNextAndTheLastDeathEndsTheGame()
    {
        Load(3, () =>
        {
            Member("sforce1", new Vector3(10, 0, 0));
            Member("sforce2", new Vector3(20, 0, 0));
        });
        strikeforcehit one = Get<strikeforcehit>("sforce1"), two = Get<strikeforcehit>("sforce2");
        Transform shooter = Make("shooter", default).transform;
        // Five hits take sforce1 from 100 to 0, yet it still counts as remaining: death comes on
        // the following hit.
        for (int i = 0; i < 5; i++) one.strikeforcehitbybullet(shooter);
        Assert.Equal((0f, 5, 2), (one.health, Count("Blood(Clone)"), strikeforcehit.forcememberremaining));
        // The sixth hit kills and the seventh lands on a dead member; forcememberremaining still
        // drops only once, from 2 to 1.
        for (int i = 0; i < 2; i++) one.strikeforcehitbybullet(shooter);
        Host.Frame();
        // With one member left the game is not over, and the dead body has turned kinematic.
        Assert.Equal((1, false, true, 8f), (strikeforcehit.forcememberremaining, Gamemanager.gameover, one.GetComponent<Rigidbody>().isKinematic, one.transform.position.z));
        Assert.True(one.GetComponent<Animation>().IsPlaying("MR_Daying_squat"));
        Assert.Equal((null, null, null), (one.GetComponent<BoxCollider>(), one.transform.FindChild("AI"), one.transform.FindChild("Entity")));
        // Six hits kill sforce2, the last member, which ends the game and shows the game over
        // panel.
        for (int i = 0; i < 6; i++) two.strikeforcehitbybullet(shooter);
        Assert.Equal((true, true), (Gamemanager.gameover, Shown("gameoverpanel")));
    }

    static dfButton Follower(string name)
    {
        // A dfButton with a dfFollowObject, matching the package pointer buttons that the door
        // script hides, retargets and shows again.
        var button = Scenes.Make<dfButton>(name);
        button.gameObject.AddComponent<dfFollowObject>();
        return button;
    }

    [Fact]
    public void PackageTakenRemovesItsMemberWakesTheExtraEnemiesAndDropsWhereItsSteamStood()
    {
        Load(3, () =>
        {
            var door = Scenes.Make<stealingpacakage>("roomdoor");
            // With stealingtime 3 each package drop appears between 2.8 and 3.1 seconds after a
            // member enters.
            door.stealingtime = 3;
            // Both steam slots and both package slots share one object, so every drop appears at
            // the steam's (5,0,5) and every copy is named package(Clone).
            door.steam1 = door.steam2 = Make("steam", new Vector3(5, 0, 5));
            door.s1 = door.s2 = Make("package", default);
            // The pointer child is copied with each package and is what btn2 gets attached to
            // after a drop.
            Make("pointer", default, door.s2.transform);
            door.newenemies = new[] { Make("extra", default) };
            door.newpositions = new[] { Make("extraposition", default) };
            // The extra enemy and its position start inactive so the test can see the first entry
            // activate them.
            door.newenemies[0].SetActive(false);
            door.newpositions[0].SetActive(false);
            (door.btn1, door.btn2) = (Follower("btn1"), Follower("btn2"));
            Member("sforce1", default);
            Member("sforce2", default);
        });
        Tap("play");
        var door = Get<stealingpacakage>("roomdoor");
        // sforce2 enters first; a frame later the label reads 0/5, btn2 is hidden with its follow
        // off, the extras are active and sforce2 is gone.
        door.gameObject.SendMessage("OnTriggerEnter", Get<BoxCollider>("sforce2"));
        Host.Frame();
        Assert.Equal(("0/5", false, false), (Get<dfLabel>("enemykilled").Text, door.btn2.IsVisible, door.btn2.GetComponent<dfFollowObject>().enabled));
        Assert.True(door.newenemies[0].activeSelf && door.newpositions[0].activeSelf);
        Assert.Null(GameObject.Find("sforce2"));
        // No drop at 2.8 seconds; by 3.1 seconds the package(Clone) stands at the steam position.
        Run(2.8f);
        Assert.Null(GameObject.Find("package(Clone)"));
        Run(0.3f);
        var drop = GameObject.Find("package(Clone)");
        Assert.Equal(new Vector3(5, 0, 5), drop.transform.position);
        Assert.Equal((drop.transform.FindChild("pointer").gameObject, true, true), (door.btn2.GetComponent<dfFollowObject>().attach, door.btn2.IsVisible, door.btn2.GetComponent<dfFollowObject>().enabled));

        // sforce1's entry sets totalenemyinlevel to 5 and hides btn1 before any frame runs.
        door.gameObject.SendMessage("OnTriggerEnter", Get<BoxCollider>("sforce1"));
        Assert.Equal((5, false), (Gamemanager.totalenemyinlevel, door.btn1.IsVisible));
        Host.Frame();
        Assert.Null(GameObject.Find("sforce1"));
        Run(2.8f);
        Assert.Equal(1, Count("package(Clone)"));
        Run(0.3f);
        // The second drop makes two copies and shows btn1, while btn2 stays attached to the first
        // drop's pointer.
        Assert.Equal((2, true, drop.transform.FindChild("pointer").gameObject), (Count("package(Clone)"), door.btn1.IsVisible, door.btn2.GetComponent<dfFollowObject>().attach));
    }

    [Fact]
    public void StrikeTeamReachingTheGoalCompletesMissionThreeOnce()
    {
        Load(3, () =>
        {
            Member("sforce1", default);
            Member("sforce2", default);
            Scenes.Make<level3ending>("level3ending");
        });
        var goal = GameObject.Find("level3ending");
        // The first member through sets mission4 to 1, sets LEVELCOMPLETE and shows the panel.
        goal.SendMessage("OnTriggerEnter", Get<BoxCollider>("sforce1"));
        Assert.Equal((1, true, true), (PlayerPrefs.GetInt("mission4"), Gamemanager.LEVELCOMPLETE, Shown("levelcompletepanel")));
        // A second member entering after completion is left alone: a frame later sforce1 is
        // destroyed but sforce2 still exists.
        goal.SendMessage("OnTriggerEnter", Get<BoxCollider>("sforce2"));
        Host.Frame();
        Assert.Equal((false, true), ((bool)GameObject.Find("sforce1"), (bool)GameObject.Find("sforce2")));
    }

    [Fact]
    public void PatrolHelperSetsCanpetrolAndDeletesTheClosestPointAndAssignKeepsItsFirstAi()
    {
        Load(1);
        var point = Make("point", default);
        var ai = new AI();
        // closetopoint is the working-memory item gotopetrolling reads; the object is destroyed by
        // the next frame.
        ai.WorkingMemory.SetItem("closetopoint", point);
        Assert.Equal(RAINAction.ActionResult.SUCCESS, new gotopetrolling().Execute(ai));
        Host.Frame();
        Assert.Equal((true, false), (ai.WorkingMemory.GetItem<bool>("canpetrol"), (bool)point));
        var assign = new assignaivalues();
        // Start takes the first ai; Execute with a different one leaves enemyai on the first.
        assign.Start(ai);
        Assert.Equal(RAINAction.ActionResult.SUCCESS, assign.Execute(new AI()));
        Assert.Same(ai, assign.enemyai);
    }

    [Fact]
    public void HidingSpotGoesTwoSecondsAfterAnAgentAndASpawnPointTakesItsRootASecondAfterItsEnemy()
    {
        Load(1);
        var spot = Scenes.Make<destroyhidingspot>("spot").gameObject;
        var root = Make("spawnroot", default);
        var spawn = Scenes.Make<spawningpointscript>("spawn", root.transform).gameObject;
        Host.Frame();
        // The hostage is tagged agent; the spot is still active at 1.9 seconds and inactive by
        // 2.1.
        spot.SendMessage("OnTriggerEnter", Make("hostage", default, null, "agent").AddComponent<BoxCollider>());
        // The collision comes from an object named level3enemyafter; the spawn root survives 0.9
        // seconds and is gone by 1.9.
        spawn.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("level3enemyafter", default) });
        Run(0.9f);
        Assert.True(root);
        Run(1);
        Assert.Equal((true, false), (spot.activeSelf, (bool)root));
        Run(0.2f);
        // The spot is deactivated rather than destroyed: the object remains and only activeSelf
        // turns false.
        Assert.False(spot.activeSelf);
    }

    [Fact]
    public void RagdollLooksAtItsRootWhenNothingIsSet()
    {
        Load(1);
        var root = Make("ragdoll", default);
        // The script sits on a child bone; with LootAtObject unset, one frame later it holds the
        // parent root object.
        var ragdoll = Scenes.Make<AS_RagdollReplace>("bone", root.transform);
        Host.Frame();
        Assert.Same(root, ragdoll.LootAtObject);
    }

    [Fact]
    public void ToastMakesTheJavaObjectWithTheMessageAndDuration()
    {
        // The printed line shows the admob class built with the text, and LENGTH_LONG passed as 1.
        Assert.Equal("AndroidJavaObject admob.admob(saved, 1)", Output(() => Toast.showText("saved", Toast.LENGTH_LONG)).Trim());
    }
}
