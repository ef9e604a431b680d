/*
 * While startLaser is set, builds a laser beam from child pieces: a start piece and a middle piece
 * stretched from the turret. The beam grows ten units per second and is cut short by the first hit
 * on the layer mask. Clearing startLaser resets the growth and destroys both pieces, so setting it
 * again rebuilds them from scratch.
 */
using UnityEngine;

public class Laser_Turret_Control : MonoBehaviour 
{
    public Transform shootingPoint;

    [Header("Laser pieces")]
    public GameObject laserStart;
    public GameObject laserMiddle;
    public GameObject laserEnd;

    GameObject start;
    GameObject middle;
    GameObject end;

    public LayerMask layerMask;

	public bool startLaser = false;
    float currentSize = .1f;
	
	void Update () 
	{
        if (startLaser == true)
        {
            if (start == null)
            {
                start = Instantiate(laserStart);
                start.transform.parent = transform;
                start.transform.localPosition = Vector2.zero;
                Quaternion quat = transform.rotation;
                // Zeroing the euler angles gives an identity local rotation, so each piece lines
                // up with the turret.
                quat.eulerAngles = Vector2.zero;
                start.transform.localRotation = quat;
            }
            if (middle == null)
            {
                middle = Instantiate(laserMiddle);
                middle.transform.parent = transform;
                middle.transform.localPosition = Vector2.zero;
                Quaternion quat = transform.rotation;
                quat.eulerAngles = Vector2.zero;
                middle.transform.localRotation = quat;
            }

            // For example, after 0.5 s the size goes from 0.1 to 5.1, so dist is 6.1.
            currentSize += Time.deltaTime*10;
            var dist = 1 + currentSize;

            var tempDist = dist;
            var rayDir = (Vector2)transform.right;
            // The ray's x is forced to -1 and its y comes from the turret's right axis, so the
            // beam always heads left in world space.
            rayDir.x = -1f;
            RaycastHit2D rayHit = Physics2D.Raycast(transform.position, rayDir, dist, layerMask);
            // Something on the mask's layers in the way ends the laser there.
            if (rayHit.collider != null)
            {
                tempDist = rayHit.distance;
            }
			
            var startSize = start.GetComponent<Renderer>().bounds.size.x;
            var endSize = 0f;
            if (end != null)
            {
                endSize = end.GetComponent<Renderer>().bounds.size.x;
            }

			// The negative scale and half-length offset stretch the middle from the origin to
			// -tempDist.
			middle.transform.localScale = new Vector3(-tempDist, middle.transform.localScale.y, middle.transform.localScale.z);
			middle.transform.localPosition = new Vector2(tempDist/2*-1, 0);

			if (end != null)
            {
                // The end piece sits at the tip of the stretched middle.
                end.transform.localPosition = new Vector2(tempDist*-1, 0);
            }
        }
        else
        {
            currentSize = .1f;
            Destroy(start);
            Destroy(middle);
        }
	}
}
