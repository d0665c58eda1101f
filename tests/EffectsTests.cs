/*
 * Checks visual effect scripts by building objects in the fake scene with Scene, stepping time
 * with Host.Frame and Host.Run, and then reading back transforms, material colours, sprites and
 * GUI insets. Each test starts with Host.Reset on a named level before it adds any objects.
 */
using UnityEngine;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void IntroScene_HidesTheListedObjects()
    {
        Host.Reset("IntroLevel");
        var intro = Scene.Add<IntroManager>("IntroManager");
        // Only the two objects handed to SceneObj are expected to go inactive. Road is created
        // afterwards and is not listed, so it must stay active.
        intro.SceneObj = new[] { Scene.Obj("Traffic"), Scene.Obj("Arrows") };
        var kept = Scene.Obj("Road");
        Host.Frame();
        Assert.False(intro.SceneObj[0].activeSelf || intro.SceneObj[1].activeSelf);
        Assert.True(kept.activeSelf);
    }

    [Fact]
    public void BoostGlow_AlphaPulses()
    {
        Host.Reset("Level1");
        var glow = Scene.Add<MeshRenderer>("Glow");
        // With Timerepeat at 2, alpha is asserted at 0.5 after the first frame. Over the next 100
        // frames it must reach about 0.25 at its low end (checked to one decimal) and 1 at its
        // top.
        glow.gameObject.AddComponent<_boost>().Timerepeat = 2;
        Host.Frame();
        Assert.Equal(0.5f, glow.material.color.a, 3);
        float min = 1, max = 0;
        for (int i = 0; i < 100; i++)
        {
            Host.Frame();
            min = System.Math.Min(min, glow.material.color.a);
            max = System.Math.Max(max, glow.material.color.a);
        }
        Assert.Equal(0.25f, min, 1);
        Assert.Equal(1f, max, 3);
    }

    [Fact]
    public void SparkFrame_IconPulsesAndSparksTraceTheFrame()
    {
        Host.Reset("Menu");
        var frame = Scene.Add<type3Script>("Frame");
        frame.transform.position = new Vector3(2, 1, 0);
        frame.MGIcon = Scene.Obj("Icon");
        frame.type3Spark1 = Scene.Obj("Spark1");
        frame.type3Spark2 = Scene.Obj("Spark2");
        // Both sparks start 0.9 below the frame's centre at (2, 1). The later asserts read their
        // positions as offsets from that centre.
        frame.type3Spark1.transform.position = frame.type3Spark2.transform.position = new Vector3(2, 0.1f, 0);
        // At 0.52 s the icon's x scale is near 0.7. At 1.02 s the sparks sit 1.18 left and 1.13
        // right of the centre x of 2, and the y scale is back at 1. At 1.52 s spark 1 has climbed
        // 0.48 and the x scale is 0.7 again. At 2.52 s the sparks have swapped sides. All of these
        // are checked to one decimal place.
        Host.Run(0.52f);
        Assert.Equal(0.7f, frame.MGIcon.transform.localScale.x, 1);
        Host.Run(0.5f);
        Assert.Equal(2 - 1.18f, frame.type3Spark1.transform.position.x, 1);
        Assert.Equal(2 + 1.13f, frame.type3Spark2.transform.position.x, 1);
        Assert.Equal(1f, frame.MGIcon.transform.localScale.y, 1);
        Host.Run(0.5f);
        Assert.Equal(0.1f + 0.48f, frame.type3Spark1.transform.position.y, 1);
        Assert.Equal(0.7f, frame.MGIcon.transform.localScale.x, 1);
        Host.Run(1);
        Assert.Equal(2 + 1.13f, frame.type3Spark1.transform.position.x, 1);
        Assert.Equal(2 - 1.18f, frame.type3Spark2.transform.position.x, 1);
    }

    [Fact]
    public void SpriteCycle_StepsEveryHalfSecond()
    {
        Host.Reset("Menu");
        var sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        var sr = Scene.Add<SpriteRenderer>("Badge");
        sr.gameObject.AddComponent<type4Script>().type4SpirteList = sprites;
        // After the first frame, each 0.5 s step expects indices 1, 2, 3 and 4, then a wrap to 0
        // and 1. The cycle length is therefore the length of the five-sprite array.
        Host.Frame();
        foreach (int expected in new[] { 1, 2, 3, 4, 0, 1 })
        {
            Host.Run(0.5f);
            Assert.Same(sprites[expected], sr.sprite);
        }
    }

    [Fact]
    public void FullScreenSprite_StretchedToTheView()
    {
        Host.Reset("Menu");
        var cam = Scene.Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.orthographicSize = 5;
        var sr = Scene.Add<SpriteRenderer>("Background");
        // Orthographic size 5 gives a view 10 units high, so the 1-unit-tall sprite needs y scale
        // 10. The expected x scale of 8 stretches the 2-unit width to 16 units, which is 1.6 times
        // the view height.
        sr.sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(2, 1, 0)) };
        sr.gameObject.AddComponent<SpriteSize>();
        Host.Frame();
        Assert.Equal(new Vector3(8, 10, 1), sr.transform.localScale);
    }

    [Fact]
    public void GuiSizing_FromThe1280x800Layout()
    {
        Host.Reset("Menu");
        // Sizes are scaled from a 1280x800 layout: 1920/1280 = 1.5 across and 1080/800 = 1.35
        // down. So the close button's 138 x 118.8 comes from 92 x 88, the watch button's 256 x 80
        // becomes 384 x 108, and Ref spans the full 1920 width.
        Screen.SetResolution(1920, 1080, true);
        var settings = Scene.Add<Settings>("Settings");
        GUITexture Tex(string name) { return Scene.Add<GUITexture>(name); }
        settings.SettingsBg = Tex("Bg"); settings.MusicBtn = Tex("Music"); settings.SoundBtn = Tex("Sound");
        settings.CloseBtn = Tex("Close"); settings.ControlLeft = Tex("Left"); settings.ControlRight = Tex("Right"); settings.Ref = Tex("Ref");
        var watch = Scene.Add<GUITexture>("Watch");
        watch.pixelInset = new Rect(0, 0, 256, 80);
        var unlock = watch.gameObject.AddComponent<WatchToUnlockWeapon>();
        unlock.TotalViews = 3;
        unlock.WatchText = Scene.Add<GUIText>("WatchText");
        Host.Frame();
        Assert.Equal(138f, settings.CloseBtn.pixelInset.width, 3);
        Assert.Equal(118.8f, settings.CloseBtn.pixelInset.height, 3);
        Assert.Equal(1920f, settings.Ref.pixelInset.width, 3);
        Assert.Equal(384f, watch.pixelInset.width, 3);
        Assert.Equal(108f, watch.pixelInset.height, 3);
        // The label text is built from TotalViews, which is 3 here, with a line break before "to
        // unlock".
        Assert.Equal(32, unlock.WatchText.fontSize);
        Assert.Equal("Watch 3 videos\nto unlock", unlock.WatchText.text);
    }

    [Fact]
    public void MeshCombine_ChildrenMeshesInOneMesh()
    {
        Host.Reset("Level1");
        var parent = Scene.Add<MeshFilter>("Houses");
        for (int i = 0; i < 2; i++)
        {
            var part = Scene.Add<MeshFilter>("House" + i, parent.gameObject);
            // The children sit at (0,0,5) and (10,0,5). Each combined vertex is a child's triangle
            // moved by that child's position, listed in child order.
            part.transform.position = new Vector3(10 * i, 0, 5);
            part.sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.forward }, triangles = new[] { 0, 1, 2 } };
        }
        parent.gameObject.AddComponent<MeshCombinerEditor>();
        Host.Frame();
        Mesh combined = parent.sharedMesh;
        Assert.Equal(new[] { new Vector3(0, 0, 5), new Vector3(0, 1, 5), new Vector3(0, 0, 6), new Vector3(10, 0, 5), new Vector3(10, 1, 5), new Vector3(10, 0, 6) }, combined.vertices);
        // The second child's indices are shifted by 3, the first child's vertex count. After
        // combining, both children are expected to be deactivated.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, combined.triangles);
        Assert.False(parent.transform.GetChild(0).gameObject.activeSelf || parent.transform.GetChild(1).gameObject.activeSelf);
    }
}
