/*
 * At start, moves the first three boss part objects to their parent's local origin so they overlap
 * in one spot; the array needs at least three entries.
 */
using UnityEngine;

public class CsBossSet : MonoBehaviour {

    public GameObject[] _EnemyBossSetObj;
    public float _enemyBossSpeed = -1;

    public AudioClip _SndAttecked;
    public AudioClip _SndDestroy;


	void Start () {
        //부품 배치 생성
        _EnemyBossSetObj[0].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        _EnemyBossSetObj[1].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        _EnemyBossSetObj[2].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
	}
}
