/*
 * Disables its own object through a public method instead of destroying it.
 */
using UnityEngine;

public class Ammo_Life_Control : MonoBehaviour
{

    public void DestroyMe()
    {
        gameObject.SetActive(false);
    }




}
