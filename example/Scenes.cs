using System.Linq;
using UnityEngine;

/// <summary>
/// The host's scenes, built as the scripts look them up: the main menu (0) and a mission (1 to 4), with
/// objects named and tagged as the code finds them and the fields that the editor would fill.
/// </summary>
public static class Scenes
{
    /// <summary>An object under its parent, placed relative to it.</summary>
    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged", Vector3 position = default)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = parent == null ? position : parent.position + parent.rotation * position;
        return g;
    }

    public static T Make<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component, new() =>
        Make(name, parent, tag).AddComponent<T>();

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>A tap on the control of that name that takes it, where several share the name.</summary>
    public static bool Tap(string name, string eventName = "OnClick") =>
        Object.FindObjectsOfType<dfControl>().Where(c => c.name == name).Any(c => Host.Tap(c, eventName));

    static dfPanel Panel(string name, Transform parent, bool visible, string tag = null)
    {
        var panel = Make<dfPanel>(name, parent, tag ?? name);
        panel.IsVisible = panel.IsInteractive = visible;
        return panel;
    }

    static void Buttons(dfControl panel, params string[] names)
    {
        foreach (string name in names) Make<dfButton>(name, panel.transform);
    }

    static dfSlider Slider(string name, Transform parent, float value)
    {
        var slider = Make<dfSlider>(name, parent);
        slider.Value = value;
        return slider;
    }

    public static void Menu()
    {
        Make<createdatabase>("database");
        var emitter = Make<AudioSource>("soundemitter");
        Transform gui = Make("GUI").transform;
        var menu = Make<MainmenuGui>("menu", gui);
        Transform m = menu.transform;
        var main = Panel("mainpanel", m, true);
        Buttons(main, "missionselection", "options", "moregames");
        var tween = Make<dfButton>("tweenbutton", main.transform);
        tween.gameObject.AddComponent<tweenscript>();
        tween.gameObject.AddComponent<dfTweenGroup>().Tweens.AddRange(new[] { Make<dfTweenPlayableBase>("grow", tween.transform), Make<dfTweenPlayableBase>("shrink", tween.transform) });

        var list = Panel("missionlist", m, false);
        Buttons(list, "mission1", "backtomenu");
        menu.mission2 = Make<dfButton>("mission2", list.transform);
        menu.mission3 = Make<dfButton>("mission3", list.transform);
        menu.mission4 = Make<dfButton>("mission4", list.transform);
        menu.m2l = Make<dfButton>("m2l", list.transform);
        menu.m3l = Make<dfButton>("m3l", list.transform);
        menu.m4l = Make<dfButton>("m4l", list.transform);

        var brief = Panel("briefpanel", m, false);
        Buttons(brief, "playmainmenu", "backtomissionelection");
        menu.pic1 = Make<dfTextureSprite>("pic1", brief.transform);
        menu.pic2 = Make<dfTextureSprite>("pic2", brief.transform);
        menu.pic3 = Make<dfTextureSprite>("pic3", brief.transform);
        menu.pic4 = Make<dfTextureSprite>("pic4", brief.transform);
        menu.brif1 = Make<dfLabel>("brif1", brief.transform);
        menu.brif2 = Make<dfLabel>("brif2", brief.transform);
        menu.brif3 = Make<dfLabel>("brif3", brief.transform);
        menu.brif4 = Make<dfLabel>("brif4", brief.transform);

        var options = Panel("optionpanel", m, false);
        Buttons(options, "backtomenu");
        menu.soundvalue = Slider("soundslider", options.transform, 1);
        menu.soundvalue.gameObject.AddComponent<soundsliderEvents>();

        Loading(m, out menu.loadinglable, out menu.loadingbar, out menu.loadingslider);
        menu.soundemitter = emitter.gameObject;

        var quit = Panel("quitpanel", gui, false);
        quit.gameObject.AddComponent<quitapplication>();
        quit.gameObject.AddComponent<quitingscript>().soundemitter = emitter.gameObject;
        Buttons(quit, "quitno", "quityes", "moregames");
    }

    static dfPanel Loading(Transform parent, out dfLabel label, out dfProgressBar bar, out dfSlider slider)
    {
        var loading = Panel("loadingscreen", parent, false);
        label = Make<dfLabel>("loadinglabel", loading.transform);
        bar = Make<dfProgressBar>("loadingbar", loading.transform);
        slider = Make<dfSlider>("loadingslider", loading.transform);
        return loading;
    }

    /// <summary>An enemy: its root tagged Enemy, its AI and Entity, and a body part that takes the player's shot.</summary>
    public static enemyscript Enemy(string name, Vector3 position, float yaw)
    {
        var root = Make(name, null, "Enemy", position);
        root.transform.rotation = Quaternion.Euler(0, yaw, 0);
        root.AddComponent<Animation>();
        var enemy = root.AddComponent<enemyscript>();
        enemy.hitfromback = new AnimationClip { name = "hitfromback" };
        enemy.hitfromfront = new AnimationClip { name = "hitfromfront" };
        Make("AI", root.transform);
        Make("Entity", root.transform);
        var body = Make("spine", root.transform);
        body.AddComponent<BoxCollider>().isTrigger = true;
        body.AddComponent<Rigidbody>().isKinematic = true;
        body.AddComponent<Hit_Body>().bloodshed = (GameObject)Resources.Load("Blood");
        return enemy;
    }

    public static void Mission(int index)
    {
        Make<Gamemanager>("Gamemanager");
        Make<AudioSource>("music");
        var player = Make("Player", null, "Player");
        var manager = player.AddComponent<PlayerManager>();
        player.AddComponent<FPSInputController>();
        player.AddComponent<GunHanddle>();
        player.AddComponent<weaponManager>();
        Make<Camera>("Main Camera", player.transform, "MainCamera");
        var rifle = Make<GunHanddle>("rifle", player.transform);
        if (index == 1)
            for (int i = 0; i < 3; i++)
                Enemy("enemy" + i, Quaternion.Euler(0, 30 * i, 0) * Vector3.forward * 20, 30 * i + 180);

        Transform gui = Make("GUI").transform;
        var hud = Panel("hud", gui, index == 1, "mainpanel");
        Buttons(hud, "Fire", "zoom", "pause");
        manager.distance = Make<dfLabel>("distance", hud.transform);
        manager.timerlable = Make<dfLabel>("timer", hud.transform);
        Make<dfLabel>("enemykilled", hud.transform, "enemykilled");
        manager.zoomslider = Make<dfTextureSprite>("zoombackground", hud.transform);
        var zoom = Slider("zoomslider", hud.transform, 5);
        var controls = hud.gameObject.AddComponent<ingameguicontroll>();
        controls.zoomslider = zoom;
        controls.zoombackground = manager.zoomslider;
        controls.gun = rifle;
        manager.leveldurationminutes = 2.5f;
        manager.mainpanel = hud;

        var levelGui = gui.gameObject.AddComponent<levelGUIcontroller>();
        gui.gameObject.AddComponent<quitingscript>();
        levelGui.mainpanel = hud;
        levelGui.briefpanel = Panel("briefpanel", gui, index > 1);
        Buttons(levelGui.briefpanel, "play");
        levelGui.pausepanel = Panel("pausepanel", gui, false);
        Buttons(levelGui.pausepanel, "resume");
        levelGui.restartpanel = Panel("restartconfirm", gui, false, "restartcofirm");
        Buttons(levelGui.restartpanel, "restart", "restartno");
        levelGui.mainmenupanel = Panel("mainmenuconfirm", gui, false, "mainenuconfirm");
        Buttons(levelGui.mainmenupanel, "mainmenu", "gotomenuno");
        levelGui.gameoverpanel = manager.gameoverpanel = Panel("gameoverpanel", gui, false);
        levelGui.levelcompletepanel = manager.levelcompletepanel = Panel("levelcompletepanel", gui, false);
        Buttons(levelGui.levelcompletepanel, "nextlevel");
        levelGui.loadingbackground = Loading(gui, out levelGui.loadinglable, out levelGui.loadingbar, out levelGui.loadingslider);
        Panel("optionpanel", gui, false);
        var quit = Panel("quitpanel", gui, false);
        quit.gameObject.AddComponent<quitapplication>();
        Buttons(quit, "quitno", "quityes");
    }
}
