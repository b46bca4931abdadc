/*
 * Sets up an enemy group. At start, each of five child enemies is either destroyed at random or
 * shifted up or down into one of five lanes. The whole group then scrolls along x at a speed
 * shared by every instance.
 */
using UnityEngine;

public class CsEnemy : MonoBehaviour {

    public GameObject[] _EnemySetObj;

    public static float _enemyBaseSpeed = -2;
    /// <summary>
    /// Static, so each new group resets it from the base speed, and CsEnemyBullet reads it when a
    /// bullet is created.
    /// </summary>
    public static float _enemySpeed;


    void Start()
    {
        _enemySpeed = _enemyBaseSpeed;

        // Integer Random.Range excludes its upper bound, so 1 to 4 gives a one in four chance of
        // removal. Otherwise the offset is -2 to 2 lanes of 130 units, so a roll of 2 moves the
        // enemy up 260.
        if (Random.Range(1, 5) == 2)
        {
            Destroy(_EnemySetObj[0]);
        }
        else
        {
            _EnemySetObj[0].transform.localPosition += new Vector3(0.0f, Random.Range(-2, 3) * 130.0f, 0.0f);
        }
        if (Random.Range(1, 5) == 2)
        {
            Destroy(_EnemySetObj[1]);
        }
        else
        {
            _EnemySetObj[1].transform.localPosition += new Vector3(0.0f, Random.Range(-2, 3) * 130.0f, 0.0f);
        }
        // This slot draws from 1 to 2, so the middle enemy is removed half the time.
        if (Random.Range(1, 3) == 2)
        {
            Destroy(_EnemySetObj[2]);
        }
        else
        {
            _EnemySetObj[2].transform.localPosition += new Vector3(0.0f, Random.Range(-2, 3) * 130.0f, 0.0f);
        }
        if (Random.Range(1, 5) == 2)
        {
            Destroy(_EnemySetObj[3]);
        }
        else
        {
            _EnemySetObj[3].transform.localPosition += new Vector3(0.0f, Random.Range(-2, 3) * 130.0f, 0.0f);
        }
        if (Random.Range(1, 5) == 2)
        {
            Destroy(_EnemySetObj[4]);
        }
        else
        {
            _EnemySetObj[4].transform.localPosition += new Vector3(0.0f, Random.Range(-2, 3) * 130.0f, 0.0f);
        }



    }

	// Update is called once per frame
	void Update () {
	
       transform.Translate(_enemySpeed * Time.deltaTime, 0, 0);
	}
}
