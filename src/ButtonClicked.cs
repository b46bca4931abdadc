/*
 * Each frame, a left click on this object's child GUITexture sends a named message (default
 * ReGame) to the target, which need not handle it.
 */
using UnityEngine;

public class ButtonClicked : MonoBehaviour {
    GUITexture _thisObjBtn;
    public GameObject _target;
    public string _functionName = "ReGame";

	// Use this for initialization
	void Start () {
        _thisObjBtn = this.gameObject.GetComponentInChildren<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {

        // The click test runs first, so HitTest is only evaluated on frames with a press.
        if (Input.GetMouseButtonDown(0) && _thisObjBtn.HitTest(Input.mousePosition) && _target != null)
        {
            _target.SendMessage(_functionName, SendMessageOptions.DontRequireReceiver);
        }
	}
}
