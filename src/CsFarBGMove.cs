/*
 * Scrolls a far background along x. Once its x passes -2560, it jumps back to -1280 so the scroll
 * loops.
 */
using UnityEngine;

public class CsFarBGMove : MonoBehaviour {

    public static float _farBGSpeed = -0.5f;

	// Update is called once per frame
	void Update () {

        transform.Translate(_farBGSpeed * Time.deltaTime, 0, 0);

        if(transform.localPosition.x < -2560.0f)
        {
            transform.localPosition = new Vector3(-1280.0f, 0.0f, 0.0f);
        }
	}
    
}
