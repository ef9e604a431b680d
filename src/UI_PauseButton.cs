/*
 * Tracks the level state and simulates a click on this object's own pointer handlers when the app
 * loses focus or Escape is pressed. This happens only outside the initializing and start states.
 * The button's pause wiring then runs as if it had been tapped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_PauseButton : MonoBehaviour {

    Level.LevelStates levelState;
    
    void OnEnable()
    {
        LevelEvents.OnStateUpdate += GetLevelState;
    }

    void OnDisable()
    {
        LevelEvents.OnStateUpdate -= GetLevelState;
    }

    void GetLevelState(Level.LevelStates levelState)
    {
        this.levelState = levelState;
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus == false && levelState != Level.LevelStates.initializing && levelState != Level.LevelStates.start)
        {
            // ExecuteEvents sends the click only to IPointerClickHandler components on this
            // GameObject, such as a Button.
            ExecuteEvents.Execute(gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && levelState != Level.LevelStates.initializing && levelState != Level.LevelStates.start)
        {
            ExecuteEvents.Execute(gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }
    }
}
