/*
 * Slides this area at a constant speed toward x = levelWidth while keeping its starting y. The
 * speed is the length of the diagonal from the origin to (levelWidth, levelHeight) divided by
 * levelTime. For example, 30 by 40 over 50 s gives 1 unit per second.
 */
using UnityEngine;

public class LevelArea : MonoBehaviour 
{
    Vector2 levelStart      = Vector2.zero;
    Vector2 levelEnd;
    Vector2 levelEndMoveTo;
    public float levelTime  = 50f;
    public float levelHeight;
    public float levelWidth;
    public float segmentTime = 5f;
    public float xOffset;
    
    void Start()
    {
        levelEnd.x = levelWidth;
        levelEnd.y = levelHeight;

        levelEndMoveTo.x = levelWidth;
        levelEndMoveTo.y = transform.position.y;
    }

    void Update()
    {
        var speed = Vector2.Distance(levelStart, levelEnd)/levelTime;
        transform.position = Vector2.MoveTowards(transform.position, levelEndMoveTo, Time.deltaTime * speed);
    }
}
