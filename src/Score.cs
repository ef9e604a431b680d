/*
 * Holds an object's points and sends them to EventManager.UpdateScore when Health reports its
 * death.
 */
using UnityEngine;
using UnityEngine.Events;

public class Score : MonoBehaviour
{

    public int score = 100;

    public void StartScoreUpdateEvent()
    {
        EventManager.UpdateScore(score);
    }
}
