/*
 * Each call to Change shows the next sprite in images on the background, wrapping back to the
 * first after the last.
 */
using UnityEngine;

public class ChangeBackgorunds : MonoBehaviour {

    private int index;

    public Sprite[] images;
    public GameObject background;

    public void Change()
    {
        // index starts at 0, so the first call shows images[1].
        if (index + 1 < images.Length)
            index = index + 1;
        else
            index = 0;

        background.GetComponent<SpriteRenderer>().sprite = images[index];
    }
}
