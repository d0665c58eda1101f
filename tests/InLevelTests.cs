/*
 * Drives in-level gameplay scripts through the same fake scene: the driving HUD's button commands,
 * the pause driver, crash damage, tutorial trigger popups, bus stop doors, the guide bird, two
 * joysticks and a follow camera. Shared state flows through PlayerPrefs keys such as
 * SelectedBusNo, PauseClick and LevelFailCond, through Time.timeScale, and through static fields
 * such as NewTouch.InputVector and BirdAiContriller.SpeedOfBird. For that reason each test resets
 * the host and sets the prefs it relies on before its first frame. Button scripts are driven by
 * string commands, and level changes are read back through Application.loadedLevelName or the host
 * log.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class InLevelTests
{
    /// <summary>
    /// The Player tag is what the trigger, door and bird scripts under test are expected to react
    /// to.
    /// </summary>
    static GameObject PlayerBus()
    {
        var bus = Scene.Obj("Bus1");
        bus.tag = "Player";
        return bus;
    }

    /// <summary>The HUD with the camera and the selected bus's lights that it looks up by name.</summary>
    static InGameUiController Hud()
    {
        // The light and projector names end in Bus1. This matches the SelectedBusNo of 1 that the
        // driving test stores before calling this helper.
        var camera = Scene.Obj("RCCDemoSceneMainCamera");
        camera.AddComponent<AudioSource>();
        // The clip is named so that the log line "PlayOneShot Horn on RCCDemoSceneMainCamera" can
        // identify it. The AudioSource added just above sits on the same camera object.
        camera.AddComponent<RCCCarCamera>().HornSound = new AudioClip { name = "Horn" };
        Scene.Add<Light>("IndicatorLeftBus1");
        Scene.Add<Light>("IndicatorRightBus1");
        Scene.Obj("BlobLightProjectorBus1");
        var hud = Scene.Screen<InGameUiController>("HUD");
        GameObject[] icons = new GameObject[13];
        for (int i = 0; i < icons.Length; i++) icons[i] = Scene.Obj("Icon" + i);
        hud.GreenDrive = icons[0]; hud.RedDrive = icons[1]; hud.GreenRev = icons[2]; hud.RedRev = icons[3];
        hud.RightIndicatorOn = icons[4]; hud.RightIndicatorOff = icons[5];
        hud.LeftIndicatorOn = icons[6]; hud.LeftIndicatorOff = icons[7];
        hud.LightOn = icons[8]; hud.LightOff = icons[9]; hud.PauseObj = icons[10];
        return hud;
    }

    [Fact]
    public void DrivingHud_DriveIndicatorsLightsHornAndPause()
    {
        Host.Reset("Level1");
        PlayerPrefs.SetInt("SelectedBusNo", 1);
        var hud = Hud();
        var left = GameObject.Find("IndicatorLeftBus1").GetComponent<Light>();
        var right = GameObject.Find("IndicatorRightBus1").GetComponent<Light>();
        var headlight = GameObject.Find("BlobLightProjectorBus1");
        Host.Frame();
        // After the first frame the headlight projector is off, the drive icon is green and the
        // reverse icon is red.
        Assert.False(headlight.activeSelf);
        Assert.True(hud.GreenDrive.activeSelf && hud.RedRev.activeSelf && !hud.GreenRev.activeSelf);

        hud.NewBtnActions("RevActiv");
        Host.Frame();
        Assert.True(hud.GreenRev.activeSelf && hud.RedDrive.activeSelf && !hud.GreenDrive.activeSelf);

        hud.NewBtnActions("Lefti");
        Host.Frame();
        Assert.True(hud.LeftIndicatorOn.activeSelf);
        // The blinker is dark on its first frame and lit after one second.
        Assert.Equal(0f, left.intensity);
        Host.Run(1);
        Assert.Equal(1f, left.intensity);
        hud.NewBtnActions("Righti");
        // Switching sides darkens the left light at once, before any frame runs. The right light
        // then changes over a second while the left one stays dark.
        Assert.Equal(0f, left.intensity);
        Assert.True(hud.RightIndicatorOn.activeSelf && !hud.LeftIndicatorOn.activeSelf);
        Host.Frame();
        float first = right.intensity;
        Host.Run(1);
        Assert.NotEqual(first, right.intensity);
        Assert.Equal(0f, left.intensity);
        hud.NewBtnActions("Lefti");
        Assert.True(hud.LeftIndicatorOn.activeSelf && !hud.RightIndicatorOn.activeSelf);
        Host.Frame();
        first = left.intensity;
        Host.Run(1);
        Assert.NotEqual(first, left.intensity);
        Assert.Equal(0f, right.intensity);
        hud.NewBtnActions("Righti");
        Assert.True(hud.RightIndicatorOn.activeSelf);
        // A second Righti press turns the indicator off, so after two seconds the right light must
        // be dark.
        hud.NewBtnActions("Righti");
        Host.Run(2);
        Assert.Equal(0f, right.intensity);

        hud.NewBtnActions("Light");
        Assert.True(headlight.activeSelf && hud.LightOn.activeSelf);
        hud.NewBtnActions("Light");
        Assert.False(headlight.activeSelf || hud.LightOn.activeSelf);

        hud.NewBtnActions("Horn");
        // The horn is played through PlayOneShot on the camera object's AudioSource and is checked
        // through the host log.
        Assert.True(Scene.Logged("PlayOneShot Horn on RCCDemoSceneMainCamera"));

        hud.NewBtnActions("Pause");
        Assert.True(hud.PauseObj.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        hud.NewBtnActions("Resume");
        Assert.False(hud.PauseObj.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Retry pressed while paused must restore timeScale to 1 and reload Level1. A fresh HUD is
        // then built on the reloaded scene before Home is tried.
        hud.NewBtnActions("Pause");
        hud.NewBtnActions("Retry");
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Scene.Logged("Scene loaded: Level1"));
        hud = Hud();
        hud.NewBtnActions("Home");
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void PauseMenu_OnlyWhilePauseClickIsOne()
    {
        Host.Reset("Level3");
        var pause = Scene.Add<PauseDriver>("PauseDriver");
        pause.PauseObj = Scene.Obj("PausePanel");
        Host.Frame();
        // PauseClick is unset here, so neither the Pause command nor Escape shows the panel or
        // stops time. The driver acts only while that pref is 1.
        Assert.False(pause.PauseObj.activeSelf);
        pause.PuseDriverFun("Pause");
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.False(pause.PauseObj.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        PlayerPrefs.SetInt("PauseClick", 1);
        pause.PuseDriverFun("Pause");
        Assert.True(pause.PauseObj.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        pause.PuseDriverFun("Play");
        Assert.False(pause.PauseObj.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // With PauseClick at 1, Escape toggles the pause: the first press shows the panel and
        // stops time, and the second press hides it.
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.True(pause.PauseObj.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.False(pause.PauseObj.activeSelf);

        pause.PuseDriverFun("Pause");
        pause.PuseDriverFun("Retry");
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Scene.Logged("Scene loaded: Level3"));
        // Retry reloaded Level3, so a new PauseDriver and panel are added before Home is checked.
        pause = Scene.Add<PauseDriver>("PauseDriver");
        pause.PauseObj = Scene.Obj("PausePanel");
        pause.PuseDriverFun("Home");
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void CrashDamage_ThreeHitsFailTheLevel()
    {
        Host.Reset("Level2");
        var icons = new[] { Scene.Obj("Health1"), Scene.Obj("Health2"), Scene.Obj("Health3") };
        var health = Scene.Add<HealthForBus>("Bus1");
        var enemy = Scene.Obj("Car");
        enemy.tag = "Enemy";
        Host.Frame();
        // A hit on the untagged wall is ignored, and the two enemy hits in the same frame count as
        // one. As a result only the third health icon goes off.
        health.SendMessage("OnCollisionEnter", new Collision(Scene.Obj("Wall")));
        health.SendMessage("OnCollisionEnter", new Collision(enemy));
        health.SendMessage("OnCollisionEnter", new Collision(enemy));
        Host.Frame();
        Assert.False(icons[2].activeSelf);
        Assert.True(icons[1].activeSelf);
        // Counted hits need about two seconds between them. A hit 1.9 s after the first leaves
        // icon 2 on, while one at 2.1 s takes icon 2 off and still keeps the level running.
        Host.Run(1.9f);
        health.SendMessage("OnCollisionEnter", new Collision(enemy));
        Host.Frame();
        Assert.True(icons[1].activeSelf);
        Host.Run(0.2f);
        health.SendMessage("OnCollisionEnter", new Collision(enemy));
        Host.Run(2.1f);
        Assert.False(icons[1].activeSelf);
        Assert.Equal("Level2", Application.loadedLevelName);
        // The third counted hit fails the level with LevelFailCond 2, which differs from the 1
        // written when the time limit runs out.
        health.SendMessage("OnCollisionEnter", new Collision(enemy));
        Host.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("LevelFailCond"));
        Assert.Equal("LevelFailed", Application.loadedLevelName);
    }

    [Fact]
    public void TutorialPopups_OnlyTheFirstPlayerEntryActs()
    {
        Host.Reset("Level1");
        // The player's collider is on a child named BusSide of the Player-tagged bus, while the
        // stranger's collider has no tag.
        var side = Scene.Add<BoxCollider>("BusSide", PlayerBus());
        var stranger = Scene.Add<BoxCollider>("Car");
        var popups = new MonoBehaviour[] { Scene.Add<FirstPopUp>("Task"), Scene.Add<TimePopup>("Time"), Scene.Add<CameraPopup>("Camera") };
        string[] keys = { "TaskPref", "TimePopup", "CameraPopUp" };
        Host.Frame();
        // Each popup gets the same sequence. After a stranger's entry its key reads 1. The first
        // player entry sets the key to 2 and clears CanShowSteeringWheel. A second player entry
        // leaves the re-armed flag at 1.
        for (int i = 0; i < popups.Length; i++)
        {
            PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
            popups[i].SendMessage("OnTriggerEnter", stranger);
            Assert.Equal(1, PlayerPrefs.GetInt(keys[i]));
            popups[i].SendMessage("OnTriggerEnter", side);
            Assert.Equal(2, PlayerPrefs.GetInt(keys[i]));
            Assert.Equal(0, PlayerPrefs.GetInt("CanShowSteeringWheel"));
            PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
            popups[i].SendMessage("OnTriggerEnter", side);
            Assert.Equal(1, PlayerPrefs.GetInt("CanShowSteeringWheel"));
        }
    }

    [Fact]
    public void BusStopDoors_OpenForThePlayer()
    {
        Host.Reset("Level1");
        var doors = Scene.Add<DoorOpenON>("StopDoors");
        doors.door1 = Scene.Add<Animator>("Door1");
        doors.door2 = Scene.Add<Animator>("Door2");
        doors.door1.enabled = doors.door2.enabled = false;
        Host.Frame();
        // An untagged collider leaves both door animators disabled, while a Player-tagged one
        // enables both.
        doors.SendMessage("OnTriggerEnter", Scene.Add<BoxCollider>("Car"));
        Assert.False(doors.door1.enabled || doors.door2.enabled);
        doors.SendMessage("OnTriggerEnter", PlayerBus().AddComponent<BoxCollider>());
        Assert.True(doors.door1.enabled && doors.door2.enabled);
    }

    [Fact]
    public void GuideBird_MovesOnlyWhileTheBusIsNear()
    {
        Host.Reset("Level1");
        PlayerPrefs.SetInt("SelectedBusNo", 1);
        var bus = PlayerBus();
        // The bus starts 20 units behind the bird at the origin, which counts as too far away, so
        // the bird holds still for the first second.
        bus.transform.position = new Vector3(0, 0, -20);
        var route = Scene.Obj("Waypoints");
        Scene.Obj("WP0", route).transform.position = new Vector3(0, 5, 30);
        Scene.Obj("WP1", route).transform.position = new Vector3(30, 5, 30);
        var bird = Scene.Add<BirdAiContriller>("Bird");
        bird.Buses = new[] { bus };
        bird.WayPointsParent = route;
        bird.ParentObj = Scene.Obj("BirdHolder");
        bird.nextWaypointPassRadius = 1;
        bird.SpeedForTheBird = 5;
        BirdAiContriller.SpeedOfBird = 2;
        Host.Frame();
        // The bird is expected to create a child named Navigator with a NavMeshAgent of radius,
        // speed and height 1 and avoidance priority 99.
        var agent = bird.transform.GetChild(0).GetComponent<NavMeshAgent>();
        Assert.Equal("Navigator", agent.name);
        Assert.Equal(1f, agent.radius);
        Assert.Equal(1f, agent.speed);
        Assert.Equal(1f, agent.height);
        Assert.Equal(99, agent.avoidancePriority);

        Host.Run(1);
        Assert.Equal(Vector3.zero, bird.transform.position);
        bus.transform.position = new Vector3(0, 0, -5);
        // Parenting the bus to the bird keeps it 5 units behind as the bird moves, so the bus
        // stays near for the rest of the test.
        bus.transform.parent = bird.transform;
        Host.Run(1);
        // The waypoints sit at height 5, but the bird's y stays at 0. It covers about 10 units a
        // second here, reaching WP0 at z 30 and then heading toward WP1 along x.
        Assert.Equal(10f, bird.transform.position.z, 0);
        Assert.Equal(0f, bird.transform.position.y);
        Host.Run(2.5f);
        Assert.Equal(1, bird.currentWaypoint);
        Assert.True(bird.transform.position.x > 0);
        Host.Run(4);
        // A currentWaypoint of 2 is past the last of the two waypoints. From then on the bird must
        // hold its position, and no exception may be logged.
        Assert.Equal(2, bird.currentWaypoint);
        Vector3 held = bird.transform.position;
        Host.Run(1);
        Assert.Equal(held, bird.transform.position);
        Assert.False(Scene.Logged("Exception"));
    }

    [Fact]
    public void TouchJoystick_InputVectorAndKnob()
    {
        Host.Reset("Level1");
        var pad = Scene.Add<Image>("Pad");
        pad.rectTransform.sizeDelta = new Vector2(200, 200);
        pad.transform.position = new Vector3(1000, 100, 0);
        var knob = Scene.Img("Knob", pad.gameObject);
        var touch = pad.gameObject.AddComponent<NewTouch>();
        Host.Frame();
        // The pad is 200 pixels square at (1000, 100). Pressing alone leaves the input vector at
        // zero.
        touch.OnPointerDown(new PointerEventData { position = new Vector2(900, 200) });
        Assert.Equal(Vector3.zero, NewTouch.InputVector);
        touch.OnDrag(new PointerEventData { position = new Vector2(1000, 300) });
        // d is 1/√2, so the drag to (1000, 300) yields a unit vector at 45 degrees in the x-z
        // plane. The knob's anchored position is that vector's x and z times 100, half the pad's
        // size, placed on screen x and y.
        const float d = 0.70710677f;
        Assert.Equal(new Vector3(d, 0, d), NewTouch.InputVector);
        Assert.Equal(new Vector3(d * 100, d * 100, 0), (Vector3)knob.rectTransform.anchoredPosition);
        Assert.True(NewTouch.ClickingPlayerJoystick);
        // Releasing clears the static click flag and returns both the input vector and the knob to
        // zero.
        touch.OnPointerUp(new PointerEventData());
        Assert.False(NewTouch.ClickingPlayerJoystick);
        Assert.Equal(Vector3.zero, NewTouch.InputVector);
        Assert.Equal(Vector3.zero, (Vector3)knob.rectTransform.anchoredPosition);
    }

    [Fact]
    public void StickJoystick_MovesAndTurnsTheCharacter()
    {
        Host.Reset("Level1");
        var driver = Scene.Add<CharacterController>("Driver");
        var anim = driver.gameObject.AddComponent<Animator>();
        var stick = Scene.Add<Image>("Stick");
        stick.rectTransform.sizeDelta = new Vector2(100, 100);
        var knob = Scene.Obj("Knob", stick.gameObject);
        knob.transform.position = new Vector3(500, 100, 0);
        var joystick = stick.gameObject.AddComponent<JoystickNew>();
        joystick.button = knob;
        joystick.Chare = driver;
        Host.Frame();
        // In this test, Present 2 is the idle animator value and Present 1 the moving one.
        Assert.Equal(2, anim.GetInteger("Present"));
        joystick.OnPointerDown(new PointerEventData());
        // Holding the mouse 100 pixels below the knob's rest at (500, 100) pulls the knob only 50
        // down, half the stick's 100-pixel size. In that frame the driver moves 0.05 along x and
        // turns to face 90 degrees of yaw.
        Host.Mouse(new Vector3(500, 0, 0), true);
        Host.Frame();
        Assert.Equal(new Vector3(500, 50, 0), knob.transform.position);
        Assert.Equal(new Vector3(0.05f, 0, 0), driver.transform.position);
        Assert.Equal(90f, driver.transform.eulerAngles.y, 2);
        Assert.Equal(1, anim.GetInteger("Present"));
        Host.Mouse(new Vector3(500, 0, 0), false);
        Host.Frame();
        // Releasing returns the knob to its rest position and the animator to idle.
        Assert.Equal(new Vector3(500, 100, 0), knob.transform.position);
        Assert.Equal(2, anim.GetInteger("Present"));
    }

    [Fact]
    public void FollowCamera_EasesTowardTheTarget()
    {
        Host.Reset("Level1");
        var target = Scene.Obj("Bus1").transform;
        target.position = new Vector3(10, 0, 0);
        target.eulerAngles = new Vector3(0, 90, 0);
        var cam = Scene.Add<TestCam>("Camera");
        cam.Target = target;
        // One frame covers a fixed fraction of each gap: yaw 2.7 is 3% of the target's 90, and x 1
        // is 10% of 10. The camera is also pitched to 13 degrees.
        Host.Frame();
        Assert.Equal(2.7f, cam.transform.eulerAngles.y, 2);
        Assert.Equal(13f, cam.transform.eulerAngles.x, 2);
        Assert.Equal(new Vector3(1, 0, 0), cam.transform.position);
        // After ten seconds the camera has settled on the target's yaw and x.
        Host.Run(10);
        Assert.Equal(90f, cam.transform.eulerAngles.y, 1);
        Assert.Equal(10f, cam.transform.position.x, 2);
    }
}
