/*
 * Keeps an object circling its parent. Each frame it rotates around the parent at 300 degrees per
 * second, then pulls back toward a 0.3 radius. When a level finishes, the object stays active on a
 * true outcome and is disabled on a false one.
 */
using UnityEngine;
using Pixelnest.BulletML;

public class Defender : MonoBehaviour
{
    public Transform objectToOrbit;

    private Vector3 orbitDesiredPosition;
    private Vector3 orbitAxis = Vector3.forward;
    public float orbitRadius = 0.3f;
    public float orbitRadiusCorrectionSpeed = 15f;
    public float orbitRoationSpeed = 300f;
    public float orbitAlignToDirectionSpeed = 5f;
    private Vector3 previousPosition;
    private Vector3 relativePos;
    private Quaternion rotation;
    private Transform thisTransform;


    void OnEnable()
    {
        LevelEvents.OnLevelFinish += DeactivateDefenders;
    }
    void OnDisable()
    {
        LevelEvents.OnLevelFinish -= DeactivateDefenders;
    }
    void DeactivateDefenders(bool outcome)
    {
        gameObject.SetActive(outcome);
    }

    void Start()
    {
        // The parent always replaces whatever was set in the inspector.
        objectToOrbit = transform.parent;
        thisTransform = this.transform;
    }

    void Update()
    {
        thisTransform.RotateAround(objectToOrbit.position, orbitAxis, orbitRoationSpeed * Time.deltaTime);
        orbitDesiredPosition = (thisTransform.position - objectToOrbit.position).normalized * orbitRadius + objectToOrbit.position;
        // Slerp with deltaTime*15 closes part of the radius error each frame instead of snapping
        // to it.
        thisTransform.position = Vector3.Slerp(thisTransform.position, orbitDesiredPosition, Time.deltaTime * orbitRadiusCorrectionSpeed);

    }

}
