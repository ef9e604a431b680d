/*
 * Animates the hangar menu scene and plays the launch sequence. Two coroutines loop for as long as
 * the object lives. Each sends a ship silhouette or a random car from one side to the mirrored
 * other side, destroys it, waits a few seconds and starts again. When MenuEvents raises
 * LaunchShipEvent, three coroutines run at once to move and grow the player ship and move the
 * camera, and the ship's mover loads the game scene once it arrives.
 */
using UnityEngine;
using System.Collections;

public class Hangar : MonoBehaviour
{
    public GameObject player;
    public GameObject tunnel;
    public GameObject shipSilhouette;
    public GameObject[] hangarCars;

    private void OnEnable()
    {
        MenuEvents.LaunchShipEvent += LaunchShip;
    }

    private void OnDisable()
    {
        MenuEvents.LaunchShipEvent -= LaunchShip;
    }

    private void Start()
    {
        StartCoroutine(SilhouetteLifetime());
        StartCoroutine(CarLifetime());
    }

    IEnumerator SilhouetteLifetime()
    {
        Vector3 spawnPosition = Vector3.zero;
        // Random.Range on ints excludes the maximum, so only values 6 to 9 start on the right, a
        // 40 percent chance.
        if (Random.Range(0, 10) > 5)
        {
            spawnPosition = new Vector3(5, Random.Range(51f, 131f) / 100, 100);

        }
        else
        {
            spawnPosition = new Vector3(-5, Random.Range(51f, 131f) / 100, 100);
        }

        Vector3 deathPosition = spawnPosition;
        // Mirroring x makes the object cross the full width, from x -5 to 5 or back.
        deathPosition.x *= -1;

        GameObject silhouette = Instantiate(shipSilhouette, spawnPosition, transform.rotation);
        silhouette.transform.parent = transform;
        // Silhouettes are flipped on x when moving right; cars below are flipped when moving left
        // instead.
        if (spawnPosition.x < deathPosition.x)
        {
            Vector3 newScale = silhouette.transform.localScale;
            newScale.x *= -1;
            silhouette.transform.localScale = newScale;
        }
        while (silhouette.transform.position != deathPosition)
        {
            // Moves one unit per second, so a 10 unit crossing takes about 10 seconds.
            silhouette.transform.position = Vector3.MoveTowards(silhouette.transform.position, deathPosition, Time.deltaTime);
            yield return null;
        }
        Destroy(silhouette);
        yield return new WaitForSeconds(Random.Range(2, 10));
        StartCoroutine(SilhouetteLifetime());

    }

    IEnumerator CarLifetime()
    {
        Vector3 spawnPosition = Vector3.zero;
        if (Random.Range(0, 10) > 5)
        {
            spawnPosition = new Vector3(5, Random.Range(86f, 115f) / 100, 100);

        }
        else
        {
            spawnPosition = new Vector3(-5, Random.Range(86f, 115f) / 100, 100);
        }
        // Cars run along a lower band, and this y replaces the one set above.
        spawnPosition.y = Random.Range(-1.078f, -1.3f);
        Vector3 deathPosition = spawnPosition;
        deathPosition.x *= -1;
        GameObject car = Instantiate(hangarCars[Random.Range(0, hangarCars.Length)], spawnPosition, transform.rotation);
        car.transform.parent = transform;
        if (spawnPosition.x > deathPosition.x)
        {
            Vector3 newScale = car.transform.localScale;
            newScale.x *= -1;
            car.transform.localScale = newScale;
        }
        // Cars move 1 to 3 units per second, so a crossing takes roughly 3 to 10 seconds.
        float speed = Random.Range(1f, 3f);
        while (car.transform.position != deathPosition)
        {
            car.transform.position = Vector3.MoveTowards(car.transform.position, deathPosition, Time.deltaTime * speed);
            yield return null;
        }
        Destroy(car);
        // The range is integer, so the pause is 1 to 9 seconds here and 2 to 9 seconds for
        // silhouettes.
        yield return new WaitForSeconds(Random.Range(1, 10));
        StartCoroutine(CarLifetime());

    }
    void LaunchShip()
    {
        StartCoroutine(MovePlayerShip());
        StartCoroutine(ScalePlayerShip());
        StartCoroutine(MoveCamera());
    }

    IEnumerator ScalePlayerShip()
    {
        Vector3 targetScale = new Vector3(1, 1, 1);
        // MovePlayerShip switches on the same child, and all three launch coroutines wait 0.8
        // seconds so they start together.
        player.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        while (player.transform.localScale != targetScale)
        {
            player.transform.localScale = Vector3.MoveTowards(player.transform.localScale, targetScale, Time.deltaTime);
            yield return null;
        }
    }

    IEnumerator MovePlayerShip()
    {
        // The Animator is turned off first so an animation does not keep driving the transform
        // this loop moves.
        player.GetComponent<Animator>().enabled = false;
        Vector3 targetPosition = new Vector3(35.5f, 0, 0);
        player.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        while (player.transform.position != targetPosition)
        {
            // Lerp by deltaTime times 10 covers a share of the remaining gap each frame, so the
            // ship eases in. The loop ends when Unity's Vector3 comparison, which allows a tiny
            // tolerance, treats it as arrived.
            player.transform.position = Vector3.Lerp(player.transform.position, targetPosition, Time.deltaTime * 10);
            Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, 2.6f, Time.deltaTime * 10);
            yield return null;
        }
        // The game scene loads only after the ship has reached x 35.5.
        AsyncOperation async = Application.LoadLevelAsync("Scene - Test");
        yield return async;
        Debug.Log("Loading complete");
    }

    IEnumerator MoveCamera()
    {
        Vector3 targetPosition = new Vector3(38, 0, 0);
        Transform camera = Camera.main.transform;
        yield return new WaitForSeconds(0.8f);
        while (camera.position != targetPosition)
        {
            // Pulls the camera toward x 38 at z -100, keeping its distance behind the scene.
            camera.position = Vector3.Lerp(camera.position, targetPosition - new Vector3(0, 0, 100), Time.deltaTime * 10);
            yield return null;
        }
    }
}
