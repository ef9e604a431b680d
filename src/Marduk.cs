/*
 * Holds references to three sector objects, with no behaviour of its own.
 */
using UnityEngine;
using Pixelnest.BulletML;

public class Marduk : MonoBehaviour
{

    public GameObject sectorA; 
    public GameObject sectorB;  
    public GameObject sectorC;  

}
