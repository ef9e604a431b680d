/*
 * Pauses by setting timeScale to 0, resumes with 1, and reloads the current scene at normal speed.
 * It tracks the level state through LevelEvents. Losing focus pauses the game only after the level
 * has moved past initializing and start.
 */
using UnityEngine;

public class Pause_Control : MonoBehaviour {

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

    public void Pause()
    {
        Time.timeScale = 0;
    }

    public void Unpause()
    {
        Time.timeScale = 1;
    }

    public void RestartLevel()
    {
        Time.timeScale = 1;
        // timeScale is reset first so the reloaded scene does not start paused.
        Application.LoadLevel(Application.loadedLevel);
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus == false && levelState != Level.LevelStates.initializing && levelState != Level.LevelStates.start)
        {
            Pause();
        }
    }
}
