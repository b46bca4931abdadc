/*
 * Moves an enemy bullet along x at 1.2 times the shared enemy speed and destroys it after five
 * seconds.
 */
using UnityEngine;

public class CsEnemyBullet : MonoBehaviour {

    public GameObject _DamageEff;

    float _enemyBulletSpeed = CsEnemy._enemySpeed * 1.2f;
	void Start () {
        Destroy(this.gameObject, 5.0f);
	}
	
	// Update is called once per frame
	void Update () {

        float _fTime = _enemyBulletSpeed * Time.smoothDeltaTime;
        transform.Translate(Vector3.right * _fTime);

	}
}
