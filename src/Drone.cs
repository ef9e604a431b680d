/*
 * Keeps its object 0.3 units from objectToOrbit, which must be set in the inspector. It has no
 * rotation step, so it only moves along the line to the target. On level finish its active state
 * follows the outcome.
 */
using UnityEngine;
using Pixelnest.BulletML;

public class Drone : MonoBehaviour
{
    public Transform objectToOrbit;

    private Vector3 orbitDesiredPosition;
    private Vector3 orbitAxis = Vector3.forward;
    private float orbitRadius = 0.3f;
    private float orbitRadiusCorrectionSpeed = 15f;
    private float orbitRoationSpeed = 100f;
    private float orbitAlignToDirectionSpeed = 5f;
    private Vector3 previousPosition;
    private Vector3 relativePos;
    private Quaternion rotation;
    private Transform thisTransform;


    void OnEnable()
    {
        LevelEvents.OnLevelFinish += DeactivateDrones;
    }
    void OnDisable()
    {
        LevelEvents.OnLevelFinish -= DeactivateDrones;
    }
    void DeactivateDrones(bool outcome)
    {
        gameObject.SetActive(outcome);
    }

    void Start()
    {
        thisTransform = this.transform;
    }

    void Update()
    {
        // Points from the target toward the drone, scaled to the radius. The next line eases
        // toward that point at a rate of deltaTime*15.
        orbitDesiredPosition = (thisTransform.position - objectToOrbit.position).normalized * orbitRadius + objectToOrbit.position;
        thisTransform.position = Vector3.Slerp(thisTransform.position, orbitDesiredPosition, Time.deltaTime * orbitRadiusCorrectionSpeed);

    }

}
