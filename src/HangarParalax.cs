/*
 * Eases each plane toward x = tilt * 9 * (i+1), so deeper planes shift further. At a tilt of 0.5,
 * plane index 2 heads toward 13.5.
 */
using UnityEngine;

public class HangarParalax : MonoBehaviour {
	
	public RectTransform[] hangarPlanes;
	private Vector2 newPos = Vector2.zero;

	void Update () {
		for (int i = 0; i < hangarPlanes.Length; i++) {
			newPos = new Vector2(Input.acceleration.x * 9f * (i+1), 0);
			hangarPlanes[i].anchoredPosition = Vector2.Lerp(hangarPlanes[i].anchoredPosition, newPos, Time.deltaTime);
		}
	}
}
