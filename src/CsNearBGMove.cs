/*
 * Scrolls the near background left every frame, jumping back from past -2560 to -1280 so it loops.
 */
using UnityEngine;

public class CsNearBGMove : MonoBehaviour {
	public static float _nearBGSpeed = -2.0f;

	void Update () {
		transform.Translate (_nearBGSpeed * Time.deltaTime, 0, 0);
		if (transform.localPosition.x < -2560f) {
			transform.localPosition = new Vector3(-1280f, 0f, 0f);
		}
	}
}
