/*
 * A static hub for gameplay events. Publishers call the static methods, and each one invokes its
 * event only when the event has subscribers, so callers never check for null. Components attach
 * with += and detach with -=. Handlers run synchronously inside the publisher's call, in the order
 * they subscribed, so a slow handler delays the caller.
 */
using UnityEngine;

public static class EventManager {

    public delegate void DropPickUpAction(Drop_Control.Drop_TYPES arg);
    public static event DropPickUpAction OnDropPickupEvent;

    public delegate void PlayerHealthUpdate(float arg);
    public static event PlayerHealthUpdate OnPlayerHealthChangeEvent;

    public delegate void ControlsChange(Controls.Type type);
    public static event ControlsChange OnControlsChange;

    public delegate void DamageUpdate(float argDmg, Vector3 dmgPos);
    public static event DamageUpdate OnDamageAppliedOnScreenEvent;

    public delegate void ScoreUpdate(int argScore);
    public static event ScoreUpdate OnScoreUpdateEvent;

    public delegate void NotificationTextUpdate(string arg);
    public static event NotificationTextUpdate OnNotificationTextUpdate;

    public delegate void ObjectDestruction(GameObject arg, bool byPlayer);
    public static event ObjectDestruction OnObjectDestoyedByPlayer;

    public delegate void CoinPickUp();
    public static event CoinPickUp OnCoinPickUp;

    public delegate void OSTisActive(bool newState);
    public static event OSTisActive OnOSTstateChange;

    public delegate void SFXisActive(bool newState);
    public static event SFXisActive OnSFXstateChange;

    public delegate void CameraEvent(float arg);
    public static event CameraEvent OnCameraShakeEvent;

    public delegate void CameraFocus(Vector3 targetPosition, float targetCameraSize);
    public static event CameraFocus OnCameraFocus;

    // EVENT CALLS
    public static void PickUpDrop(Drop_Control.Drop_TYPES arg)
    {
        // The notification is nested inside the subscriber check. When nobody listens for drops,
        // the notification text is skipped as well.
        if (OnDropPickupEvent != null)
        {
            OnDropPickupEvent(arg);
            // The enum member name, such as Fireblast, becomes the notification text.
            UpdateNotification(arg.ToString());
        }
    }

    public static void UpdateHealthBar(float healthArg)
    {
        if (OnPlayerHealthChangeEvent != null)
            OnPlayerHealthChangeEvent(healthArg);
    }

    public static void ChangeControls(Controls.Type type)
    {
        if (OnControlsChange != null)
            OnControlsChange(type);
    }

    public static void ReceiveDamage(float argDmg, Vector3 dmgPos)
    {
        if (OnDamageAppliedOnScreenEvent != null)
        {
            // Listeners get both the amount and the world position, so they can show the damage
            // where it happened.
            OnDamageAppliedOnScreenEvent(argDmg, dmgPos);
        }    
    }

    public static void UpdateScore(int argScore)
    {
        if (OnScoreUpdateEvent != null)
            OnScoreUpdateEvent(argScore);
    }

    public static void UpdateNotification(string arg)
    {
        if (OnNotificationTextUpdate != null)
            OnNotificationTextUpdate(arg);
    }

    /// <summary>
    /// Despite the event's name, this is raised for both values of byPlayer, and each subscriber
    /// has to check the flag to tell player kills apart.
    /// </summary>
    public static void ObjectDestroyed(GameObject arg, bool byPlayer)
    {
        if (OnObjectDestoyedByPlayer != null)
            OnObjectDestoyedByPlayer(arg, byPlayer);
    }

    public static void CoinPickedUp()
    {
        if (OnCoinPickUp != null)
            OnCoinPickUp();
    }

    /// <summary>
    /// newState carries the music on/off setting to every subscriber. ChangeSFX does the same for
    /// sound effects.
    /// </summary>
    public static void ChangeOST(bool newState)
    {
        if (OnOSTstateChange != null)
            OnOSTstateChange(newState);
    }

    public static void ChangeSFX(bool newState)
    {
        if (OnSFXstateChange != null)
            OnSFXstateChange(newState);
    }

    /// <summary>
    /// The duration is passed through unchanged, and how it is used is up to each camera
    /// subscriber.
    /// </summary>
    public static void BeginCameraShake(float duration)
    {
        if (OnCameraShakeEvent != null)
            OnCameraShakeEvent(duration);
    }

    public static void FocusCamera(Vector3 targetPosition, float targetCameraSize)
    {
        if (OnCameraFocus != null)
            OnCameraFocus(targetPosition, targetCameraSize);
    }

}
