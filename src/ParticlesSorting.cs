/*
 * Each time it is enabled, including in the editor, the particle renderer is placed on the Ships
 * sorting layer at orderInLayer.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticlesSorting : MonoBehaviour {

    private string sortingLayer = "Ships";

    public int orderInLayer;

    void OnEnable()
    {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = sortingLayer;
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = orderInLayer;
    }
}
