/*
 * When the level finishes, sets the result text and the button label from the outcome. The
 * statistics panel appears 2 seconds later, and an interstitial is requested 2 seconds after that.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_Outro : MonoBehaviour {

    public GameObject panel_Statistics;
    public Text textFinishState;
    public Text textNextButton;

    void OnEnable()
    {
        LevelEvents.OnLevelFinish += ShowPanel;
    }

    void OnDisable()
    {
        LevelEvents.OnLevelFinish -= ShowPanel;
    }

    void ShowPanel(bool outcome)
    {
        if (outcome == true)
        { 
            // A win shows the rounded difficulty times 100, and a loss adds 1. At difficulty 0.05
            // a win reads Mission.5.Complete and a loss reads Mission.6.Fail.
            textFinishState.text = (Localisation.GetString("Mission") + "." + Mathf.RoundToInt(PrefsManager.Difficulty * 100f) + "." + Localisation.GetString("Complete"));
            textNextButton.text = Localisation.GetString("Next");
        }

        if (outcome == false)
        { 
            textFinishState.text = (Localisation.GetString("Mission") + "." + (Mathf.RoundToInt(PrefsManager.Difficulty * 100) + 1) + "." + Localisation.GetString("Fail"));
            textNextButton.text = Localisation.GetString("Restart");
        }

        StartCoroutine(Delay(2));
    }

    IEnumerator Delay(float delay)
    {
        yield return new WaitForSeconds(delay);
        panel_Statistics.SetActive(true);
        StartCoroutine(InterstitialDelay());
    }

    IEnumerator InterstitialDelay()
    {
        yield return new WaitForSeconds(2);
        AdMobEvents.CallInterstitial(1);
    } 
}
