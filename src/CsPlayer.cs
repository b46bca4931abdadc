using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// Player-side controller: moves the ship, fires while CsGM._isBoss is true, applies hits and item
/// effects, and reports HP and game over to the object named "GM".
/// </summary>
public class CsPlayer : MonoBehaviour
{
	//플레이어 이펙트 변수
	public static float _playerSpeed = 2.0f;
	/// <summary>
	/// Static, so the values written by the ship-selection click survive into the game scene; Start
	/// copies them into _speed and _hp.
	/// </summary>
	public static int _playerHP = 100;
	public GameObject _DamageEff;		// 데미지 이펙트
	public GameObject _PlayerDieEff;	// 폭파 이펙트
	public GameObject _protect;			// 무적 이펙트
	public GameObject _protectTime;		// 무적 이펙트 시간 배경
	public UILabel _protectTiemLB;		// 무적 이펙트 시간
	public GameObject[] _effectObj;		// 광폭, HP회복, 폭탄 초기화 이펙트

	public GameObject[] _Player;		// Player Object
	/// <summary>
	/// Indexes _Player in PlayerSetting, so it must stay below _Player.Length; the selection screen
	/// writes 0 to 11.
	/// </summary>
	public static int _playerNum = 6;	// Player 선택 숫자

	public UILabel _PlayerHPGrowth;		// Player HP증감 UILabel

	private Transform _spPoint;			// 파티클생성위치
	public Transform _PlayerBullet;		// 플레이어 총알
	public Transform _PlayerBullet2;	// 플레이어 광폭 총알
	public Transform _PlayerBullet3;	// 보스 광폭 총알

	public UIButton _upBT;				// 모바일 컨트롤러 상 버튼
	public UIButton _downBT;			// 모바일 컨트롤러 하 버튼

	//플레이어 효과음
	public AudioClip _damEffSound;		// 피격음
	public AudioClip _thunderEffSound;	// 슈팅음
	public AudioClip _energeUpSound;	// 에너지업음
	public AudioClip _bulletEffSound;	// 총알음
	public AudioClip _sndDestroy;		// 폭파음

	// Local Variables
	private float _halfHeight;			// 터치할 화면의 laddscape 50%
	private float _halfWidth;			// 터치할 화면의 portrait 50%

	/// <summary>
	/// While true, every hit except ITEM is ignored in OnTriggerEnter.
	/// </summary>
	public bool _isUndead;				// 플레이어 무적시간
	static public float _speed;			// 플레이어 이동 스피드
	static public int _hp;				// 플레이어 체력
	public static bool _isSoundOn = true;	// 사운드 선택

	// BOSS공격
	static public bool _isBossAtteckBullet;	// 광폭 총알 사용
	/// <summary>
	/// Checked only when _isBossAtteckBullet is false, so if both are set, BulletShot2 wins.
	/// </summary>
	static public bool _isBossAtteckBullet2;// 보스 총알 함수

	// Mobile Controller && 입력 Key값 (Touch좌표 Vector 계산)
	public bool _isMobile;				// 디바이스 플레이어 구분
	private float _Ypos;				// Player 이동시 좌표 수치값
	private float _Xpos;				// Player 이동시 좌표 수치값
	private bool _uMove;				// 상버튼 체크 함수 
	private bool _dMove;				// 하버튼 체크 함수
	private bool _isFire = true;		// Fire 명령

	private int _playerHPInc;			// Player HP 증감 수치

	void Awake()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.Android) 
		{
			_isMobile = true;
		}
	}

	void Start()
	{
		_speed = _playerSpeed;
		_hp = _playerHP;

		// Runs before Start reads screen size and the spPoint child, so the spawned ship is
		// already parented under this transform.
		PlayerSetting();					// Select Player부분 셋팅

		// Touch positions are measured from the bottom-left corner; subtracting half the screen
		// size makes them relative to the centre, which matches localPosition.
		_halfHeight = Screen.height * 0.5f;
		_halfWidth = Screen.width * 0.5f;

		_protect.gameObject.SetActive(false);		// 플레이어 무적 비활성화
		_protectTime.gameObject.SetActive(false);	// 플레이어 무적시간 비활성화
		_upBT.gameObject.SetActive(false);			// 컨트롤러 상버튼 비활성화
		_downBT.gameObject.SetActive(false);		// 컨트롤러 하버튼 비활성화

		if (_isMobile)
		{
			MobileButtonActive();				// 모바일 환경일 때 Controller활성화
		}

		// 파티클 생성위치 : 발사되는 시작위치
		_spPoint = transform.Find("spPoint");

		if (_isSoundOn)
		{
			audio.enabled = true;
		}
		else
		{
			audio.enabled = false;
		}
	}

	// 플레이어 셋팅
	void PlayerSetting()
	{
		// Each ship prefab needs its own scale below; a _playerNum with no case keeps the prefab's
		// own scale.
		GameObject tmpPlayer = Instantiate(_Player[_playerNum], transform.localPosition, Quaternion.identity) as GameObject;
		tmpPlayer.transform.parent = transform;

		switch(_playerNum)
		{
		case 0:
			tmpPlayer.transform.localScale = new Vector3(140.0f, 120.0f, 1.0f);
			break;
		case 1:
			tmpPlayer.transform.localScale = new Vector3(132.0f, 142.0f, 1.0f);
			break;
		case 2:
			tmpPlayer.transform.localScale = new Vector3(137.0f, 141.0f, 1.0f);
			break;
		case 3:
			tmpPlayer.transform.localScale = new Vector3(137.0f, 141.0f, 1.0f);
			break;
		case 4:
			tmpPlayer.transform.localScale = new Vector3(141.0f, 141.0f, 1.0f);
			break;
		case 5:
			tmpPlayer.transform.localScale = new Vector3(140.0f, 125.0f, 1.0f);
			break;
		case 6:
			tmpPlayer.transform.localScale = new Vector3(140.0f, 142.0f, 1.0f);
			break;
		case 7:
			tmpPlayer.transform.localScale = new Vector3(127.0f, 141.0f, 1.0f);
			break;
		case 8:
			tmpPlayer.transform.localScale = new Vector3(131.0f, 142.0f, 1.0f);
			break;
		case 9:
			tmpPlayer.transform.localScale = new Vector3(160.0f, 120.0f, 1.0f);
			break;
		case 10:
			tmpPlayer.transform.localScale = new Vector3(150.0f, 142.0f, 1.0f);
			break;
		case 11:
			tmpPlayer.transform.localScale = new Vector3(133.0f, 142.0f, 1.0f);
			break;
		}
		// Fixed offset of the ship sprite from the player root, applied after parenting so it
		// counts as local.
		tmpPlayer.transform.localPosition = new Vector3(-15, 34.6f, 0);
	}

	// 모바일 타입 선택(좌우형, 상하형)
	void MobileButtonActive()
	{
		// Type 1 steers by touch position and type 2 uses the up/down buttons; other values leave
		// both buttons hidden as Start set them.
		switch(CsGM._typeSelect)
		{
		case 1:
			_upBT.gameObject.SetActive(false);	// 컨트롤러 상버튼 비활성화
			_downBT.gameObject.SetActive(false);// 컨트롤러 하버튼 비활성화
			break;
		case 2:
			_upBT.gameObject.SetActive(true);	// 컨트롤러 상버튼 활성화
			_downBT.gameObject.SetActive(true);	// 컨트롤러 하버튼 활성화
			break;
		}
	}

	void Update () 
	{
		// Mobile Controller inKey값 받기
		if (_isMobile)
		{
			switch(CsGM._typeSelect)
			{
			case 1:
				if (Input.touchCount > 0)
				{
					// Distance from the ship to the touch point; the step grows with it, so the
					// ship slows as it nears the finger. The +100 on X aims at a point 100 units
					// to the right of the ship.
					_Ypos = Input.GetTouch(0).position.y - _halfHeight - transform.localPosition.y;
					_Xpos = Input.GetTouch(0).position.x - _halfWidth - transform.localPosition.x + 100;
					// Worked example: _speed 2, deltaTime 0.02 and _Xpos 200 give 2*0.02*200*0.01
					// = 0.08 per frame.
					transform.Translate((_speed * Time.deltaTime * _Xpos) * 0.01f, (_speed * Time.deltaTime * _Ypos) * 0.01f, 0);
				}
				break;
			case 2:	// 상하형
				if (_uMove)
				{
					transform.Translate(0, (_speed * Time.deltaTime * 1) * 0.5f, 0);
				}
				if (_dMove)
				{
					transform.Translate(0, (_speed * Time.deltaTime * -1) * 0.5f, 0);
				}
				break;
			}
		}
		else
		{
			_Ypos = Input.GetAxis("Vertical");
			_Xpos = Input.GetAxis("Horizontal");

			transform.Translate(_speed * Time.deltaTime * _Xpos, _speed * Time.deltaTime * _Ypos, 0);
		}

		// 플레이어 이동 범위
		transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, -400, 450), 
		                              Mathf.Clamp(transform.localPosition.y, -290, 250), 0);

		// BulletShot함수 호출
		if (_isFire && CsGM._isBoss)
		{
			if (_isBossAtteckBullet)
			{
				StartCoroutine("BulletShot2");
			}
			else if (_isBossAtteckBullet2)
			{
				StartCoroutine("BulletShot3");
			}
			else
			{
				StartCoroutine("BulletShot");
			}
		}
	}

	// 자동 총알 발사
	IEnumerator BulletShot()
	{
		_isFire = false;
		Instantiate(_PlayerBullet, _spPoint.position, Quaternion.identity);

		// One shot per second for the normal bullet; the powered bullets below wait 2 seconds.
		yield return new WaitForSeconds(1);
		_isFire = true;
	}

	// 광폭 총알 발사
	IEnumerator BulletShot2()
	{
		_isFire = false;
		Instantiate(_PlayerBullet2, _spPoint.position, Quaternion.identity);

		yield return new WaitForSeconds(2);
		_isFire = true;
	}

	// 광폭 총알 발사
	IEnumerator BulletShot3()
	{
		_isFire = false;
		Instantiate(_PlayerBullet3, _spPoint.position, Quaternion.identity);

		yield return new WaitForSeconds(2);
		_isFire = true;
	}

	// 상버튼 눌렀을때 
	void MobileUpOnPress()
	{
		_uMove = true;
	}

	// 상버튼 노터치 했을때
	void MobileUpOnRelease()
	{
		_uMove = false;
	}

	// 하버튼 눌렀을때 
	void MobileDownOnPress()
	{
		_dMove = true;
	}

	// 하버튼 노터치 했을때
	void MobileDownOnRelease()
	{
		_dMove = false;
	}

	void OnTriggerEnter(Collider coll)
	{
		switch (coll.tag) 
		{
		case "ITEM":
			Destroy(coll.gameObject);
			ItemSelect(2);
			break;
		case "PLAYERBULLET":
			break;
		case "PLAYERBULLET2":
			break;
		default:
			// ITEM and the player's own bullets were handled above, so only hostile tags reach
			// this check.
			if (_isUndead == false)
			{
				switch (coll.tag)
				{
				case "ENEMYBULLET":	// 적 총알 피격
					// The floating label starts before the subtraction, so it reads _hp before the
					// hit when it checks for 0.
					StartCoroutine(PlayerHPGrowth(2, 2));	// 데미지 체력 수
					_hp -= 2;	// 능력치 감소
					SelectSound (4);	// 총알음
					Destroy (coll.gameObject);
					break;
				case "BOMB":			// 적 Bomb 피격
					// A bomb lowers HP without showing a floating label.
					_hp -= 1;	// 능력치 감소
					SelectSound (1);	// 피격음
					Destroy (coll.gameObject);
					break;
				case "BOSS":			// 보스 충돌
					StartCoroutine(PlayerHPGrowth(2, 5));
					_hp -= 5;
					SelectSound (1);	// 피격음
					// 플레이어 밀림
					transform.localPosition = new Vector3(transform.localPosition.x - 700, transform.localPosition.y, transform.localPosition.z);
					audio.PlayOneShot(_energeUpSound);	// 에너지 업음 (피격음을 끊지 않는다)
					break;

				}
				// 플레이어 체력 감소 관련
				if (_hp <= 0)
				{
					// HP is floored at 0, so the HP slider never gets a negative value.
					_hp = 0;
					CsGM._isBoss = false;
					AudioSource.PlayClipAtPoint(_sndDestroy, transform.position);
					Instantiate(_PlayerDieEff, transform.position, Quaternion.identity);
					GameObject.Find("GM").SendMessage("HpSlider", SendMessageOptions.DontRequireReceiver);	// Hp sliderbar 명령
					// CsGM._isBoss is cleared first, so Update stops starting new shots once the
					// game is over.
					GameObject.Find("GM").SendMessage("GameOver", SendMessageOptions.DontRequireReceiver);	// Gameover 함수 명령
				}
				else
				{
					GameObject tmpDam = Instantiate(_DamageEff, transform.localPosition, Quaternion.identity) as GameObject;
					tmpDam.transform.parent = transform;
					tmpDam.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					tmpDam.transform.localPosition = Vector3.zero;
					GameObject.Find("GM").SendMessage("HpSlider", SendMessageOptions.DontRequireReceiver);	// Hp sliderbar 명령
				}
			}
			break;
		}
	}

	// 아이템 효과 선택
	void ItemSelect(int _bossSelect)
	{
		int _iRand;

		if (_bossSelect == 1)
		{
			// A boss item (1) rolls 300 to 399. During a boss fight that maps only to 20 or 21;
			// outside one it maps only to the 90–99 boss spawns.
			_iRand = UnityEngine.Random.Range(300, 400);
		}
		else
		{
			// Random.Range with ints leaves out the top value, so the roll is 1 to 399 and every
			// branch below is reached.
			_iRand = UnityEngine.Random.Range(1, 400);
		}
		
		if (CsGM._isBoss)
		{
			// Boss fight: about 20% each for bomb clear, shield and heal, 10% shrink, and 15% each
			// for the two powered bullets.
			if (_iRand < 80)
			{
				_iRand = 1;
			}
			else if (_iRand < 160)
			{
				_iRand = 2;
			}
			else if (_iRand < 240)
			{
				_iRand = 3;
			}
			else if (_iRand < 280)
			{
				_iRand = 4;
			}
			else if (_iRand < 340)
			{
				_iRand = 20;
			}
			else if (_iRand < 400)
			{
				_iRand = 21;
			}
		}
		else
		{
			if (_iRand < 80)
			{
				_iRand = 1;
			}
			else if (_iRand < 160)
			{
				_iRand = 2;
			}
			else if (_iRand < 240)
			{
				_iRand = 3;
			}
			else if (_iRand < 300)
			{
				_iRand = 4;
			}
			else if (_iRand < 309 && !CsGM._isBoss)
			{
				_iRand = 90;
			}
			else if (_iRand < 319 && !CsGM._isBoss)
			{
				_iRand = 91;
			}
			else if (_iRand < 329 && !CsGM._isBoss)
			{
				_iRand = 92;
			}
			else if (_iRand < 339 && !CsGM._isBoss)
			{
				_iRand = 93;
			}
			else if (_iRand < 349 && !CsGM._isBoss)
			{
				_iRand = 94;
			}
			else if (_iRand < 359 && !CsGM._isBoss)
			{
				_iRand = 95;
			}
			else if (_iRand < 369 && !CsGM._isBoss)
			{
				_iRand = 96;
			}
			else if (_iRand < 379 && !CsGM._isBoss)
			{
				_iRand = 97;
			}
			else if (_iRand < 389 && !CsGM._isBoss)
			{
				_iRand = 98;
			}
			else if (_iRand < 400 && !CsGM._isBoss)
			{
				_iRand = 99;
			}
		}

		switch(_iRand)
		{
		case 1:
			StartCoroutine("DeleteBomb");
			break;
		case 2:
			// Seven seconds of invincibility; the shield label counts down once per second.
			StopCoroutine("UndeadTime");
			StartCoroutine("UndeadTime", 7);
			break;
		case 3:
			StartCoroutine("HPRepair");
			break;
		case 4:
			StartCoroutine("PlayerSizeDown");
			break;
		case 20:
			StartCoroutine("BossAtteckBulletSelect", 1);
			break;
		case 21:
			StartCoroutine("BossAtteckBulletSelect", 2);
			break;
		case 90:
			GameObject.Find("GM").SendMessage("BossAppear", 1, SendMessageOptions.DontRequireReceiver);
			break;
		case 91:
			GameObject.Find("GM").SendMessage("BossAppear", 2, SendMessageOptions.DontRequireReceiver);
			break;
		case 92:
			GameObject.Find("GM").SendMessage("BossAppear", 3, SendMessageOptions.DontRequireReceiver);
			break;
		case 93:
			GameObject.Find("GM").SendMessage("BossAppear", 4, SendMessageOptions.DontRequireReceiver);
			break;
		case 94:
			GameObject.Find("GM").SendMessage("BossAppear", 5, SendMessageOptions.DontRequireReceiver);
			break;
		case 95:
			GameObject.Find("GM").SendMessage("BossAppear", 6, SendMessageOptions.DontRequireReceiver);
			break;
		case 96:
			GameObject.Find("GM").SendMessage("BossAppear", 7, SendMessageOptions.DontRequireReceiver);
			break;
		case 97:
			GameObject.Find("GM").SendMessage("BossAppear", 8, SendMessageOptions.DontRequireReceiver);
			break;
		case 98:
			GameObject.Find("GM").SendMessage("BossAppear", 9, SendMessageOptions.DontRequireReceiver);
			break;
		case 99:
			GameObject.Find("GM").SendMessage("BossAppear", 10, SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	// 보스 총알 선택
	IEnumerator BossAtteckBulletSelect(int _bulletSelect)
	{
		switch(_bulletSelect)
		{
		case 1:
			_isBossAtteckBullet = true;
			break;
		case 2:
			_isBossAtteckBullet2 = true;
			break;
		}
		// After 10 seconds both flags are cleared, so two overlapping pickups can end each other's
		// effect early.
		yield return new WaitForSeconds(10);
		_isBossAtteckBullet = false;
		_isBossAtteckBullet2 = false;
	}

	// 플레이어 아이템 폭탄 제거
	IEnumerator DeleteBomb()
	{
		StartCoroutine("EffectCall");	// 폭탄 초기화 이펙트
		SelectSound (3);	// 뇌전음
		GameObject[] obj = GameObject.FindGameObjectsWithTag("BOMB");
		foreach (GameObject tmp in obj)
		{
			if (tmp != null)
			{
				DestroyObject(tmp);
				// Bombs are removed 0.05 s apart instead of all at once; ones already destroyed
				// show up as null and are skipped.
				yield return new WaitForSeconds(0.05f);
			}
		}
	}

	// 폭탄 초기화 이펙트
	IEnumerator EffectCall()
	{
		// Index 6 of _effectObj is the bomb-clear effect, so the array needs at least 7 entries.
		// 폭탄 초기화 이펙트
		GameObject _Eff1 = Instantiate(_effectObj[6], transform.localPosition, Quaternion.identity) as GameObject;
		_Eff1.transform.parent = transform;
		_Eff1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		_Eff1.transform.localPosition = Vector3.zero;

		yield return new WaitForSeconds(5);
		Destroy(_Eff1);
	}


	// 플레이어 무적시간
	IEnumerator UndeadTime(int _kTime)	// _kTime = 무적시간
	{
		_isUndead = true;
		_protect.gameObject.SetActive(true);
		_protectTime.gameObject.SetActive(true);
		SelectSound (2);	// 에너지 업음

		// Counts whole seconds; a _kTime of 0 or less ends the shield at once.
		while(_kTime > 0)
		{
			_protectTiemLB.text = _kTime.ToString("N0");
			yield return new WaitForSeconds(1);
			_kTime--;
		}

		_protect.gameObject.SetActive(false);
		_protectTime.gameObject.SetActive(false);
		_isUndead = false;
	}

	// HP회복
	IEnumerator HPRepair()
	{
		// HP회복 이펙트
		GameObject _Eff1 = Instantiate(_effectObj[2], transform.localPosition, Quaternion.identity) as GameObject;
		_Eff1.transform.parent = transform;
		_Eff1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		_Eff1.transform.localPosition = Vector3.zero;
		SelectSound (2);	// 에너지 업음

		// 플레이어 HP 증가
		StartCoroutine(PlayerHPGrowth(1, 2));

		// Adds 2 HP, capped at the ship's maximum.
		_hp = Mathf.Clamp(_hp + 2, 0, _playerHP);

		GameObject.Find("GM").SendMessage("HpSlider", SendMessageOptions.DontRequireReceiver);	// Hp sliderbar 명령

		yield return new WaitForSeconds(2);
		Destroy(_Eff1);
	}

	// 플레이어 커졌을 때
	IEnumerator PlayerSizeUp()
	{
		SelectSound (2);
		transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);

		yield return new WaitForSeconds(10);
		transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	// 플레이어 작아졌을 때
	IEnumerator PlayerSizeDown()
	{
		SelectSound (2);
		// Scales the current size by 0.8, but the reset sets 1, so shrinking twice still ends at
		// full size after 10 seconds.
		transform.localScale = new Vector3(transform.localScale.x * 0.8f, transform.localScale.y * 0.8f, 1.0f);

		yield return new WaitForSeconds(10);
		transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	// BossDie Player HP 회복
	public void BossDieHpRepairCall()
	{
		StartCoroutine("BossDieHPRepair");
	}
	// 보스가 죽으면 HP회복
	IEnumerator BossDieHPRepair()
	{
		// HP회복 이펙트
		GameObject _Eff1 = Instantiate(_effectObj[2], transform.localPosition, Quaternion.identity) as GameObject;
		_Eff1.transform.parent = transform;
		_Eff1.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		_Eff1.transform.localPosition = Vector3.zero;
		SelectSound (3);	// 뇌전음

		// 플레이어 HP 증가
		_playerHPInc = Mathf.Clamp(_playerHP - _hp, 0, 20);
		StartCoroutine(PlayerHPGrowth(1, _playerHPInc));

		_hp = Mathf.Clamp(_hp + 20, 0, _playerHP);
		
		GameObject.Find("GM").SendMessage("HpSlider", SendMessageOptions.DontRequireReceiver);	// Hp sliderbar 명령
		
		yield return new WaitForSeconds(2);
		Destroy(_Eff1);
	}

	// 플레이어 HP 증감 표시
	IEnumerator PlayerHPGrowth(int _targetKind, int _playerHPInc)
	{
		// Create Score Label gameObject and Set Position
		UILabel _HPInc1 = Instantiate(_PlayerHPGrowth, transform.localPosition, Quaternion.identity) as UILabel;
		_HPInc1.transform.parent = transform;
		_HPInc1.transform.localScale = new Vector3(1.5f, 1.5f, 1f);

		switch(_targetKind)
		{
		case 1:
			// These values are far above the 0–1 colour range, so each channel is at its maximum;
			// only which channels are zero sets the colour.
			_HPInc1.color = new Vector4(0, 255, 0, 255);
			_HPInc1.text = "HP + " + _playerHPInc;
			break;
		case 2:
			_HPInc1.color = new Vector4(255, 0, 0, 255);
			_HPInc1.text = "HP - " + _playerHPInc;
			break;
		}

		// At 0 HP the label is neither moved nor destroyed, so it stays on the dead ship.
		if (_hp == 0) {
			yield return 0;
		} else {
			// The label rises 7 units per step over 20 steps, ending 213 above the ship about 1
			// second later.
			for (int _i = 0; _i < 20; _i++)
			{
				_HPInc1.transform.localPosition = new Vector3(0, 80 + (_i * 7), 0);
				yield return new WaitForSeconds(0.05f);
			}
			Destroy(_HPInc1.gameObject);
		}
	}

	// 플레이어 효과음 호출 함수
	public void SelectSound(int _soundNum)
	{
		// Every sound goes through one AudioSource, so a new sound cuts off whatever was playing.
		switch (_soundNum)
		{
		case 1:		// 피해음
			audio.clip = _damEffSound;
			audio.loop = false;
			audio.Play();
			break;
		case 2:		// 에너지 상승음
			audio.clip = _energeUpSound;
			audio.loop = false;
			audio.Play();
			break;
		case 3:		// 슈팅음
			audio.clip = _thunderEffSound;
			audio.loop = false;
			audio.Play();
			break;
		case 4:		// 총알음
			audio.clip = _bulletEffSound;
			audio.loop = false;
			audio.Play();
			break;
		case 99:	// 사운드 종료
			audio.Stop();
			break;
		}
	}
}
