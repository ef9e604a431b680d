/*
 * Shows the Russian preview image when the system language is Russian or Ukrainian and the English
 * one otherwise. It also loads the localization text asset named after the language. After four
 * seconds it loads build index 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using UnityEngine.UI;

public class SplashScene : MonoBehaviour {

    public Image img;
    public Sprite enPreview;
    public Sprite ruPreview;

    TextAsset languageFile;

    void Start()
    {
        languageFile = Resources.Load("Localization/" + DetectLanguage()) as TextAsset;
        
        if (DetectLanguage() == "Russian" || DetectLanguage() == "Ukrainian")
        {
            img.sprite = ruPreview;
        }
        else
        {
            img.sprite = enPreview;
        }
        StartCoroutine(Delay());
    }

    public string DetectLanguage()
    {
        return Application.systemLanguage.ToString();
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(4f);
        Application.LoadLevel(1);
    }
}
