/*
 * Destroys its own game object once accumulated frame time passes _timerForDelLim, counting on
 * from the timer's starting value.
 */
using UnityEngine;

public class CsObjTimeDel : MonoBehaviour {
	public float _timerForDel;                // 함수 작동 시간
	public float _timerForDelLim;             // 시간 제한

	
	// Update is called once per frame
	void Update () {
		// 원하는 시간만큼 지났으면 1회만 동작
		_timerForDel += Time.deltaTime;
		if (_timerForDel > _timerForDelLim) {
			Destroy (gameObject);
		}
	}
}
