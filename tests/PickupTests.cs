/*
 * Exercises the bus pickup and drop-off flow of a level. Each test builds a level scene and sends
 * trigger messages from the bus or its front check into pickup and drop zones. It then advances
 * the host clock and checks which buttons, camera views, children and scene names result. Level
 * resets the host to a numbered level scene and stores the selected level and bus before building
 * it, so every test that calls it starts from that saved state. Board chains the pickup and a long
 * wait, so later steps start with the children already seated.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
    /// <summary>
    /// Reads the n-th child of the camera-view holder. In these tests index 0 is the view that
    /// comes back once an action ends, and 3, 4 and 5 are the views that replace it during pickup
    /// and drop-off.
    /// </summary>
    static bool View(GameObject views, int n) { return views.transform.GetChild(n).gameObject.activeSelf; }

    static Level1 Level(int level = 1)
    {
        // The scene name is built from the number, so Level(16) resets to "Level16", the name
        // DropOff later compares with Application.loadedLevelName.
        Host.Reset("Level" + level);
        PlayerPrefs.SetInt("SelectedLevel", level);
        PlayerPrefs.SetInt("SelectedBusNo", 1);
        // Build follows the PlayerPrefs writes, so whatever the built objects read of
        // SelectedLevel and SelectedBusNo is already stored.
        var s = Level1.Build();
        Host.Run(0.1f);
        return s;
    }

    static void Board(Level1 s)
    {
        // The wait of 15 seconds is past the 14.4 seconds (5.6 + 0.8 + 8) after which PickupAtStop
        // finds every child seated.
        s.PickupZone.SendMessage("OnTriggerEnter", s.Bus.GetComponent<Collider>());
        Host.Run(15);
    }

    [Fact]
    public void SelectedBusIsActiveInItsSavedColour()
    {
        Host.Reset("Level1");
        PlayerPrefs.SetInt("SelectedBusNo", 2);
        // The colour is stored one-based: colour 3 must put Bus2MatColors[2], the third texture,
        // on the renderer's first material.
        PlayerPrefs.SetInt("Bus2Color", 3);
        var buses = new GameObject[8];
        // All eight buses start inactive, so the assertions see only what InstBus switches on for
        // bus 2.
        for (int i = 0; i < 8; i++) buses[i] = Scene.Obj("Bus" + (i + 1), null, false);
        var inst = Scene.Add<InstBus>("GameManager");
        inst.Buses = buses;
        var paint = inst.gameObject.AddComponent<BusColorChanging>();
        paint.Bus2Obj = buses[1];
        var renderer = buses[1].AddComponent<MeshRenderer>();
        paint.Bus2MatColors = new[] { new Texture(), new Texture(), new Texture(), new Texture(), new Texture() };
        Host.Frame();
        Assert.True(buses[1].activeSelf);
        Assert.False(buses[0].activeSelf);
        Assert.Same(paint.Bus2MatColors[2], renderer.materials[0].mainTexture);
    }

    [Fact]
    public void PickupAtStop_ChildrenQueueBoardAndSit()
    {
        var s = Level();
        // The first assertions run before any wait: the trigger alone hides the three button
        // groups, swaps view 0 for view 4 and enables the door animator.
        s.PickupZone.SendMessage("OnTriggerEnter", s.Bus.GetComponent<Collider>());
        Assert.False(s.Buttons.activeSelf || s.Buttons1.activeSelf || s.Buttons2.activeSelf);
        Assert.True(View(s.CamViews, 4) && !View(s.CamViews, 0));
        Assert.True(s.BusDoor.GetComponent<Animator>().enabled);
        // Found before the wait because it must be inactive afterwards, and GameObject.Find does
        // not return inactive objects.
        var stopCollider = GameObject.Find("StopCollider");
        Host.Run(5.6f);
        Assert.True(Scene.Logged("OpenTheDoor"));
        // s.PickupZone tests false once its object is destroyed, through Unity's bool conversion
        // on UnityEngine.Object.
        Assert.False(stopCollider.activeSelf || s.PickupZone);
        // At 5.6 seconds only the first child stands at stop1. The second reaches stop2 0.8
        // seconds later, and the steering wheel flag is still 0 while boarding goes on.
        Assert.Equal(GameObject.Find("stop1").transform.position, s.Kids[0].transform.position);
        Host.Run(0.8f);
        Assert.Equal(GameObject.Find("stop2").transform.position, s.Kids[1].transform.position);
        Assert.Equal(0, PlayerPrefs.GetInt("CanShowSteeringWheel"));
        Host.Run(8);
        // Once seated, each child is parented under an object named after it plus "2". For
        // example, KidA ends under KidA2, the same seat that opens the exit route in the last
        // test.
        foreach (GameObject kid in s.Kids)
        {
            Assert.True(kid.GetComponent<Animator>().GetBool("sit"));
            Assert.Equal(kid.name + "2", kid.transform.parent.name);
        }
        Assert.True(s.Buttons.activeSelf && s.Buttons1.activeSelf && s.Buttons2.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CanShowSteeringWheel"));
        Assert.Equal(1, s.BusDoor.GetComponent<Animator>().GetInteger("OpenDoor"));
        Assert.True(View(s.CamViews, 0) && !View(s.CamViews, 4));
    }

    [Fact]
    public void SingleBusPickup_FiveChildrenFit()
    {
        var s = Level();
        var stop = Scene.Obj("SingleBusStop");
        var kids = new GameObject[5];
        // The door starts inactive with a disabled animator, and BusDoor11 starts active, so the
        // checks after the trigger show the pickup swapping them.
        var door = Scene.Obj("BusDoor1", s.Bus, false);
        door.AddComponent<Animator>().enabled = false;
        var door11 = Scene.Obj("BusDoor11", s.Bus);
        for (int i = 0; i < 5; i++)
        {
            kids[i] = Scene.Obj("Pupil" + i, stop);
            kids[i].AddComponent<Animator>();
            var child = kids[i].AddComponent<ChildrenTest1>();
            child.BusDoor1 = door;
            child.ColliderObj = Scene.Obj("PupilCollider" + i);
            child.ButtonsObj = s.Buttons;
            // Pupil i gets the seat "Pupil" + i + "1" under the bus, which must be its parent
            // after boarding.
            Scene.Obj("Pupil" + i + "1", s.Bus);
        }
        stop.AddComponent<ChildrenManager1>().children = kids;
        var trigger = Scene.Add<PickupTrigger1>("PickupTrigger1", stop);
        trigger.BusStopobj = Scene.Obj("Marker");
        trigger.ColliderOBj = Scene.Obj("StopCollider");
        trigger.ButtonsObj = s.Buttons; trigger.ButtonsObj1 = s.Buttons1; trigger.ButtonsObj2 = s.Buttons2;
        trigger.BusDoor1 = door; trigger.BusDoor11 = door11;
        // One frame runs before the trigger so the newly added components have had their first
        // update.
        Host.Frame();
        trigger.SendMessage("OnTriggerEnter", s.Bus.GetComponent<Collider>());
        Assert.True(door.activeSelf && !door11.activeSelf && door.GetComponent<Animator>().enabled);
        // This pickup shows view 3, where the level's own pickup zone shows view 4.
        Assert.True(View(s.CamViews, 3) && !s.Buttons.activeSelf);
        Host.Run(16);
        // Both the stop collider and the destroyed trigger test false after the 16-second run.
        Assert.False(trigger.ColliderOBj.activeSelf || trigger);
        foreach (GameObject kid in kids)
        {
            Assert.True(kid.GetComponent<Animator>().GetBool("sit"));
            Assert.Equal(kid.name + "1", kid.transform.parent.name);
        }
        Assert.True(s.Buttons.activeSelf && View(s.CamViews, 0));
        Assert.Equal(1, door.GetComponent<Animator>().GetInteger("OpenDoor"));
    }

    [Fact]
    public void DropOff_CountsAfterOneAndAHalfSeconds()
    {
        var s = Level();
        var front = s.FrontCheck.GetComponent<Collider>();
        // Worked timing: contact held 1.2 seconds and then left shows nothing a second later,
        // while a fresh contact held 1.6 seconds shows the children. The delay therefore lies
        // between 1.2 and 1.6 seconds, matching the test name.
        s.DropZone.SendMessage("OnTriggerStay", front);
        Host.Run(1.2f);
        s.DropZone.SendMessage("OnTriggerExit", front);
        Host.Run(1);
        Assert.False(s.DropKids[0].gameObject.activeSelf);
        s.DropZone.SendMessage("OnTriggerStay", front);
        Host.Run(1.6f);
        Assert.True(s.DropKids[0].gameObject.activeSelf && s.DropKids[2].gameObject.activeSelf);
        Assert.False(s.Buttons.activeSelf || s.Buttons1.activeSelf);
        Assert.True(View(s.CamViews, 5));
        Assert.False(s.DropZone.GetComponent<BoxCollider>().enabled);
        // After the drop the final camera is on by 3.5 seconds. Level1 is still loaded at 10.3
        // seconds, and LevelComplete is loaded by 10.6 seconds.
        Host.Run(3.5f);
        Assert.True(s.FinalCamera.activeSelf);
        Host.Run(6.8f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Host.Run(0.3f);
        Assert.Equal("LevelComplete", Application.loadedLevelName);

        // Level 16 takes two deliveries; the first gives the controls back.
        s = Level(16);
        var second = Scene.Obj("DropZone2");
        second.AddComponent<BoxCollider>();
        var drop = second.AddComponent<DropCheck>();
        drop.TouchedObj = second;
        drop.Buttons = s.Buttons;
        // All three children point at one inactive object, so a single activeSelf check covers
        // them.
        drop.Child1 = drop.Child2 = drop.Child3 = Scene.Obj("Kids2", null, false).transform;
        Host.Frame();
        s.DropZone.SendMessage("OnTriggerStay", s.FrontCheck.GetComponent<Collider>());
        // After the first delivery level 16 stays loaded and gives back the buttons and view 0.
        // Only the second zone's delivery loads LevelComplete within 8.6 seconds.
        Host.Run(9);
        Assert.True(s.Buttons.activeSelf && View(s.CamViews, 0));
        Assert.Equal("Level16", Application.loadedLevelName);
        second.SendMessage("OnTriggerStay", s.FrontCheck.GetComponent<Collider>());
        Host.Run(8.6f);
        Assert.Equal("LevelComplete", Application.loadedLevelName);
    }

    [Fact]
    public void SingleBusDropOff_RaisesTheSharedCount()
    {
        var s = Level();
        var zone = Scene.Obj("DropZone1");
        zone.AddComponent<BoxCollider>();
        var drop = zone.AddComponent<DropCheck1>();
        drop.TouchedObj = zone;
        drop.Buttons = s.Buttons;
        drop.ColliderObj = Scene.Obj("ZoneCollider");
        drop.Child1 = drop.Child2 = drop.Child3 = Scene.Obj("Kids1", null, false).transform;
        Host.Frame();
        zone.SendMessage("OnTriggerStay", s.FrontCheck.GetComponent<Collider>());
        // DropCheck1 shows its children between 3.4 and 3.6 seconds of contact, later than
        // DropCheck's 1.6.
        Host.Run(3.4f);
        Assert.False(drop.Child1.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.True(drop.Child1.gameObject.activeSelf && View(s.CamViews, 5) && !s.Buttons2.activeSelf);
        // LevelCompleteCountNew is static on DropCheck and keeps values from earlier tests.
        // Reading it first lets the check expect exactly one more after DropCheck1 finishes.
        int before = DropCheck.LevelCompleteCountNew;
        Host.Run(7);
        Assert.Equal(before + 1, DropCheck.LevelCompleteCountNew);
        Assert.Equal(1, PlayerPrefs.GetInt("CanCallLevelComp"));
    }

    [Fact]
    public void ChildrenLeaveTheBus_AlongSeatsBusTriggerStopAndDropPoints()
    {
        var s = Level();
        Board(s);
        var kid = s.Kids[0].GetComponent<ChildrenTest>();
        // CheckNewPoints is called by hand on a seated child, and 25 seconds lets it walk the
        // whole list.
        kid.CheckNewPoints();
        Host.Run(25);
        // Expected order: the two seats, the bus trigger, the stop, then the three drop points.
        // The child ends unparented, standing at the last point.
        string[] route = { "KidA2", "KidA1", "bustrigger", "stop1", "KidAd1", "KidAd2", "KidAd3" };
        Assert.Equal(route, kid.newpoints.ConvertAll(p => p.name).ToArray());
        Assert.Null(kid.transform.parent);
        Assert.Equal(GameObject.Find("KidAd3").transform.position, kid.transform.position);
    }
}
