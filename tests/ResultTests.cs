/*
 * Checks the two end-of-level screens. LevelComplete pays coins, unlocks the next level, posts a
 * leaderboard score and reveals stars and buttons one after another. LevelFailed chooses a panel
 * from the stored fail cause and delays its retry button and scene changes. Each screen is built
 * after PlayerPrefs hold the level state it reads. A frame runs before the first assertions, so
 * they see the screen after its first update.
 */
using UnityEngine;
using Xunit;

public class ResultTests
{
    [Fact]
    public void LevelComplete_PaysUnlocksAndRevealsInTurn()
    {
        Host.Reset("LevelComplete");
        // Completing level 4 with 4 unlocked raises the unlock count to 5. It pays 3500 coins,
        // shown as a 500 bonus and a 3500 total, and 3500 becomes the best leaderboard score.
        PlayerPrefs.SetInt("SelectedLevel", 4);
        PlayerPrefs.SetInt("UnlockedLevels", 4);
        var screen = Level1.BuildLevelComplete();
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(3500, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("500", screen.BonusScoreAch.text);
        Assert.Equal("3500", screen.TotalScoreAch.text);
        Assert.Equal(3500, Prime31.PlayGameServices.bestScore(GSConfig.LeaderBoardID));
        Assert.False(screen.star1.gameObject.activeSelf || screen.home.gameObject.activeSelf || screen.next.gameObject.activeSelf);
        // Stars and buttons appear in pairs at 0.2-second steps: star1 with home, star2 with more
        // games, star3 with next. About 0.4 seconds later star3 has scaled to 1.
        Host.Run(0.2f);
        Assert.True(screen.star1.gameObject.activeSelf && screen.home.gameObject.activeSelf);
        Assert.False(screen.star2.gameObject.activeSelf || screen.moregames.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.True(screen.star2.gameObject.activeSelf && screen.moregames.gameObject.activeSelf);
        Assert.False(screen.star3.gameObject.activeSelf || screen.next.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.True(screen.star3.gameObject.activeSelf && screen.next.gameObject.activeSelf);
        Host.Run(0.4f);
        Assert.Equal(1f, screen.star3.transform.localScale.x, 3);
        screen.LevelCompFun("Next");
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("IntroLevelIsDone"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);

        // Replaying level 2 with 5 unlocked leaves the count at 5, adds 1600 coins (3500 to 5100)
        // and shows 1500 as the level score.
        Application.LoadLevel("LevelComplete");
        Host.Frame();
        PlayerPrefs.SetInt("SelectedLevel", 2);
        screen = Level1.BuildLevelComplete();
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(5100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("1500", screen.LevelScoreAch.text);
        screen.LevelCompFun("Home");
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    /// <summary>
    /// Both cause panels start active and all four texts inactive, so each test sees which ones the
    /// screen switches.
    /// </summary>
    static LevelFailed BuildLevelFailed()
    {
        var f = Scene.Screen<LevelFailed>("LevelFailed");
        f.home = Scene.Img("Home"); f.moregames = Scene.Img("MoreGames"); f.retry = Scene.Img("Retry");
        f.ForTime = Scene.Obj("ForTime"); f.ForCrash = Scene.Obj("ForCrash");
        f.Eng1Type1 = Scene.Obj("TimeText1", null, false); f.Eng2Type1 = Scene.Obj("TimeText2", null, false);
        f.Eng1Type2 = Scene.Obj("CrashText1", null, false); f.Eng2Type2 = Scene.Obj("CrashText2", null, false);
        Host.Frame();
        return f;
    }

    [Fact]
    public void LevelFailed_PanelByCauseRetryAfterAPause()
    {
        Host.Reset("LevelFailed");
        // Cause 1 shows the time panel and exactly one of its two texts, checked with XOR. Cause 2
        // does the same with the crash panel.
        PlayerPrefs.SetInt("LevelFailCond", 1);
        PlayerPrefs.SetInt("SelectedLevel", 6);
        var f = BuildLevelFailed();
        Assert.True(f.ForTime.activeSelf && !f.ForCrash.activeSelf);
        Assert.True(f.Eng1Type1.activeSelf ^ f.Eng2Type1.activeSelf);
        Assert.False(f.retry.gameObject.activeSelf);
        // Retry appears between 0.56 and 0.62 seconds.
        Host.Run(0.56f);
        Assert.False(f.retry.gameObject.activeSelf);
        Host.Run(0.06f);
        Assert.True(f.retry.gameObject.activeSelf);
        f.FailedFunctions("moregames");
        Assert.True(Scene.Logged("OpenURL market://search?q=pub:"));
        f.FailedFunctions("Retry");
        // Retry reloads the stored level, Level6, within 0.22 seconds.
        Host.Run(0.22f);
        Assert.Equal("Level6", Application.loadedLevelName);

        Host.Reset("LevelFailed");
        PlayerPrefs.SetInt("LevelFailCond", 2);
        f = BuildLevelFailed();
        Assert.True(f.ForCrash.activeSelf && !f.ForTime.activeSelf);
        Assert.True(f.Eng1Type2.activeSelf ^ f.Eng2Type2.activeSelf);
        f.FailedFunctions("Home");
        // Home leaves the scene after 0.46 but by 0.52 seconds.
        Host.Run(0.46f);
        Assert.Equal("LevelFailed", Application.loadedLevelName);
        Host.Run(0.06f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
