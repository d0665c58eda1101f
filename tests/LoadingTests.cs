/*
 * Checks the Loading screen's timed hand-off. The LoadingScreen helper wires the bar, percent and
 * text fields, then the test runs time and reads the loaded level name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    static Loading LoadingScreen(out Image bar, out Text per)
    {
        var l = Scene.Screen<Loading>("Loading");
        l.loading = bar = Scene.Img("Bar");
        l.per = per = Scene.Txt("Percent");
        l.LoadingText = Scene.Txt("LoadingText");
        l.PleaseWait = Scene.Txt("PleaseWait");
        return l;
    }

    [Fact]
    public void LevelLoading_GoesToIntroThenToSelectedLevel()
    {
        Host.Reset("Loading");
        LoadingScreen(out Image bar, out Text per);
        // The switch happens between 2.4 and 2.6 s. With IntroLevelIsDone unset it goes to
        // IntroLevel, with the bar full and the text at 100.
        Host.Run(2.4f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("IntroLevel", Application.loadedLevelName);
        Assert.Equal(1f, bar.fillAmount, 3);
        Assert.Equal("100", per.text);

        Host.Reset("Loading");
        PlayerPrefs.SetInt("IntroLevelIsDone", 1);
        PlayerPrefs.SetInt("SelectedLevel", 4);
        LoadingScreen(out bar, out per);
        // Once the intro is done, the target is "Level" plus SelectedLevel, which is Level4 here.
        Host.Run(2.6f);
        Assert.Equal("Level4", Application.loadedLevelName);
    }
}
