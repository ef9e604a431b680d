/*
 * Static events that ask UI elements to refresh. Raising one with no subscribers does nothing.
 */
using UnityEngine;

public static class GUIEvents
{
    public delegate void UpdateCoinsDelegate();
    public static event UpdateCoinsDelegate UpdateCoinsEvent;

    public delegate void UpdateUI();
    public static event UpdateUI UpdateUIEvent;

    //EVENT CALLS

    public static void UpdateCoins()
    {
        if (UpdateCoinsEvent != null)
            UpdateCoinsEvent();
    }

    /// <summary>
    /// Each enabled UpgradeWindow subscribes here, so after a purchase every window rereads its
    /// saved upgrade.
    /// </summary>
    public static void ForceUpdateUI()
    {
        if (UpdateUIEvent != null)
            UpdateUIEvent();
    }
}
