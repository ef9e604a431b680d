/*
 * Signs the user in to Google Play Games when the object starts and keeps the object alive across
 * scene loads. On success it shows the player's name in the text field; on failure it only logs a
 * warning.
 */
using System.Collections;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

public class SignIn : MonoBehaviour
{
    public Text text;
    bool loggedIn = false;
  
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    void Start()
    {
        if (loggedIn == false)
        StartCoroutine(LogIn());
    }
    
    IEnumerator LogIn()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                loggedIn = true;
                Debug.LogWarning("Login successful!");
                text.text = Social.localUser.userName;
            }
            else
            {
                Debug.LogWarning("Failed to sign in with Google Play Games.");
            }
        });
        // The coroutine ends after one frame. The sign-in result arrives later through the
        // Authenticate callback, not through this yield.
        yield return null;
    }
}
