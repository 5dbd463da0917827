using System;
using UnityEngine;

// The host's part of a run: the scenes registered as the build lists them, the menu loaded, then a player's
// taps from the first start to mission 1 complete, printing what the scripts show after each step and ending
// on the unlock that the win saves.
Host.Register(0, Scenes.Menu);
Host.Register(1, () => Scenes.Mission(1));
PlayerPrefs.DeleteAll();
Application.LoadLevel(0);
Host.Frame();

Console.WriteLine($"First run: saved mission1..4 = {PlayerPrefs.GetInt("mission1")} {PlayerPrefs.GetInt("mission2")} {PlayerPrefs.GetInt("mission3")} {PlayerPrefs.GetInt("mission4")}");
foreach (string name in new[] { "mission2", "mission3", "mission4" })
{
    var mission = Scenes.Get<dfButton>(name);
    Console.WriteLine($"  {name}: {(mission.IsInteractive ? "open" : "locked")}, opacity {mission.Opacity}, lock shown {Scenes.Get<dfButton>(name[0] + name.Substring(7) + "l").IsVisible}");
}
Tap("missionselection");
Console.WriteLine($"Mission list shown: {Scenes.Get<dfPanel>("missionlist").IsVisible}, menu shown: {Scenes.Get<dfPanel>("mainpanel").IsVisible}");
Tap("mission1");
Console.WriteLine($"Brief of mission {Gamemanager.currentlevel}: picture 1 shown {Scenes.Get<dfControl>("pic1").IsVisible}, brief 1 shown {Scenes.Get<dfControl>("brif1").IsVisible}, picture 2 shown {Scenes.Get<dfControl>("pic2").IsVisible}");
Tap("playmainmenu");
string shown = "";
for (int frame = 0; frame < 100 && Application.loadedLevel == 0; frame++)
{
    Host.Frame();
    string now = Application.loadedLevel == 0 ? Scenes.Get<dfLabel>("loadinglabel").Text : shown;
    if (now != shown) Console.Write((shown = now) + " ");
}
Host.Frame();
Console.WriteLine($"\nMission {Application.loadedLevel} loaded: range {Scenes.Get<dfLabel>("distance").Text}, time left {Scenes.Get<dfLabel>("timer").Text}");

Transform player = GameObject.FindWithTag("Player").transform;
for (int i = 0; i < 3; i++)
{
    player.rotation = Quaternion.Euler(0, 30 * i, 0);
    Host.Frame();
    Console.WriteLine($"Turned to {30 * i} degrees: range {Scenes.Get<dfLabel>("distance").Text}");
    Tap("Fire");
    Host.Frame();
    Console.WriteLine($"Fire: kills {Scenes.Get<dfLabel>("enemykilled").Text}, time left {Scenes.Get<dfLabel>("timer").Text}");
}
Host.Frame(1);
Console.WriteLine($"Level complete shown: {Scenes.Get<dfPanel>("levelcompletepanel").IsVisible}, HUD shown: {Scenes.Get<dfPanel>("hud").IsVisible}, input on: {player.GetComponent<FPSInputController>().enabled}");
Console.WriteLine($"Enemies left: {GameObject.FindGameObjectsWithTag("Enemy").Length}, saved mission2 = {PlayerPrefs.GetInt("mission2")}");
return Gamemanager.LEVELCOMPLETE && PlayerPrefs.GetInt("mission2") == 1 ? 0 : 1;

static void Tap(string name) => Scenes.Tap(name);
