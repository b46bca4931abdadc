/*
 * Moves a fired bullet along its local x axis and resolves its hits: against the boss it lowers
 * the shared static boss HP and notifies GM and the boss set, against an enemy bullet both bullets
 * are destroyed, and any other tag is ignored.
 */
using UnityEngine;
using LitJson;

public class CsPlayerBullet : MonoBehaviour
{
	public GameObject _DamageEff;		// 파괴 이펙트
	public AudioClip _sndDestroy;		// 파괴음
	public UILabel _MonsterHPGrowth;	// Monster HP 증감

	/// <summary>
	/// Negates the enemy speed once per instance; an enemy speed of 3 moves the bullet -3 units per
	/// second.
	/// </summary>
	private float _playerBulletSpeed = 
		CsEnemy._enemySpeed * -1;	// 총알의 스피드

	private int _MonsterHPInc;			// Monster HP증감

	void Start()
	{
		Destroy(gameObject, 5);	// 5초뒤 총알 파괴
	}

	void Update()
	{
		// 플레이어 총알 움직임
		float _moveBullet = _playerBulletSpeed * Time.smoothDeltaTime;
		transform.Translate(Vector3.right * _moveBullet);
	}

	void OnTriggerEnter(Collider coll)
	{
		switch (coll.tag)
		{
		case "BOSS":
			CsGM _genGM = GameObject.Find("GM").GetComponent<CsGM>();
			if (CsPlayer._isSoundOn)
			{
				AudioSource.PlayClipAtPoint(_sndDestroy, transform.position);
			}
			Instantiate(_DamageEff, new Vector3(0.8f, transform.position.y, transform.position.z), Quaternion.identity);
			// Either CsPlayer boss-attack flag, which stays set for 10 seconds, raises each hit
			// from 2 to 10 damage.
			if (CsPlayer._isBossAtteckBullet || CsPlayer._isBossAtteckBullet2)
			{
				_genGM.HPGrowth(2, 10, "BOSSSET");
				CsEnemyBoss._enemyBossHp -= 10;
			}
			else
			{
				_genGM.HPGrowth(2, 2, "BOSSSET");
				CsEnemyBoss._enemyBossHp -= 2;
			}
			GameObject.Find("GM").SendMessage("EnemyBossHpSlider", SendMessageOptions.DontRequireReceiver);	// Boss Hp sliderbar 명령
			// Boss Effect 호출
			GameObject.FindWithTag("BOSSSET").SendMessage("BossEffectCall", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
			break;
		case "ENEMYBULLET":
			if (CsPlayer._isSoundOn)
			{
				AudioSource.PlayClipAtPoint(_sndDestroy, transform.position);
			}
			
			// 파괴 이펙트
			Instantiate(_DamageEff, transform.position, Quaternion.identity);
			Destroy(coll.gameObject);
			Destroy(gameObject);
			break;
		}
	}
}
