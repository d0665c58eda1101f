using System;
using UnityEngine;

/// <summary>
/// The start: plays Level 1 on the stand-in, as Unity would run the scene. It builds the scene,
/// drives the bus to the stop and on to the drop zone, and delivers the engine's trigger messages;
/// the game's scripts do everything else.
/// </summary>
public static class Program
{
    static void Say(string line) { Console.WriteLine(">> " + line); }

    static bool Armed(GameObject trigger) { return trigger && trigger.GetComponent<BoxCollider>().enabled; }

    /// <summary>Moves the bus toward a point a frame at a time, at 10 units a second.</summary>
    static void DriveTo(GameObject bus, Vector3 target)
    {
        while (Vector3.Distance(bus.transform.position, target) > 0.01f)
        {
            bus.transform.position = Vector3.MoveTowards(bus.transform.position, target, 10 * 0.02f);
            Host.Frame();
        }
    }

    public static int Main()
    {
        Host.Reset("Level1");
        PlayerPrefs.SetInt("SelectedLevel", 1);
        PlayerPrefs.SetInt("UnlockedLevels", 1);
        PlayerPrefs.SetInt("SelectedBusNo", 1);
        var level = Level1.Build();
        Host.Run(0.1f);

        Say("Driving to the bus stop");
        DriveTo(level.Bus, new Vector3(20, 0, 0));
        if (Armed(level.PickupZone)) level.PickupZone.SendMessage("OnTriggerEnter", level.Bus.GetComponent<Collider>());
        Say("At the stop: controls shown " + level.Buttons.activeSelf + ", door animating " + level.BusDoor.GetComponent<Animator>().enabled);

        for (int i = 0; i < 1000 && PlayerPrefs.GetInt("CanShowSteeringWheel") != 1; i++) Host.Frame();
        Host.Run(2);
        int seated = Array.FindAll(level.Kids, k => k.GetComponent<Animator>().GetBool("sit")).Length;
        Say(seated + " of " + level.Kids.Length + " children seated; controls shown " + level.Buttons.activeSelf);

        Say("Driving to the drop zone");
        DriveTo(level.Bus, new Vector3(60, 0, 0));
        for (int i = 0; i < 1000 && Application.loadedLevelName == "Level1"; i++)
        {
            if (Armed(level.DropZone)) level.DropZone.SendMessage("OnTriggerStay", level.FrontCheck.GetComponent<Collider>());
            Host.Frame();
        }
        if (Application.loadedLevelName != "LevelComplete")
        {
            Say("The level did not reach the LevelComplete screen");
            return 1;
        }

        Say("LevelComplete loaded");
        Level1.BuildLevelComplete();
        Host.Run(1);
        Say("Coins earned: " + PlayerPrefs.GetInt("TotalCoins") + ", levels unlocked: " + PlayerPrefs.GetInt("UnlockedLevels"));
        return 0;
    }
}
