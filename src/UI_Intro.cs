/*
 * Runs the mission intro and the end cinematic. It keeps the Level from the create event. When the
 * state becomes start, it writes a localised line in scrambled characters, settles it, removes the
 * cinematic lines, hides the text, and switches the level to waves. When the level finishes, it
 * shows the lines again after 1.5 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_Intro : MonoBehaviour {

    Level level;

    public GameObject panel_CinematicEffect;
    public GameObject text_IntroText;

    Text text;



    void OnEnable()
    {
        LevelEvents.OnLevelFinish += LevelFinish;
        LevelEvents.OnNewLevelCreate += GetLevel;
        LevelEvents.OnStateUpdate += CheckLevelState;

    }

    void OnDisable()
    {
        LevelEvents.OnLevelFinish -= LevelFinish;
        LevelEvents.OnNewLevelCreate -= GetLevel;
        LevelEvents.OnStateUpdate -= CheckLevelState;
    }

    //----------------------------------------------------------

    void LevelFinish(bool outcome)
    {
        StartCoroutine(Delay(1.5f));
    }

    //----------------------------------------------------------

    IEnumerator Delay(float delay)
    {
        yield return new WaitForSeconds(delay);
        panel_CinematicEffect.GetComponent<Animator>().SetTrigger("ShowLines");
    }

    //----------------------------------------------------------

    void Awake()
    {
        // The Text component is cached once. DelayedText writes to it on every frame.
        text = text_IntroText.GetComponent<Text>();
    }

    //----------------------------------------------------------

    void GetLevel(Level level)
    {
        // DelayedText later writes level.State, so this handler must run before the intro ends.
        this.level = level;
    }

    //----------------------------------------------------------

    void CheckLevelState(Level.LevelStates state)
    {
        if (state == Level.LevelStates.start)
        {
            // Difficulty is scaled to a mission number, e.g. 0.04 gives 4 + 1, so
            // "Mission.5.Start".
            StartCoroutine(DelayedText(Localisation.GetString("Mission") + "." + (Mathf.RoundToInt(PrefsManager.Difficulty * 100) + 1) + "." + Localisation.GetString("Start")));
        }
    }

    //----------------------------------------------------------

    IEnumerator DelayedText(string textLine)
    {
        string randomSt = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ./,:;?{}[]";

        // First pass: frame i shows i random characters. The line grows from empty to one
        // character short of full length, at 0.03 seconds per frame.
        for (int i = 0; i < textLine.Length; i++)
        {
            string temp = string.Empty;

            for (int j = 0; j < i; j++)
                temp += randomSt[Random.Range(0, randomSt.Length)];

            text.text = temp;
            yield return new WaitForSeconds(0.03f);
        }

        // Second pass, 30 frames: characters from position i onward are random, so the real text
        // shows from left to right. On lines longer than 30 characters the tail stays scrambled
        // until the final assignment.
        for (int i = 0; i < 30; i++)
        { 
            // The builder starts again from textLine on each frame, so characters revealed earlier
            // stay correct.
            System.Text.StringBuilder builderString = new System.Text.StringBuilder(textLine);
            

            for (int j = i; j < textLine.ToCharArray().Length; j++)
            {
                builderString[j] = randomSt[Random.Range(0, randomSt.Length)];
            }

            text.text = builderString.ToString();
            
            yield return new WaitForSeconds(0.03f);
        }

        // A 20-character line spends 20 * 0.03 + 30 * 0.03 = 1.5 seconds scrambling before this
        // point. Then 0.5 and 1 second pass before the state change.
        text.text = textLine;
        yield return new WaitForSeconds(0.5f);
        panel_CinematicEffect.GetComponent<Animator>().SetTrigger("RemoveLines");
        text_IntroText.SetActive(false);
        yield return new WaitForSeconds(1);
        level.State = Level.LevelStates.waves;
    }
}
