// Replacement for the PlayerPrefsX helper script (on no registry), written from its caller in
// src/ (InAppPurchaseManager): SetStringArray keeps a string array under one PlayerPrefs key, as
// its entries joined by a newline.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, string.Join("\n", stringArray));
        return true;
    }
}
