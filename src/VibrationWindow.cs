/*
 * A two-button vibration toggle. Each button stores the setting in PrefsManager.Vibration.
 * GetCurrentState shows the active option's label in white and the other in grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibrationWindow : MonoBehaviour {

    public Text textON, textOFF;
    public Button buttonON, buttonOFF;

    void Start()
    {
        GetCurrentState();

        // The labels are refreshed right after each write, so the highlight follows the click.
        buttonON.onClick.AddListener(() => { PrefsManager.Vibration = true; GetCurrentState(); });
        buttonOFF.onClick.AddListener(() => { PrefsManager.Vibration = false; GetCurrentState(); });
    }

    void GetCurrentState()
    {
        if (PrefsManager.Vibration == true)
        { 
            textON.color = new Color(1f, 1f, 1f);
            textOFF.color = new Color(0.5f, 0.5f, 0.5f);
        }

        if (PrefsManager.Vibration == false)
        { 
            textON.color = new Color(0.5f, 0.5f, 0.5f);
            textOFF.color = new Color(1f, 1f, 1f);
        }
    }
}
