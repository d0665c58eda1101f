// Stand-ins for the publisher's ad and cross-promotion SDK (an ad service, not rebuilt), called
// by Menu, LevelComplete, LevelFailed, LevelSelection, BusSelection, InGameUiController and
// WatchToUnlockWeapon. Each is a component whose Awake sets its static; no ad is shown, each
// would-be ad or toast is written to the log.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public const int MENU_page = 1, INGAME_page = 2, LEVELCOMPLETE_page = 3, LEVELFAIL_page = 4;
    public const string NoAdsDone = "NoAdsDone";

    void Awake() { mee = this; }

    public void runActions(int page, int kind)
    {
        if (PlayerPrefs.GetString(NoAdsDone) != "true") Debug.Log("Ad for page " + page + ", kind " + kind);
    }

    public void jarToast(string text) { Debug.Log("Toast: " + text); }
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;

    void Awake() { mee = this; }

    public void HideButtons() { gameObject.SetActive(false); }

    public void ShoweButtons() { gameObject.SetActive(true); }
}

public class WebViewExit : MonoBehaviour
{
    public static WebViewExit instance;

    void Awake() { instance = this; }

    public void ShowExit() { Debug.Log("Exit prompt shown"); }
}
