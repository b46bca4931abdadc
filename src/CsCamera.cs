using UnityEngine;

public class CsCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Camera audio follows the player's sound setting once, at start only.
        if (CsPlayer._isSoundOn == true)//소리재생
        {
            this.audio.enabled = true;
        }
        else
        {
            this.audio.enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
