/*
 * Spawns one ship per anchor point just past the right edge of the view, at this object's height
 * plus the anchor offset. Each ship moves left at speedModifier units per second and is counted by
 * the level, with spawnDelay seconds between ships.
 */
using System.Collections;
using UnityEngine;

public class EnemyPattern : MonoBehaviour
{
    public float spawnDelay;
    public Vector2[] anchorPoints;

    public IEnumerator CreatePattern(GameObject prefab, float speedModifier)
    {
        Vector2 startPositon = Camera.main.ViewportToWorldPoint(new Vector3(1.1f, 0, 0));
        startPositon.y = transform.position.y;
        bool willAttack = true;
        for (int i = 0; i < anchorPoints.Length; i++)
        {
            GameObject ship = Instantiate(prefab, startPositon + anchorPoints[i], transform.rotation);
            ship.GetComponent<Enemy>().InitializeShip(willAttack, -Vector2.right * speedModifier);
            LevelEvents.SpawnEnemy();
            yield return new WaitForSeconds(spawnDelay);
        }
    }
}
