/*
 * Covers the start-up loaders, the main menu and the daily bonus. Loading1 seeds default
 * PlayerPrefs, LoadingNew fills a bar before opening SelectLanguage, and Menu routes string
 * commands to panels, audio, plug-in calls and delayed level loads. DailyBonusScript reads a
 * private currentdate field, which the tests set through reflection before the script's first
 * frame so that each launch falls on a chosen day. The streak and coin total live in PlayerPrefs
 * and carry across OpenOn calls even though the Menu level is loaded again each time.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>The Loading1 scene: the screen with its morph sprites and texts, after its first frame.</summary>
    static Loading1 BuildLoading1()
    {
        var l = Scene.Screen<Loading1>("Loading1");
        l.morph = Scene.Img("Morph");
        l.morphimg = new[] { new Sprite(), new Sprite(), new Sprite() };
        l.LoadingText = Scene.Txt("LoadingText");
        l.PleaseWait = Scene.Txt("PleaseWait");
        // The first frame is a 25 ms step, the same step the morph checks use.
        Host.Frame(0.025f);
        return l;
    }

    [Fact]
    public void FirstRunLoading_SeedsDefaultsKeepsProgressAndMorphs()
    {
        Host.Reset("Loading1");
        PlayerPrefs.SetInt("UnlockedLevels", 7);
        var l = BuildLoading1();
        // IntroLevelIsDone is written as 0, so the key exists afterwards. Existing progress such
        // as UnlockedLevels 7 is kept.
        Assert.Equal(0, PlayerPrefs.GetInt("IntroLevelIsDone"));
        Assert.True(PlayerPrefs.HasKey("IntroLevelIsDone"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBusNo"));
        Assert.Equal(7, PlayerPrefs.GetInt("UnlockedLevels"));
        for (int i = 1; i <= 8; i++) Assert.Equal(1, PlayerPrefs.GetInt("Bus" + i + "Color"));
        Assert.True(PlayerPrefs.HasKey("MusicOn") && PlayerPrefs.HasKey("SoundOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControltypeSelected"));
        // With MusicOn unset, music starts playing. The morph image is still empty after the first
        // frame, and each following 25 ms frame shows the next sprite.
        Assert.True(l.Audio.isPlaying);
        Assert.Null(l.morph.sprite);
        for (int i = 0; i < 3; i++)
        {
            Host.Frame(0.025f);
            Assert.Same(l.morphimg[i], l.morph.sprite);
        }

        Host.Reset("Loading1");
        PlayerPrefs.SetInt("MusicOn", 1);
        PlayerPrefs.SetInt("SoundOn", 1);
        PlayerPrefs.SetInt("ControltypeSelected", 2);
        l = BuildLoading1();
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.Equal(2, PlayerPrefs.GetInt("ControltypeSelected"));
        // MusicOn 1 means music is off, so no audio plays. A stored control type of 2 is not
        // overwritten.
        Assert.False(l.Audio.isPlaying);
    }

    [Fact]
    public void Splash_ActivatesSelectLanguageOnceTheFillIsFull()
    {
        Host.Reset("Splash");
        var l = Scene.Screen<LoadingNew>("LoadingNew");
        l.morph = Scene.Img("Morph");
        l.loading = Scene.Img("Fill");
        l.per = Scene.Txt("Percent");
        l.morphimg = new Sprite[201];
        for (int i = 0; i < l.morphimg.Length; i++) l.morphimg[i] = new Sprite();
        // With 201 sprites and 25 ms frames, 100 frames give 49% and a fill of 0.49. After 201
        // frames the text reads 99% and the scene is still Splash. The next frame fills the bar
        // and opens SelectLanguage.
        for (int i = 0; i < 100; i++) Host.Frame(0.025f);
        Assert.Equal("49%", l.per.text);
        Assert.Equal(0.49f, l.loading.fillAmount, 4);
        for (int i = 0; i < 101; i++) Host.Frame(0.025f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Assert.Equal("99%", l.per.text);
        Host.Frame(0.025f);
        Assert.Equal(1f, l.loading.fillAmount, 4);
        Assert.Equal("SelectLanguage", Application.loadedLevelName);
    }

    /// <summary>The Menu scene: the menu, its panels and icons, and the plug-ins' objects.</summary>
    static Menu BuildMenu()
    {
        // The plug-in objects are in place before the menu's first frame. The tests later read
        // PlusButtonsAPIExample.mee and InAppPurchaseManager.allSkus.
        Scene.Add<gameConfigs>("gameConfigs");
        Scene.Add<PlusButtonsAPIExample>("PlusButtons");
        Scene.Add<WebViewExit>("WebViewExit");
        Scene.Add<InAppPurchaseManager>("InAppPurchaseManager");
        var m = Scene.Screen<Menu>("Menu");
        m.ButtonActionSound = new AudioClip { name = "Click" };
        m.menupanel = Scene.Obj("MenuPanel");
        m.settingspanel = Scene.Obj("SettingsPanel");
        m.soundon = Scene.Obj("SoundOn"); m.soundoff = Scene.Obj("SoundOff");
        m.musicon = Scene.Obj("MusicOn"); m.musicoff = Scene.Obj("MusicOff");
        m.modes = new[] { Scene.Obj("LeftRightMode"), Scene.Obj("SteeringMode") };
        m.ForOtherLangSettings = Scene.Obj("OtherLang");
        m.QuitObj = Scene.Obj("QuitPrompt");
        m.gsignin = Scene.Obj("GSignIn");
        m.gsignout = Scene.Obj("GSignOut");
        Host.Frame();
        return m;
    }

    [Fact]
    public void MenuPlay_LoadingFirstThenLevelSelection()
    {
        Host.Reset("Menu");
        BuildMenu().MenuMethod("Play");
        // Play waits about half a second: the scene is still Menu at 0.46 s and has switched by
        // 0.52 s. It opens Loading until the intro is done, and LevelSelection after that.
        Host.Run(0.46f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Host.Run(0.06f);
        Assert.Equal("Loading", Application.loadedLevelName);

        Host.Reset("Menu");
        PlayerPrefs.SetInt("IntroLevelIsDone", 1);
        BuildMenu().MenuMethod("Play");
        Host.Run(0.52f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void MenuSettings_TogglesAndControlType()
    {
        Host.Reset("Menu");
        var m = BuildMenu();
        Assert.False(m.settingspanel.activeSelf);
        Assert.True(m.modes[0].activeSelf && !m.modes[1].activeSelf);
        m.MenuMethod("SettingsButton");
        Host.Run(0.52f);
        Assert.True(m.settingspanel.activeSelf && !m.menupanel.activeSelf);

        Assert.True(m.Audio.isPlaying);
        // The pref values are inverted: SoundOn and MusicOn become 1 when turned off, and the
        // strings "sound" and "music" are set to False.
        m.SettingsMethod("soundbutton");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
        Assert.Equal("False", PlayerPrefs.GetString("sound"));
        Assert.True(m.soundoff.activeSelf && !m.soundon.activeSelf);
        // The log is cleared so that the check below can show no click is played while sound is
        // off.
        Host.Logged.Clear();
        m.SettingsMethod("musicbutton");
        Assert.False(Scene.Logged("PlayOneShot Click"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("music"));
        Assert.True(!m.Audio.isPlaying && m.musicoff.activeSelf && !m.musicon.activeSelf);
        m.SettingsMethod("musicbutton");
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("music"));
        Assert.True(m.Audio.isPlaying && m.musicon.activeSelf && !m.musicoff.activeSelf);
        m.SettingsMethod("soundbutton");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("sound"));
        Assert.True(m.soundon.activeSelf && !m.soundoff.activeSelf);

        // Right selects control type 2 and shows the steering mode, while Left selects type 1 and
        // shows the left-right mode.
        m.SettingsMethod("Right");
        Assert.Equal(2, PlayerPrefs.GetInt("ControltypeSelected"));
        Assert.True(m.modes[1].activeSelf && !m.modes[0].activeSelf);
        m.SettingsMethod("Left");
        Assert.Equal(1, PlayerPrefs.GetInt("ControltypeSelected"));
        Assert.True(m.modes[0].activeSelf && !m.modes[1].activeSelf);

        m.SettingsMethod("close");
        Host.Run(0.52f);
        Assert.True(!m.settingspanel.activeSelf && m.menupanel.activeSelf);
        // Closing settings also expects the PlusButtons object to be active again.
        Assert.True(PlusButtonsAPIExample.mee.gameObject.activeSelf);

        m.SettingsMethod("SelectLanguage");
        Host.Run(0.52f);
        Assert.Equal("SelectLanguage", Application.loadedLevelName);
    }

    [Fact]
    public void MenuOtherButtons()
    {
        Host.Reset("Menu");
        // With testSignin false, the menu signs in on its first frame and shows the sign-out
        // button.
        Menu.testSignin = false;
        var m = BuildMenu();
        Assert.True(Prime31.PlayGameServices.isSignedIn());
        Assert.True(m.gsignout.activeSelf && !m.gsignin.activeSelf);
        m.MenuMethod("moregames");
        Assert.True(Scene.Logged("OpenURL market://search?q=pub:"));
        m.MenuMethod("Yes");
        Assert.True(Scene.Logged("Application.Quit"));
        m.QuitObj.SetActive(true);
        m.MenuMethod("No");
        Assert.False(m.QuitObj.activeSelf);
        m.MenuMethod("remnoveads");
        // remnoveads asks the billing plug-in to purchase the first SKU.
        Assert.True(Scene.Logged("purchaseProduct " + InAppPurchaseManager.allSkus[0]));
        Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        m.MenuMethod("LeaderBoard");
        Assert.True(Scene.Logged("leaderboard " + GSConfig.LeaderBoardID + " shown"));
        m.MenuMethod("Achievements");
        Assert.True(Scene.Logged("achievements shown"));
        // Gout signs out at once, but the sign-in and sign-out buttons only swap about a second
        // later. Gplus signs in and swaps the buttons immediately.
        m.MenuMethod("Gout");
        Assert.False(Prime31.PlayGameServices.isSignedIn());
        Host.Run(0.96f);
        Assert.True(m.gsignout.activeSelf);
        Host.Run(0.06f);
        Assert.True(m.gsignin.activeSelf && !m.gsignout.activeSelf);
        m.MenuMethod("Gplus");
        Assert.True(Prime31.PlayGameServices.isSignedIn());
        Assert.True(m.gsignout.activeSelf && !m.gsignin.activeSelf);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.True(Scene.Logged("Exit prompt shown"));
        m.MenuMethod("Store");
        Host.Run(0.52f);
        Assert.Equal("Store", Application.loadedLevelName);
    }

    /// <summary>
    /// Reflection reaches the private instance field currentdate so that each test can fix the day
    /// the bonus script sees.
    /// </summary>
    static readonly FieldInfo Clock = typeof(DailyBonusScript).GetField("currentdate", BindingFlags.NonPublic | BindingFlags.Instance);

    /// <summary>Opens the menu scene on the given day, as the device clock would give it.</summary>
    static DailyBonusScript OpenOn(int month, int day)
    {
        // Menu is reloaded and a frame is run before the new bonus object is added, so each call
        // stands for a separate launch.
        Application.LoadLevel("Menu");
        Host.Frame();
        var bonus = Scene.Add<DailyBonusScript>("DailyBonus");
        // The clock is set before the next frame runs, which is when the script is expected to
        // read it.
        Clock.SetValue(bonus, new DateTime(2026, month, day, 12, 0, 0, DateTimeKind.Utc));
        bonus.DailyBonusObj = Scene.Obj("DailyPage");
        bonus.MenuObj = Scene.Obj("MenuPanel");
        bonus.DayilyBonusText = Scene.Txt("Reward");
        bonus.TodayClaimBtn = new GameObject("ClaimBtn", typeof(RectTransform));
        bonus.RightMarkObj = new GameObject("Mark", typeof(RectTransform));
        bonus.RightMarkObj.SetActive(false);
        Host.Frame();
        return bonus;
    }

    static void Claim(DailyBonusScript bonus)
    {
        // Claiming shows the tick mark. Within about 1.8 s the daily page closes and the menu
        // returns.
        bonus.DailyFunction("ClaimBtn");
        Assert.True(bonus.RightMarkObj.activeSelf);
        Host.Run(1.82f);
        Assert.True(!bonus.DailyBonusObj.activeSelf && bonus.MenuObj.activeSelf);
    }

    [Fact]
    public void DailyBonus_StreakAcrossDaysAndMonths()
    {
        Host.Reset("Menu");
        var bonus = OpenOn(11, 30);
        // The first launch opens the page and pays the day-1 reward of 100 on opening, before the
        // claim. The claim button sits at local x -421.
        Assert.True(bonus.DailyBonusObj.activeSelf && !bonus.MenuObj.activeSelf);
        Assert.Equal("100", bonus.DayilyBonusText.text);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(-421f, bonus.TodayClaimBtn.transform.localPosition.x);
        Claim(bonus);

        // A second launch on the same day shows no page and pays nothing.
        bonus = OpenOn(11, 30);
        Assert.False(bonus.DailyBonusObj.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));

        // The next calendar day, across a month end, continues the streak: the reward is 200 and
        // the total becomes 300.
        bonus = OpenOn(12, 1);
        Assert.True(bonus.DailyBonusObj.activeSelf);
        Assert.Equal("200", bonus.DayilyBonusText.text);
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
        Claim(bonus);

        // A gap of 29 days resets the streak to day 1 with a reward of 100.
        bonus = OpenOn(12, 30);
        Assert.Equal("100", bonus.DayilyBonusText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentDayCount"));
        Assert.Equal(400, PlayerPrefs.GetInt("TotalCoins"));
        Claim(bonus);

        bonus = OpenOn(12, 31);
        Assert.Equal("200", bonus.DayilyBonusText.text);
        Claim(bonus);

        // Consecutive days continue the streak across a year end. Day 2 pays 200 and day 3 pays
        // 300, bringing the total to 400 + 200 + 300 = 900.
        bonus = OpenOn(1, 1);
        Assert.True(bonus.DailyBonusObj.activeSelf);
        Assert.Equal("300", bonus.DayilyBonusText.text);
        Assert.Equal(900, PlayerPrefs.GetInt("TotalCoins"));

        // Launched again that day before the claim: nothing more is paid and the streak holds.
        bonus = OpenOn(1, 1);
        Assert.False(bonus.DailyBonusObj.activeSelf);
        Assert.Equal(900, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentDayCount"));
    }
}
