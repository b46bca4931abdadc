/*
 * Runs a boss fight. The boss moves left until it is in place, then bounces vertically, fires
 * every two seconds, and swaps among three part visuals as its hit points fall. At zero it plays a
 * shrinking death sequence. It signals a GM object and the Player through SendMessage, and reads
 * static flags on CsGM and CsPlayer for pause, sound and player health. Its own audio source
 * carries the boss music.
 */
using UnityEngine;
using System.Collections;

public class CsEnemyBoss : MonoBehaviour {

    public GameObject[] _EnemyBossSetObj;
    public Transform _EnemyBullet;
    public GameObject _BossDieEff;

    /// <summary>
    /// Static so other scripts can lower it; Start resets it to 100, so each boss starts at full
    /// health.
    /// </summary>
    public static int _enemyBossHp = 100;

    public AudioClip _sndDestroy;

    Transform _spPoint;


    float _enemyBossSpeed = 0.5f;
    /// <summary>
    /// 0 while entering, then 1 or -1 for vertical travel.
    /// </summary>
    int _dir = 0;
    /// <summary>
    /// Lets only one BulletShot coroutine run at a time.
    /// </summary>
    bool _isFire = true;
    /// <summary>
    /// Stops BossDie from starting again on each later frame while hp stays at or below zero.
    /// </summary>
    bool _isLive = true;

    void Awake()
    {
        //부품 배치 생성
        _EnemyBossSetObj[0].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        _EnemyBossSetObj[1].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        _EnemyBossSetObj[2].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }

	void Start () {

        if (CsPlayer._isSoundOn == false)
        {
            BossBGMOnOff(false);
        }
        
        // Mutes the normal background music during the fight; BossDie turns it back on if sound is
        // enabled.
        GameObject.Find("GM").SendMessage("BackSoundOnOff", false, SendMessageOptions.DontRequireReceiver);
        BossSelect(1);
        _spPoint = this.transform.Find("spPoint");
        _enemyBossHp = 100;
        GameObject.Find("GM").SendMessage("EnemyBossHpSlider", SendMessageOptions.DontRequireReceiver);
        CsGM._isBoss = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (_dir == 0)
        {
            EnterEnemyBoss();
        }
        else
        {
            MoveEnemyBoss();
        }
        if (_isFire)
        {
            // StartCoroutine runs BulletShot up to its first yield right away, so _isFire is
            // already false on the next frame.
            StartCoroutine("BulletShot");
        }

        // Above 60 shows part 0, 21 to 60 shows part 1, and 1 to 20 shows part 2; for example, hp
        // 45 selects case 2.
        if (_enemyBossHp > 60)
        {
            BossSelect(1);
        }else if (_enemyBossHp > 20)
        {
            BossSelect(2);
        }else if ((_enemyBossHp <= 20) && _enemyBossHp > 0)
        {
            BossSelect(3);
        }else if (_enemyBossHp <= 0 && _isLive)
        {
            StartCoroutine("BossDie");
            
        }

        if (CsGM._isPause == true)
        {
            BossBGMOnOff(false);
        }else
        {
            if (CsPlayer._isSoundOn == true)
            {
                BossBGMOnOff(true);
            }
        }

        // This runs after the pause check, so a dead player mutes the boss music even when the
        // game is not paused.
        if(CsPlayer._hp <= 0)
        {
            BossBGMOnOff(false);
        }else if (CsGM._isPause == false)
        {
            if (CsPlayer._isSoundOn == true)
            {
                BossBGMOnOff(true);
            }
        }
	}

    public void BossBGMOnOff(bool _isBossBGMOn)
    {
        this.audio.enabled = _isBossBGMOn;
    }


    IEnumerator BossDie()
    {
        _isLive = false;
        GameObject.Find("GM").SendMessage("BossDieNotice", SendMessageOptions.DontRequireReceiver);
        float _fNum = 1.5f;
        // Shrinks from 1.5 in steps of 0.2 every 0.3 seconds until the scale nears 0.5, which
        // takes about five steps.
        while (_fNum > 0.5f)
        {
            transform.localScale = new Vector3(_fNum, _fNum, _fNum);
            yield return new WaitForSeconds(0.3f);
            _fNum -= 0.2f;
        }

        if (CsPlayer._isSoundOn == true)
        {
            AudioSource.PlayClipAtPoint(_sndDestroy, transform.position);
        }
        Instantiate(_BossDieEff, transform.position, Quaternion.identity);
        GameObject.Find("Player").SendMessage("BossDieHpRepairCall", SendMessageOptions.DontRequireReceiver);
        if (CsPlayer._isSoundOn == true)
        {
            GameObject.Find("GM").SendMessage("BackSoundOnOff", true, SendMessageOptions.DontRequireReceiver);
        }
        GameObject.Find("GM").SendMessage("BackGroudSetting", 1, SendMessageOptions.DontRequireReceiver);
        CsGM._isBoss = false;
        Destroy(this.gameObject);
    }

    void BossSelect(int _bossSel)
    {
        switch (_bossSel)
        {
            case 1:
                _EnemyBossSetObj[0].SetActive(true);
                _EnemyBossSetObj[1].SetActive(false);
                _EnemyBossSetObj[2].SetActive(false);
                break;
            case 2:
                _EnemyBossSetObj[0].SetActive(false);
                _EnemyBossSetObj[1].SetActive(true);
                _EnemyBossSetObj[2].SetActive(false);
                break;
            case 3:
                _EnemyBossSetObj[0].SetActive(false);
                _EnemyBossSetObj[1].SetActive(false);
                _EnemyBossSetObj[2].SetActive(true);
                break;
            default:
                break;
        }
    }

    public void BossEffectCall()
    {
        StartCoroutine("BossEffect");
    }
    /// <summary>
    /// Hit reaction: squashes the boss and shifts it 50 units left for half a second, then restores
    /// both.
    /// </summary>
    IEnumerator BossEffect()
    {
        transform.localScale = new Vector3(0.8f, 1.2f, 1f);
        transform.localPosition = new Vector3(transform.localPosition.x - 50, transform.localPosition.y, transform.localPosition.z);

        yield return new WaitForSeconds(0.5f);

        transform.localPosition = new Vector3(transform.localPosition.x + 50, transform.localPosition.y, transform.localPosition.z);
        transform.localScale = new Vector3(1f, 1f, 1f);
    }


    IEnumerator BulletShot()
    {
        _isFire = false;
        Instantiate(_EnemyBullet, _spPoint.position, Quaternion.identity);
        yield return new WaitForSeconds(2.0f);
        _isFire = true;
    }

    void EnterEnemyBoss()
    {
        // Speed is negated, so the boss moves left until its local x passes -500 and then picks a
        // random vertical direction.
        float _fTime = (_enemyBossSpeed*-1) * Time.smoothDeltaTime;
        transform.Translate(Vector3.right * _fTime);


        if(transform.localPosition.x < -500.0f)
        {
            _dir = (Random.Range(0, 2) == 0) ? -1 : 1;
        }
    }
    void MoveEnemyBoss()
    {
        float _fTime = _enemyBossSpeed * Time.smoothDeltaTime;
        transform.Translate(Vector3.up * _fTime * _dir);

        // The check runs after moving, so the boss can pass a bound slightly before it turns.
        if(transform.localPosition.y < -200.0f || transform.localPosition.y > 250.0f)
        {
            _dir = -_dir;
        }
    }
}
