/*
 * Runs the level-complete screen. Start schedules an ad call and plays or stops the music from a
 * stored flag. It awards coins, unlocks the next level when the current one was the newest, and
 * submits the coin total to the leaderboard. It then hides the stars and buttons so the PlayAnim
 * coroutine can reveal them in three timed steps. Button presses go through LevelCompFun, which
 * loads a scene and advances a stored counter.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    public Image star1;
    public Image star2;
    public Image star3;
    public Image home, moregames;       //win
    public Image next;              //win
    public GameObject StoreHeaderForLang;
    public Text StoreText;
    public Text ScoreText;
    public Text LevelScoret, TotalScore, TotalCoins;
    public Text BonusScoreAch, LevelScoreAch, TotalScoreAch, TotalScoreAch1;

    public AudioClip ButtonActionSound, ButtonActionSound1;
    public AudioSource Audio;
    public AudioClip BgAudio;

    /// <summary>
    /// Reference resolution that GuiTextureSizer scales against.
    /// </summary>
    float buildTexPageWidth = 1280.0f;      //build target width
    float buildTexPageHeight = 800.0f;      //build target height

    void ShowAd()
    {
        // Each call only runs if its singleton exists, so a missing one is skipped rather than
        // throwing.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
        }
        if (PlusButtonsAPIExample.mee)
        {
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }

    void Start()
    {

        // Invoke, StartCoroutine and the later Invoke look methods up by name, so renaming ShowAd,
        // PlayAnim or CheckAch breaks them silently.
        Invoke("ShowAd", .75f);

        // Replaces any inspector value with the AudioSource on this object, which must exist or
        // the next line throws.
        Audio = this.gameObject.GetComponent<AudioSource>();
        Audio.clip = BgAudio;

        // A value of 0 plays the music and 1 stops it; any other value does neither.
        if (PlayerPrefs.GetInt("MusicOn") == 0)
        {
            Debug.Log("Playing the sound");
            Audio.Play();
        }
        if (PlayerPrefs.GetInt("MusicOn") == 1)
        {
            Debug.Log("Not Playing the sound");
            Audio.Stop();
        }

        // For open the next level puzzle
        // If select level is = unlocklevel inc the unlock level & cal the score
        if (PlayerPrefs.GetInt("SelectedLevel") == PlayerPrefs.GetInt("UnlockedLevels"))
        {
            // The counter is raised before the bonus is computed, so the bonus uses the new value.
            PlayerPrefs.SetInt("UnlockedLevels", (PlayerPrefs.GetInt("UnlockedLevels") + 1));

            LevelScoreAch.text = "3000";

            // For example, with selected and unlocked level both 4, UnlockedLevels becomes 5 and
            // coins rise by 3000 + 5*100 = 3500, with 500 shown as bonus.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (3000 + (PlayerPrefs.GetInt("UnlockedLevels") * 100)));

            BonusScoreAch.text = "" + (PlayerPrefs.GetInt("UnlockedLevels") * 100);
        }
        else
        {
            LevelScoreAch.text = "1500";

            // Replaying an older level always adds 1600, the shown 1500 plus a 100 bonus.
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 1600);

            BonusScoreAch.text = "100";
        }
        TotalScoreAch.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        TotalScoreAch1.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        if (!PlayerPrefs.HasKey("CountForPuzzle"))
        {
            PlayerPrefs.SetInt("CountForPuzzle", 1);
        }
        // Keeps the counter in 1 to 4. A value of 5 is reached when Next is pressed at 4 and is
        // reset here on the next completion.
        if (PlayerPrefs.GetInt("CountForPuzzle") >= 5)
        {
            PlayerPrefs.SetInt("CountForPuzzle", 1);
        }

        // Submitted after this visit's award, so the leaderboard gets the updated total.
        Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, PlayerPrefs.GetInt("TotalCoins"), string.Empty);

        star1.gameObject.SetActive(false);
        star2.gameObject.SetActive(false);
        star3.gameObject.SetActive(false);
        next.gameObject.SetActive(false);
        home.gameObject.SetActive(false);
        moregames.gameObject.SetActive(false);

        StartCoroutine("PlayAnim");

        // Delayed one second, after the coin and level values above are already saved.
        Invoke("CheckAch", 1.0f);
    }

    void CheckAch()
    {
        GSConfig.CheckAchievments();
    }



    public void LevelCompFun(string name)
    {
        if (name == "Next")
        {
            // The first Next press only marks the intro as done and leaves CountForPuzzle
            // unchanged.
            if (PlayerPrefs.GetInt("IntroLevelIsDone") == 0)
            {
                PlayerPrefs.SetInt("IntroLevelIsDone", 1);
                Application.LoadLevel("LevelSelection");
            }
            else
            {
                Debug.Log("aaaaaaa");
                // Each of the values 1 to 4 loads LevelSelection. The increment below still runs
                // in that same call.
                if (PlayerPrefs.GetInt("CountForPuzzle") == 1)
                {
                    Debug.Log("First");
                    Application.LoadLevel("LevelSelection");
                }
                if (PlayerPrefs.GetInt("CountForPuzzle") == 2)
                {
                    Debug.Log("Second");
                    Application.LoadLevel("LevelSelection");
                }
                if (PlayerPrefs.GetInt("CountForPuzzle") == 3)
                {
                    Debug.Log("Third");
                    Application.LoadLevel("LevelSelection");
                }
                if (PlayerPrefs.GetInt("CountForPuzzle") == 4)
                {
                    Debug.Log("Fourth");
                    Application.LoadLevel("LevelSelection");
                }
                PlayerPrefs.SetInt("CountForPuzzle", PlayerPrefs.GetInt("CountForPuzzle") + 1);
            }
        }
        if (name == "Home")
        {
            Application.LoadLevel("Menu");
        }
    }

    /// <summary>
    /// Each step waits 0.2 s, then reveals one star, scaled down from 5x, and one button, scaled up
    /// from zero. A click sound plays only when SoundOn is 0.
    /// </summary>
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(.2f);
        {
            star1.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            home.gameObject.SetActive(true);
            iTween.ScaleFrom(home.gameObject, iTween.Hash("x", 0, "y", 0, "time", .3));
            iTween.ScaleFrom(star1.gameObject, iTween.Hash("x", 5, "y", 5, "time", .3));
        }
        yield return new WaitForSeconds(.2f);
        {
            star2.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            moregames.gameObject.SetActive(true);
            iTween.ScaleFrom(moregames.gameObject, iTween.Hash("x", 0, "y", 0, "time", .3));

            iTween.ScaleFrom(star2.gameObject, iTween.Hash("x", 5, "y", 5, "time", .3));
        }
        yield return new WaitForSeconds(.2f);
        {
            star3.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            next.gameObject.SetActive(true);

            iTween.ScaleFrom(star3.gameObject, iTween.Hash("x", 5, "y", 5, "time", .3));
            iTween.ScaleFrom(next.gameObject, iTween.Hash("x", 0, "y", 0, "time", .3));
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            WebViewExit.instance.ShowExit();
        }
    }

    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // Scales the size by the ratio to the reference resolution: a 640-wide texture on a
        // 1920-wide screen gets 1920 * 640 / 1280 = 960 pixels.
        guitextureName.pixelInset = new Rect(0,    //position from left
          0,                //position from top
          Screen.width * (textureWidth / buildTexPageWidth),    //width 
          Screen.height * (textureHeight / buildTexPageHeight));    //height
    }

    public void MoreGames()
    {
        // Uses a market scheme, so this opens the platform store search and not a browser page.
        Application.OpenURL("market://search?q=pub:Sample Studio");

    }


}
