/*
 * Creates the Level for the scene and applies win results to the saved difficulty. Awake hands
 * BulletMLLib a delegate that reads PrefsManager.Difficulty on each call. Start builds the Level
 * and announces it through LevelEvents.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    private Level level;

    private void Awake()
    {
        BulletMLLib.GameManager.GameDifficulty = () => PrefsManager.Difficulty;
    }

    private void Start()
    {

        CreateLevel();
    }

    private void OnEnable()
    {
        LevelEvents.OnLevelFinish += GetOutcome;
    }

    private void OnDisable()
    {
        LevelEvents.OnLevelFinish -= GetOutcome;
        // Level subscribes to static events itself, so its handlers are removed here along with
        // this object's.
        level.UnsubscribeFromEvents();
    }

    /// <summary>
    /// Each win adds 0.01 to difficulty, and achievements trigger when it reaches 0.1, 0.25, 0.5
    /// and 1, compared approximately since repeated adds of 0.01 land near those values.
    /// </summary>
    void GetOutcome(bool outcome)
    {
        if (outcome)
        {
            PrefsManager.Difficulty += 0.01f;
            if (Mathf.Approximately(PrefsManager.Difficulty, 0.1f))
            {
                Social.ReportProgress(GooglePlayConstants.ACHIEVEMENT_STUDENT_PILOT, 100, (bool success) => { });
            }
            if (Mathf.Approximately(PrefsManager.Difficulty, 0.25f))
            {
                Social.ReportProgress(GooglePlayConstants.ACHIEVEMENT_COMRADE, 100, (bool success) => { });
            }
            if (Mathf.Approximately(PrefsManager.Difficulty, 0.5f))
            {
                Social.ReportProgress(GooglePlayConstants.ACHIEVEMENT_CAPTAIN, 100, (bool success) => { });
            }
            if (Mathf.Approximately(PrefsManager.Difficulty, 1f))
            {
                Social.ReportProgress(GooglePlayConstants.ACHIEVEMENT_BATTLE_ACE, 100, (bool success) => { });

            }
        }
    }

    public void CreateLevel()
    {
        // Waves equal difficulty times 100, rounded, plus 30, so difficulty 0.25 gives 55 waves.
        level = new Level(Mathf.RoundToInt(PrefsManager.Difficulty * 100) + 30, PrefsManager.Difficulty);
        LevelEvents.CreateNewLevel(level);
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Losing focus pauses the game by stopping time, except while initializing or at the
        // start.
        if (!focusStatus && (level.State != Level.LevelStates.initializing && level.State != Level.LevelStates.start))
        {
            Time.timeScale = 0;
        }
    }
}
