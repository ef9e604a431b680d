/*
 * Holds references to one sector's silos, cannon and turrets, with no logic.
 */
using UnityEngine;
using Pixelnest.BulletML;

public class MardukSector : MonoBehaviour
{
    public GameObject droneSilo;
    public GameObject laserSilo;
    public GameObject laserCannon;
    public GameObject[] turrets;
}
