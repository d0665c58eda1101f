/*
 * Builds, in code, the objects of the Level 1 scene and of the LevelComplete screen. Obj makes
 * named, placed GameObjects, and Build adds the game's scripts to them and fills each script's
 * fields with the others' objects, so that PickupTrigger, ChildrenTest and DropCheck share the
 * same Buttons and BusDoor. The returned Level1 keeps the bus, the trigger zones and the kids for
 * the caller to drive, message and inspect.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects that the Level 1 and LevelComplete scene files would hold, built on the stand-in.
/// Builds only; the game's scripts do the rest.
/// </summary>
public class Level1
{
    /// <summary>
    /// Program moves Bus, sends trigger messages to PickupZone and DropZone with the colliders of
    /// Bus and FrontCheck, and reads Buttons, BusDoor and each kid's Animator to report progress.
    /// </summary>
    public GameObject Bus, FrontCheck, BusDoor, Buttons, Buttons1, Buttons2, CamViews, Stop, PickupZone, DropZone, FinalCamera;
    public GameObject[] Kids;
    public Transform[] DropKids;

    static GameObject Obj(string name, GameObject parent, Vector3 position)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // The position is set after parenting and is a world position, so a child such as
        // FrontCheck lands at (0, 0, 3) in the world rather than at an offset from its parent.
        go.transform.position = position;
        return go;
    }

    /// <summary>The level with its bus (SelectedBusNo 1), a stop with kids and a drop zone.</summary>
    public static Level1 Build(int kids = 3)
    {
        var s = new Level1();
        Obj("GameManager", null, Vector3.zero);
        var camera = Obj("RCCDemoSceneMainCamera", null, new Vector3(0, 3, -6));
        camera.AddComponent<AudioSource>();
        var carCamera = camera.AddComponent<RCCCarCamera>();
        carCamera.HornSound = new AudioClip { name = "Horn" };
        carCamera.ButtonActionSound1 = new AudioClip { name = "Drop" };
        s.CamViews = Obj("RCCCamManager", null, Vector3.zero);
        s.CamViews.AddComponent<RCCCamManager>();
        // Six views are made and only View0 starts active, which matches what
        // RCCCamManager.ChangeCamera shows while cameraChangeCount is 0.
        for (int i = 0; i < 6; i++) Obj("View" + i, s.CamViews, Vector3.zero).SetActive(i == 0);

        s.Bus = Obj("Bus1", null, Vector3.zero);
        s.Bus.tag = "Player";
        s.Bus.AddComponent<RCCCarCameraConfig>();
        s.Bus.AddComponent<BoxCollider>();
        s.FrontCheck = Obj("FrontCheck", s.Bus, new Vector3(0, 0, 3));
        s.FrontCheck.tag = "FrontCheck";
        s.FrontCheck.AddComponent<BoxCollider>();
        s.BusDoor = Obj("BusDoor", s.Bus, new Vector3(1, 0, 2));
        // The door's Animator starts disabled; Program reports its enabled flag as "door
        // animating" after the pick-up trigger fires.
        s.BusDoor.AddComponent<Animator>().enabled = false;
        Obj("bustrigger", s.Bus, new Vector3(1.5f, 0, 2));
        s.Buttons = Obj("Buttons", null, Vector3.zero);
        s.Buttons1 = Obj("Buttons1", null, Vector3.zero);
        s.Buttons2 = Obj("Buttons2", null, Vector3.zero);

        // The bus stop: the kids, their queue points, the pick-up trigger and the stop's marker.
        s.Stop = Obj("BusStop", null, new Vector3(20, 0, 6));
        var marker = Obj("StopMarker", null, new Vector3(20, 0, 3));
        var stopCollider = Obj("StopCollider", null, new Vector3(20, 0, 3));
        s.Kids = new GameObject[kids];
        // There are always five queue points, stop1 to stop5 at x 20 to 24, whatever the number of
        // kids.
        for (int i = 0; i < 5; i++) Obj("stop" + (i + 1), null, new Vector3(20 + i, 0, 4));
        for (int i = 0; i < kids; i++)
        {
            // The letter follows the index, so the default three kids are KidA, KidB and KidC.
            string name = "Kid" + (char)('A' + i);
            s.Kids[i] = Obj(name, s.Stop, new Vector3(22 + i, 0, 8));
            s.Kids[i].AddComponent<Animator>();
            var child = s.Kids[i].AddComponent<ChildrenTest>();
            child.ColliderObj = Obj(name + "Collider", s.Kids[i], s.Kids[i].transform.position);
            child.ButtonsObj = s.Buttons;
            child.BusDoor1 = s.BusDoor;
            // Each kid gets two points on the bus and three drop points, all named after it. For
            // KidB (i = 1) these are KidB1 at (-0.5, 0.5, 0), KidB2 at (0, 0.5, -1), and KidBd1 to
            // KidBd3 at x 61 to 63 and z 9.
            Obj(name + "1", s.Bus, new Vector3(-0.5f, 0.5f, 1 - i));
            Obj(name + "2", s.Bus, new Vector3(0, 0.5f, -i));
            for (int d = 1; d <= 3; d++) Obj(name + "d" + d, null, new Vector3(60 + d, 0, 8 + i));
        }
        // ChildrenManager gets the same array that Program later checks for the "sit" flag.
        s.Stop.AddComponent<ChildrenManager>().children = s.Kids;
        // The trigger's BoxCollider starts enabled, so Program's first pick-up message goes
        // through once the bus reaches (20, 0, 0).
        s.PickupZone = Obj("PickupTrigger", s.Stop, new Vector3(20, 0, 2));
        s.PickupZone.AddComponent<BoxCollider>();
        var pickup = s.PickupZone.AddComponent<PickupTrigger>();
        pickup.BusStopobj = marker;
        pickup.ColliderOBj = stopCollider;
        pickup.ButtonsObj = s.Buttons;
        pickup.BusDoor1 = s.BusDoor;

        s.DropZone = Obj("DropZone", null, new Vector3(60, 0, 2));
        s.DropZone.AddComponent<BoxCollider>();
        var drop = s.DropZone.AddComponent<DropCheck>();
        drop.TouchedObj = s.DropZone;
        drop.Buttons = s.Buttons;
        drop.ColliderObj = Obj("DropCollider", null, new Vector3(60, 0, 2));
        // The chained assignment gives DropCheck and the caller the same camera, which starts
        // inactive.
        s.FinalCamera = drop.FinalCamera = Obj("FinalCamera", null, new Vector3(60, 5, -5));
        s.FinalCamera.SetActive(false);
        var school = Obj("SchoolDoor", null, new Vector3(66, 0, 12));
        // There are always three drop children, one for each of DropCheck's Child1 to Child3, and
        // each starts inactive. Their AnimInt runs from 1 to 3, whatever the number of kids.
        s.DropKids = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            var kid = Obj("DropChild" + (i + 1), s.DropZone, new Vector3(61 + i, 0, 4));
            kid.AddComponent<Animator>();
            var move = kid.AddComponent<DropCharsMove>();
            move.MoveToObj = school;
            move.AnimInt = i + 1;
            kid.SetActive(false);
            s.DropKids[i] = kid.transform;
        }
        drop.Child1 = s.DropKids[0];
        drop.Child2 = s.DropKids[1];
        drop.Child3 = s.DropKids[2];
        return s;
    }

    /// <summary>The LevelComplete screen with its stars, buttons and texts.</summary>
    public static LevelComplete BuildLevelComplete()
    {
        // Program calls this only after the scene has switched to LevelComplete, because the Host
        // destroys every object when it loads a scene.
        var go = new GameObject("LevelComplete");
        go.AddComponent<AudioSource>();
        var screen = go.AddComponent<LevelComplete>();
        screen.ButtonActionSound = new AudioClip { name = "Click" };
        screen.star1 = Ui<Image>("Star1"); screen.star2 = Ui<Image>("Star2"); screen.star3 = Ui<Image>("Star3");
        screen.home = Ui<Image>("Home"); screen.moregames = Ui<Image>("MoreGames"); screen.next = Ui<Image>("Next");
        screen.LevelScoreAch = Ui<Text>("LevelScore"); screen.BonusScoreAch = Ui<Text>("BonusScore");
        screen.TotalScoreAch = Ui<Text>("TotalScore"); screen.TotalScoreAch1 = Ui<Text>("TotalScore1");
        return screen;
    }

    /// <summary>
    /// Each UI element is a new root object holding only the requested component, so the elements
    /// have no parent and no layout.
    /// </summary>
    static T Ui<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}
