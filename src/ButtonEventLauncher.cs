/*
 * Forwards a UI button click to MenuEvents so its subscribers launch the ship.
 */
using UnityEngine;

public class ButtonEventLauncher : MonoBehaviour {

    public void EventLaunchShip()
    {
        MenuEvents.LaunchShip();
    }
}
