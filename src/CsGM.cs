/*
 * Runs one play session: it raises scroll and player speed over time, spawns enemy rows and
 * bosses, keeps the HP, boss and score UI current, and handles pausing and game over. Update reads
 * the near background's position to decide when to spawn the next enemy set. BossAppear and
 * BossCount swap the far background and tally boss appearances, which are summed at the end. At
 * game over a locally stored user ID is reused or generated, then coroutines run against the
 * server in order: nickname check, member insert, score insert, and then end-time update, rank
 * lookup and event-info lookup. Feedback for every step is written through UserMsg to two scene
 * labels found by name.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class CsGM : MonoBehaviour {
	public GameObject _FarBg1;                  // 멀리있는 배경1
	public GameObject _FarBg2;
	public GameObject _FarBg3;
	public GameObject _FarBg4;
	public GameObject _FarBg5;
	public GameObject _FarBg6;
	public GameObject _FarBg7;
	public GameObject _FarBg8;
	public GameObject _FarBg9;
	public GameObject _FarBg10;
	public GameObject _enemySet;                // 한 줄에 나오기 위해 엮어둔다.
	public GameObject _nearBgObj;               // 가까운곳 에 있는 배경 을 넣는다
	public Transform _PlayerObjPool;            // 개체들을 넣는 PlayerObjPool
	public GameObject _EnemyBossSet1;
	public GameObject _EnemyBossSet2;
	public GameObject _EnemyBossSet3;
	public GameObject _EnemyBossSet4;
	public GameObject _EnemyBossSet5;
	public GameObject _EnemyBossSet6;
	public GameObject _EnemyBossSet7;
	public GameObject _EnemyBossSet8;
	public GameObject _EnemyBossSet9;
	public GameObject _EnemyBossSet10;
	public UILabel _Boss1CntLB;                 // 보스별 갯수 : 1
	public UILabel _Boss2CntLB;
	public UILabel _Boss3CntLB;
	public UILabel _Boss4CntLB;
	public UILabel _Boss5CntLB;
	public UILabel _Boss6CntLB;
	public UILabel _Boss7CntLB;
	public UILabel _Boss8CntLB;
	public UILabel _Boss9CntLB;
	public UILabel _Boss10CntLB;                // 보스별 갯수 : 10
	public Transform _EnemyBoss;                // 보스
	public GameObject _ResultUI;                // 결과 UI를 넣는다
	public GameObject _EnemyHpSlider;           // 적 HP
	public GameObject _RankButton;              // 점수 등록
	public GameObject _UserInputButton;         // 점수 등록
	public UILabel _ScoreText;                  // 점수 표시
	public UILabel _ScoreText2;                 // 점수 표시2
	public UISlider _Hpslider;                  // HP 슬라이더
	public UILabel _HpNum;                      // HP Text 수치
	public UISlider _EnemyBossHpSlider;         // Enemy HP 슬라이더
	public UILabel _EnemyBossHpNum;             // Enemy HP Text 수치
	public UILabel _HPGrowth;                   // HP 성장 Text
	/// <summary>
	/// Seconds of scaled time since the last speed step; Update sets it back to zero each time it
	/// passes _TimerForLevelLim.
	/// </summary>
	public float _TimerForLevel;                // 레벨 유지시간
	public static bool _isPause;                // 일시 정지 구분
	public static bool _isBoss;                 // 보스 여부
	/// <summary>
	/// Filled only in GameOver by summing _bossCnt, and starts at zero with each scene load.
	/// </summary>
	private int _bossTotalCnt;                  // 보스 나오는 총 횟수
	/// <summary>
	/// True means the next enemy set may be spawned; Update clears it on spawn and sets it again
	/// once the near background has wrapped.
	/// </summary>
	public bool _SpawnChk = true;               // 오브젝트 선생성 후생성
	public float _TimerForLevelLim = 50.0f;     // 회수 조절가능한 변수
	/// <summary>
	/// Starts at 1 and rises with each speed step, so the limit of 20 allows at most 19 steps.
	/// </summary>
	private int _speedNum = 1;			        // 속도 상승 체크용
	/// <summary>
	/// Indexed by boss number minus one, so boss 1 uses slot 0 and boss 10 uses slot 9.
	/// </summary>
	private int[] _bossCnt = new int[10];       // 각보스별 생성 횟수

#region : 회원가입
	// 사용자 등록
	public GameObject _UserInput;
	private UIInput _uiInput;
	private string _text;

	// 사용자 정보 등록 창
	public GameObject _UserEventInput;
	public GameObject _UserEventInputName;
	public GameObject _UserEventInputPhone;
	private UIInput _uiInputName;
	private UIInput _uiInputPhone;
	private string _textName;
	/// <summary>
	/// Comes either from the stored preference in GameOver or from the random generator, and is the
	/// userID sent with every server form below.
	/// </summary>
	public string _PublicUserID = string.Empty;
	private string _textPhone;
	/// <summary>
	/// Row number returned by GameStartInsert and sent back by GameEndTimeUpdate; it stays 0 if the
	/// start request failed.
	/// </summary>
	private int _memberGTINum;
	/// <summary>
	/// True when a stored user ID already existed at game over; GradeInsert writes the ID to
	/// preferences only when it is false.
	/// </summary>
	public static bool _userCheck;
#endregion

	public static int _typeSelect = 1;           // MONEY 1        DEVICE 2
	/// <summary>
	/// Base prefix joined with each server script path in this class and in CsGUIScrollView's rank
	/// request.
	/// </summary>
	public static string HTTP_IP = "http://www.privibex.co.kr/";

	void Start () {
		// 게임 시작 시간 저장
		StartCoroutine (GameStartInsert());
		// Setting the flag to true first makes GamePause, which is a toggle, take its resume
		// branch, so the session starts at time scale 1.
		_isPause = true;
		GamePause ();
		// 게임 백그라운드 설정
		BackGroudSetting (1);
		// 보스별 나타난 횟수 저장 배열 초기화
		for (int i = 0; i < 10; i++) {
			_bossCnt[i] = 0;
		}
		// 결과창 보기 off
		_ResultUI.SetActive (false);
		// 보스 HP 슬라이드 Off
		_EnemyHpSlider.SetActive (false);
		// 진행 속도 초기화
		_speedNum = 1;
		_isBoss = false;
		// 사물 이동속도를 초기화
		CsNearBGMove._nearBGSpeed = -2.0f;
		CsEnemy._enemyBaseSpeed = -2.0f;
		// 플레이어 HP 표시
		_HpNum.text = "HP : " + CsPlayer._playerHP;
		// Sound 유무 체크
		BackSound ();
	}

	//------------------------------------------------------------------------------------------
	// 게임 시작 시간 저장
	//------------------------------------------------------------------------------------------
	IEnumerator GameStartInsert () {
		// Plain GET with no form; the coroutine resumes only when the request has finished.
		WWW _www = new WWW (HTTP_IP + "games/gamestarttimeinsert.asp");
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			// The response is read as JSON with a UserInfo array whose first element carries
			// gti_num.
			JsonData _Json = JsonMapper.ToObject (_www.text);
			JsonData _UserInfo = _Json ["UserInfo"];
			JsonData _User = _UserInfo [0];
			_memberGTINum = System.Convert.ToInt32 (_User ["gti_num"].ToString ());
		} 
		// 연결 실패
		else {
			Debug.Log ("게임 시작 시간 저장 오류 : " + _www.error);
		}
	}

	// background - sound On/Off
	void BackSound () {
		// Sound On
		if (CsPlayer._isSoundOn) {
			BackSoundOnOff (true);
		}
		// Sound Off
		else {
			BackSoundOnOff (false);
		}
	}

	// background - sound On/Off
	public void BackSoundOnOff (bool _backSound) {
		// Enabling or disabling the AudioSource component starts or stops the background music.
		audio.enabled = _backSound;
	}

	// BackGround 변경
	public void BackGroudSetting (int _backgroundNum) {
		// Exactly one far background is active afterwards for a number from 1 to 10; any other
		// number hides all ten.
		bool bg1 = false;
		bool bg2 = false;
		bool bg3 = false;
		bool bg4 = false;
		bool bg5 = false;
		bool bg6 = false;
		bool bg7 = false;
		bool bg8 = false;
		bool bg9 = false;
		bool bg10 = false;

		switch(_backgroundNum) {
		case 1:
			bg1 = true;
			break;
		case 2:
			bg2 = true;
			break;
		case 3:
			bg3 = true;
			break;
		case 4:
			bg4 = true;
			break;
		case 5:
			bg5 = true;
			break;
		case 6:
			bg6 = true;
			break;
		case 7:
			bg7 = true;
			break;
		case 8:
			bg8 = true;
			break;
		case 9:
			bg9 = true;
			break;
		case 10:
			bg10 = true;
			break;
		}

		_FarBg1.gameObject.SetActive (bg1);
		_FarBg2.gameObject.SetActive (bg2);
		_FarBg3.gameObject.SetActive (bg3);
		_FarBg4.gameObject.SetActive (bg4);
		_FarBg5.gameObject.SetActive (bg5);
		_FarBg6.gameObject.SetActive (bg6);
		_FarBg7.gameObject.SetActive (bg7);
		_FarBg8.gameObject.SetActive (bg8);
		_FarBg9.gameObject.SetActive (bg9);
		_FarBg10.gameObject.SetActive (bg10);
	}

	void Update () {

		// ESC Key
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Time scale is kept across scene loads, so it is restored before leaving in case a
			// pause or game over had set it to 0.
			Time.timeScale = 1.0f;
			Application.LoadLevel("1_StartScene");
		}

		// 50초가 지날때마다 속도 10%씩 증가시킨다
		_TimerForLevel += Time.deltaTime;
		// Because the timer is reset to zero rather than reduced, each step follows a full
		// interval, and paused time does not count since deltaTime is scaled.
		if (_TimerForLevel > _TimerForLevelLim) {
			// 속도증가는 최대 19회까지
			if (_speedNum < 20) {
				// Example with the default limit of 50: after 50 s the speeds go from -2.0 to
				// -2.2, and after the 19th step they reach about -12.23 and stay there.
				CsNearBGMove._nearBGSpeed *= 1.1f;
				CsEnemy._enemyBaseSpeed *= 1.1f;
				CsPlayer._speed *= 1.1f;
				_speedNum++;
			}
			// The reset also happens after the 19-step cap, so the heal below still fires every
			// interval.
			_TimerForLevel = 0.0f;
			// 보스가 있으면 회복진행하지 않음
			if (!_isBoss) {
				// 하트 상승
				GameObject.Find ("Player").SendMessage ("ItemSelect", 1, SendMessageOptions.DontRequireReceiver);
			}
		}

		// The score is seconds since scene load times 100 with group separators, so 12.34 s shows
		// as "1,234"; this same text is what gets sent to the server.
		_ScoreText.text = (Time.timeSinceLevelLoad * 100.0f).ToString ("N0");         // 현재 시간 출력

		// 오브젝트가 묻혀있을 시점보다 일정 수치 이격되어 있으면 미리 생성한다
		if (_nearBgObj.transform.localPosition.x < -2460f && _SpawnChk) {
			// CsNearBGMove wraps the near background from below -2560 back to -1280, so each loop
			// crosses -2460 once and spawns one set; the flag then stays off until the wrap puts x
			// above -1300 again.
			GameObject enemySetObject = Instantiate (_enemySet, Vector3.zero, Quaternion.identity) as GameObject;
			// Parented under _PlayerObjPool with scale and position reset, so the set sits at the
			// pool's origin.
			enemySetObject.transform.parent = _PlayerObjPool;
			enemySetObject.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemySetObject.transform.localPosition = Vector3.zero;    // 보일지 않을지는 차후 실제 이동시키면서 판단
			_SpawnChk = false;
		}
		
		// 다 지나가면
		if (_nearBgObj.transform.localPosition.x > -1300f && !_SpawnChk) {
			_SpawnChk = true;
		}
	}

	// 보스 출현
	public void BossAppear (int _bossSet) {
		// Each case pairs boss N with far background N, instantiates prefab N at the origin of
		// _EnemyBoss and tallies it; a number outside 1 to 10 only shows the HP slider.
		switch(_bossSet) {
		// 우주선
		case 1:
			BackGroudSetting(1);
			GameObject enemyBossObject1 = Instantiate (_EnemyBossSet1, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject1.transform.parent = _EnemyBoss;
			enemyBossObject1.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject1.transform.localPosition = Vector3.zero;   
			BossCount(1);
			break;
		// 미사일
		case 2:
			BackGroudSetting(2);
			GameObject enemyBossObject2 = Instantiate (_EnemyBossSet2, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject2.transform.parent = _EnemyBoss;
			enemyBossObject2.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject2.transform.localPosition = Vector3.zero;   
			BossCount(2);
			break;
		// 상어
		case 3:
			BackGroudSetting(3);
			GameObject enemyBossObject3 = Instantiate (_EnemyBossSet3, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject3.transform.parent = _EnemyBoss;
			enemyBossObject3.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject3.transform.localPosition = Vector3.zero;   
			BossCount(3);
			break;
		// 그림자 
		case 4:
			BackGroudSetting(4);
			GameObject enemyBossObject4 = Instantiate (_EnemyBossSet4, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject4.transform.parent = _EnemyBoss;
			enemyBossObject4.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject4.transform.localPosition = Vector3.zero;   
			BossCount(4);
			break;
		// 호접
		case 5:
			BackGroudSetting(5);
			GameObject enemyBossObject5 = Instantiate (_EnemyBossSet5, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject5.transform.parent = _EnemyBoss;
			enemyBossObject5.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject5.transform.localPosition = Vector3.zero;   
			BossCount(5);
			break;
		// 돌 파이어 
		case 6:
			BackGroudSetting(6);
			GameObject enemyBossObject6 = Instantiate (_EnemyBossSet6, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject6.transform.parent = _EnemyBoss;
			enemyBossObject6.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject6.transform.localPosition = Vector3.zero;   
			BossCount(6);
			break;
		// 헤딩 퐁
		case 7:
			BackGroudSetting(7);
			GameObject enemyBossObject7 = Instantiate (_EnemyBossSet7, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject7.transform.parent = _EnemyBoss;
			enemyBossObject7.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject7.transform.localPosition = Vector3.zero;   
			BossCount(7);
			break;
		// 검은톱
		case 8:
			BackGroudSetting(8);
			GameObject enemyBossObject8 = Instantiate (_EnemyBossSet8, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject8.transform.parent = _EnemyBoss;
			enemyBossObject8.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject8.transform.localPosition = Vector3.zero;   
			BossCount(8);
			break;
		// 루시타나
		case 9:
			BackGroudSetting(9);
			GameObject enemyBossObject9 = Instantiate (_EnemyBossSet9, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject9.transform.parent = _EnemyBoss;
			enemyBossObject9.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject9.transform.localPosition = Vector3.zero;   
			BossCount(9);
			break;
		// 몽그
		case 10:
			BackGroudSetting(10);
			GameObject enemyBossObject10 = Instantiate (_EnemyBossSet10, Vector3.zero, Quaternion.identity) as GameObject;
			enemyBossObject10.transform.parent = _EnemyBoss;
			enemyBossObject10.transform.localScale = new Vector3 (1f, 1f, 1f);
			enemyBossObject10.transform.localPosition = Vector3.zero;   
			BossCount(10);
			break;
		}
		// 보스 체력 슬라이드 보이게 설정
		_EnemyHpSlider.SetActive (true);
	}

	// 보스 출현 횟수
	void BossCount(int _boss) {
		// Called only with 1 to 10 from BossAppear; all ten labels are rewritten on every call,
		// not just the one that changed.
		_bossCnt[_boss-1]++;

		_Boss1CntLB.text = string.Empty + _bossCnt[0] +string.Empty;     
		_Boss2CntLB.text = string.Empty + _bossCnt[1] +string.Empty;     
		_Boss3CntLB.text = string.Empty + _bossCnt[2] +string.Empty;     
		_Boss4CntLB.text = string.Empty + _bossCnt[3] +string.Empty;     
		_Boss5CntLB.text = string.Empty + _bossCnt[4] +string.Empty;     
		_Boss6CntLB.text = string.Empty + _bossCnt[5] +string.Empty;     
		_Boss7CntLB.text = string.Empty + _bossCnt[6] +string.Empty;     
		_Boss8CntLB.text = string.Empty + _bossCnt[7] +string.Empty;     
		_Boss9CntLB.text = string.Empty + _bossCnt[8] +string.Empty;     
		_Boss10CntLB.text = string.Empty + _bossCnt[9] +string.Empty;     
	}

	// 보스가 죽었을 때 보스 HP게이지 off
	public void BossDieNotice () {
		_EnemyHpSlider.SetActive (false);
	}

	// 게임 정지/시작 sound 도 동시에 진행
	public void GamePause () {
		// 정지
		if (!_isPause) {
			// Each call flips _isPause, so the same method both pauses and resumes.
			_isPause = true;
			// background - sound Off
			BackSoundOnOff (false);
			Time.timeScale = 0.0f;
		} 
		// 시작
		else {
			_isPause = false;
			// Music stays off when resuming during a boss fight, even if sound is enabled.
			Time.timeScale = 1.0f;
			// Sound On(보스 전투 아닐 때)
			if(!_isBoss && CsPlayer._isSoundOn) {
				// background - sound On
				BackSoundOnOff (true);
			}
		}
	}

	// 보스 HP 슬라이더
	public void EnemyBossHpSlider () {
		// 텍스트 표시
		_EnemyBossHpNum.text = "HP : " + CsEnemyBoss._enemyBossHp;
		// 체력에 100을 나누어 슬라이드에 값을 넣음
		_EnemyBossHpSlider.value = CsEnemyBoss._enemyBossHp * 0.01f;
	}

	// HP 슬라이더
	public void HpSlider () {
		// 텍스트 표시
		_HpNum.text = "HP : " + CsPlayer._hp;
		// 현재 체력을 초기체력으로 나눔
		_Hpslider.value = CsPlayer._hp * (1.0f / CsPlayer._playerHP);
	}

	// 게임 다시 하기
	public void ReGame () {
		// Time scale is restored first because game over leaves it at 0, and that value would
		// carry into the reloaded scene.
		Time.timeScale = 1.0f;
		Application.LoadLevel ("2_PlayScene");
	}

	// 게임 종료 하기
	public void ExitGame () {
		Application.Quit ();
	}

	// HP 성장
	public void HPGrowth (int _targetKind, int _hpNum, string _TargetObj) {
		StartCoroutine (HPGrowthIng(_targetKind, _hpNum, _TargetObj));
	}

	//HP 성장
	IEnumerator HPGrowthIng (int _targetKind, int _hpNum, string _TargetObj) {
		// The label is cloned from the _HPGrowth template, attached under the first object found
		// with the given tag and scaled up 1.7 times.
		UILabel _HPInc1 = Instantiate (_HPGrowth, this.transform.localPosition, Quaternion.identity) as UILabel;
		_HPInc1.transform.parent = GameObject.FindGameObjectWithTag (_TargetObj).transform;
		_HPInc1.transform.localScale = new Vector3 (1.7f, 1.7f, 1f);

		// Kind 1 shows a green gain and kind 2 a red loss; any other kind keeps the template's
		// text and colour.
		switch (_targetKind) {
		case 1:
			_HPInc1.color = new Vector4 (0, 255, 0, 255);
			_HPInc1.text = "HP + " + _hpNum;
			break;
		case 2:
			_HPInc1.color = new Vector4 (255, 0, 0, 255);
			_HPInc1.text = "HP - " + _hpNum;
			break;
		}
		
		// 이펙트는 보스몹이 체력 없을 시 발동을 중지
		if (CsEnemyBoss._enemyBossHp == 0) 
			yield return 0;
		else {
			// When boss HP is not 0, the label rises 7 units per step from y 150 to y 283 over 20
			// steps of 0.05 s, about one second of scaled time, and is then destroyed; when it is
			// 0 the coroutine ends after one frame without moving or destroying it.
			for (int i=0; i<20; i++) {
				_HPInc1.transform.localPosition = new Vector3 (0, 150 + i * 7, 0);
				yield return new WaitForSeconds (0.05f);
			}
			
			Destroy (_HPInc1.gameObject);
		}
	}

	// 게임 오버
	void GameOver () {

		// background - sound Off
		BackSoundOnOff (false);

		// 최초 게임시 사용자 인식번호 생성 
		if (PlayerPrefs.GetString ("ELDAVEX_USERID")==null || PlayerPrefs.GetString ("ELDAVEX_USERID")==string.Empty) {
			// A missing or empty stored ID marks a first-time player: a fresh ID is generated but
			// is not saved until GradeInsert succeeds.
			ELDAVEX_USERID_CREATE ();
			_userCheck = false;
		}
		else {
			_PublicUserID = PlayerPrefs.GetString ("ELDAVEX_USERID");
			_userCheck = true;
		}

		// 결과창 보기 on
		_ResultUI.SetActive (true);
		// 점수 등록 창 Off
		_RankButton.SetActive (false);
		// 이전 등록 이력이 있다면 점수가 바로 등록됨
		if (_userCheck) {
			// Returning players skip the nickname step and have their score posted at once;
			// first-time players get the input button instead.
			_UserInputButton.SetActive (false);
			// 점수 등록
			StartCoroutine (GradeInsert ());
		} else {
			_UserInputButton.SetActive (true);
		}

		// 보스 출현 횟수 합산
		for (int i = 0; i < 10; i++) {
			// Adds up the ten per-boss tallies for the summary text below.
			_bossTotalCnt = _bossTotalCnt + _bossCnt[i];
		}

		_ScoreText2.text = "현재 점수 : " + _ScoreText.text + "점 입니다" +
							"\n" + "몬스터 총 출현 회수 : " + _bossTotalCnt;
		// 멈추게
		Time.timeScale = 0.0f;
	}

	// 사용자 인식번호 생성
	void ELDAVEX_USERID_CREATE () {
		string _alphabet = string.Empty;
		string _number = string.Empty;
		string _symbol = string.Empty;
		string[] _alphabetList = new string[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
		string[] _numberList = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0" };
		string[] _symbolList = new string[] { "!", "@", "#", "$", "%", "^", "&", "*" };

		// Each of the 10 rounds picks a category with Random.Range(1,4), which gives 1, 2 or 3,
		// and appends a random letter, digit or symbol to that category's string; the ID is
		// therefore always 10 characters, with all letters first, then digits, then symbols, e.g.
		// rounds drawing k, 7, #, q produce "kq7#" order.
		for (int i=0; i<10; i++) {
			switch (Random.Range (1,4)) {
			case 1:
				_alphabet = _alphabet + _alphabetList [Random.Range (0, 26)];
				break;
			case 2:
				_number = _number + _numberList [Random.Range (0, 10)];
				break;
			case 3:
				_symbol = _symbol + _symbolList [Random.Range (0, 8)];
				break;
			}
		}

		_PublicUserID = _alphabet + _number + _symbol;
	}
#region : 버튼
	// 메뉴화면으로 이동
	public void MenuOpen () {
		Time.timeScale = 1.0f;
		Application.LoadLevel("1_StartScene");
		CsStartGM._isOpenNotice = false;
	}

	// 순위창 보기
	public void RankViewOpen () {
	}

	// 순위창 보기 닫기
	public void RankViewClose () {
	}
#endregion

#region : 점수 등록 : 이벤트 참석
	// 사용자 기본 정보 등록
	public void GetMessage () {
		// 닉네임을 변수로 받아옵니다.
		_uiInput = _UserInput.GetComponent<UIInput>();
		_text = _uiInput.label.text;
		string _text2 = _text.Trim ();

		// The trimmed nickname must have at least 2 characters; shorter input shows message 20 and
		// sends nothing.
		if (_text2.Length <= 1) {
			UserMsg(20);
		}
		else {
			StartCoroutine (SearchUserName (_text2));
		}
	}

	// 닉네임 체크
	IEnumerator SearchUserName (string _userName) {
		WWWForm _form = new WWWForm();

		_form.AddField ("userName", _userName);
		UserMsg(2);

		// 사용자 이름 체크
		WWW _www = new WWW (HTTP_IP+"games/memberusernamesearch.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			JsonData _Json = JsonMapper.ToObject (_www.text);
			JsonData _UserInfo = _Json ["UserInfo"];
			JsonData _User = _UserInfo [0];
			// memberCnt is the number of existing members with this name: 0 continues to
			// FirstInfoInsert, and any other value shows message 1 and stops so the player can
			// choose another name.
			int _memberCnt = System.Convert.ToInt32(_User ["memberCnt"].ToString ());

			// 만약 회원 이름이 없다면
			if (_memberCnt == 0) {
				StartCoroutine (FirstInfoInsert (_userName));
			}
			// 만약 회원이 있다면
			else {
				UserMsg(1);
			}
		} 
		// 연결 실패
		else {
			UserMsg(99);
		}	
	}

	// 멤버 정보 최초 등록(없을 시)
	IEnumerator FirstInfoInsert (string _userName) {
		// Registers the nickname under the current _PublicUserID and then posts the score; the ID
		// is stored locally only after that score post succeeds.
		UserMsg(3);

		WWWForm _form = new WWWForm();

		_form.AddField ("userName", _userName);
		_form.AddField ("userID", _PublicUserID);

		// 사용자 등록
		WWW _www = new WWW (HTTP_IP+"games/memberinsert.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			StartCoroutine (GradeInsert ());
		} 
		// 연결 실패
		else {
			UserMsg(99);
		}	
	}

	// 점수 등록
	IEnumerator GradeInsert () {
		UserMsg(4);
		WWWForm _form = new WWWForm();

		_form.AddField ("userID", _PublicUserID);
		// Sends the on-screen score text, group separators included, under the current ID.
		_form.AddField ("userScore", _ScoreText.text);

		// 점수 저장
		WWW _www = new WWW (HTTP_IP+"games/gamescoreinsert.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			// On success the nickname button is hidden, the rank button is shown and three
			// requests are started that run independently, so the order in which they finish is
			// not fixed.
			UserMsg(10);
			_UserInputButton.SetActive (false);
			// 점수 등록 창 On
			_RankButton.SetActive (true);
			// 만약 처음에 실행해서 인식번호가 없었다면 생성
			if (!_userCheck) {
				// Saving the ID only here, after a successful score post, makes the next game over
				// treat this player as returning.
				PlayerPrefs.SetString ("ELDAVEX_USERID", _PublicUserID);
			}
			// 게임 끝나는 시간 저장
			StartCoroutine (GameEndTimeUpdate());
			// 순위 조회 결과 체크
			StartCoroutine (SearchUserGrade ());
			// 이벤트 정보 조회
			StartCoroutine (SearchEvent ());
		} 
		// 연결 실패
		else {
			UserMsg(99);
		}
	}

	// 게임 끝나는 시간 저장
	IEnumerator GameEndTimeUpdate () {
		WWWForm _form = new WWWForm();
		
		// Pairs this session's gti_num from GameStartInsert with the user ID; a failure here is
		// only logged.
		_form.AddField ("gti_num", _memberGTINum);
		_form.AddField ("userID", _PublicUserID);
		
		WWW _www = new WWW (HTTP_IP+"games/gameendtimeupdate.asp", _form);
		yield return _www;
		
		// 연결 실패
		if (_www.error != null) {
			Debug.Log ("게임 끝나는 시간 저장 오류 : " + _www.error);
		}
	}

	// 순위 리스트 위치 조회
	IEnumerator SearchUserGrade () {
		WWWForm _form = new WWWForm();

		// The rank is looked up from the score text alone, not from the user ID.
		_form.AddField ("userScore", _ScoreText.text);
		UserMsg(5);
		WWW _www = new WWW (HTTP_IP+"games/gameinfomygrade.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			JsonData _Json = JsonMapper.ToObject (_www.text);
			JsonData _UserInfo = _Json ["UserInfo"];
			JsonData _User = _UserInfo [0];
			int _myGrade = System.Convert.ToInt32(_User ["mygrade"].ToString ());
			// Writes to the same label UserMsg uses, replacing message 5 with the rank.
			GameObject _MsgBox2 = GameObject.Find ("6_InputDescription");
			UILabel _MsgBox = _MsgBox2.GetComponent<UILabel>();
			_MsgBox.color = new Color(0.0f,255f,0.0f);
			_MsgBox.text = "현재 게임 점수 등수 : " + _myGrade + "등" +
				"\n" + "MENU창에서 100등까지 볼 수 있습니다";
		} 
		// 연결 실패
		else {
			UserMsg(99);
		}	
	}

	// 사용자 이벤트 정보 조회
	IEnumerator SearchEvent () {
		WWWForm _form = new WWWForm();
		
		_form.AddField ("userID", _PublicUserID);

		WWW _www = new WWW (HTTP_IP+"games/memberuseridsearch.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			JsonData _Json = JsonMapper.ToObject (_www.text);
			JsonData _UserInfo = _Json ["UserInfo"];
			JsonData _User = _UserInfo [0];
			// identyCnt 0 means no event details are stored for this ID, so the event form is
			// centred and shown; a failed request leaves the form as it was.
			int _isOk = System.Convert.ToInt32(_User ["identyCnt"].ToString ());

			// 만약 이벤트 정보가 없다면
			if (_isOk == 0) {
				_UserEventInput.transform.localPosition = Vector3.zero;
				_UserEventInput.SetActive(true);
			}
			else {
				_UserEventInput.SetActive(false);
			}
		}
	}

	// 이벤트 정보 수집
	// 닉네임 입력 체크
	public void UserEvetnGetMessage () {
		// 닉네임을 변수로 받아옵니다.
		_uiInputName = _UserEventInputName.GetComponent<UIInput>();
		_textName = _uiInputName.label.text;
		_uiInputPhone = _UserEventInputPhone.GetComponent<UIInput>();
		_textPhone = _uiInputPhone.label.text;
		string _text2 = _textName.Trim ();
		string _text3 = _textPhone.Trim ();

		// The name needs at least 2 trimmed characters and the phone exactly 11; a failure shows
		// 100 or 101 on the event label.
		if (_text2.Length > 1) {
			if (_text3.Length == 11) {
				StartCoroutine (SearchUserPhone (_text2, _text3));
			}
			else {
				UserMsg(101);
			}
		} else {
			UserMsg(100);
		}
	}

	// 핸드폰 체크
	IEnumerator SearchUserPhone (string _textName1, string _textPhone1) {
		WWWForm _form = new WWWForm();
		
		_form.AddField ("userPhone", _textPhone1);
		
		// 전화번호 체크
		WWW _www = new WWW (HTTP_IP+"games/memberuserphonesearch.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			JsonData _Json = JsonMapper.ToObject (_www.text);
			JsonData _UserInfo = _Json ["UserInfo"];
			JsonData _User = _UserInfo [0];
			// phoneCnt 0 means the number is not registered yet and the insert goes ahead; any
			// other value shows message 102.
			int _isOk = System.Convert.ToInt32(_User ["phoneCnt"].ToString ());

			// 만약 전화번호가 없다면
			if (_isOk == 0) {
				StartCoroutine (UserEventInsert(_textName1, _textPhone1));
			}
			// 만약 전화번호가 있다면
			else {
				UserMsg(102);
			}
		} 
		// 연결 실패
		else {
			UserMsg(199);
		}	
	}

	// 사용자 이벤트 입력 처리
	IEnumerator UserEventInsert (string _textName1, string _textPhone1) {
		// Stores name, phone and user ID together; only success closes the form, while a failure
		// shows 199 and keeps the form open for another try.
		WWWForm _form = new WWWForm();

		_form.AddField ("userName", _textName1);
		_form.AddField ("userPhone", _textPhone1);
		_form.AddField ("userID", _PublicUserID);
		
		// 이벤트 정보 저장
		WWW _www = new WWW (HTTP_IP+"games/membereventinfoinsert.asp", _form);
		yield return _www;
		
		// 연결 성공
		if (_www.error == null) {	
			_UserEventInput.SetActive(false);
		} 
		// 연결 실패
		else {
			UserMsg(199);
		}	
	}

	// 사용자 이벤트 종료 처리
	public void UserEventWindowClose () {
		_UserEventInput.SetActive(false);
	}
#endregion

	// 인식 번호 메세지 출력
	void UserMsg (int _msgNum) {
		// Both labels are looked up by name and turned green on every call, so both must exist in
		// the scene; codes 1 to 99 write to the first, 100 to 199 to the second, and an unlisted
		// code changes only the colour.
		GameObject _MsgBox1 = GameObject.Find ("6_InputDescription");
		UILabel _MsgBox = _MsgBox1.GetComponent<UILabel>();
		_MsgBox.color = new Color(0.0f,255f,0.0f);

		switch(_msgNum) {
		case 1:
			_MsgBox.text = "동일한 별명이 있습니다" +
								"\n" + "\n" + "새로운 별명을 입력하세요";
			break;
		case 2:
			_MsgBox.text = "통신 진행 중입니다" +
								"\n" + "\n" + "잠시만 기다려 주세요";
			break;
		case 3:
			_MsgBox.text = "별명을 저장 중입니다" +
								"\n" + "\n" + "조금만 기다려 주세요";
			break;
		case 4:
			_MsgBox.text = "점수를 저장 중입니다" +
								"\n" + "\n" + "조금만 기다려 주세요";
			break;
		case 5:
			_MsgBox.text = "현재 점수에 대한 순위 조회 중입니다" +
								"\n" + "\n" + "조금만 기다려 주세요";
			break;
		case 10:
			_MsgBox.text = "저장이 완료되었습니다";
			break;
		case 20:
			_MsgBox.text = "최소 2글자 이상 입력하셔야 합니다" +
				"\n" + "\n" + "다시 입력해주세요";
			break;
		case 99:
			_MsgBox.text = "통신 장애가 발생하여 점수가 등록되지 않았습니다" +
								"\n" + "다시 게임을 해주세요";
			break;
		}

		_MsgBox1 = GameObject.Find ("7_2_LB");
		_MsgBox = _MsgBox1.GetComponent<UILabel>();
		_MsgBox.color = new Color(0.0f,255f,0.0f);

		switch(_msgNum) {
		case 100:
			_MsgBox.text = "이름을 정확히 입력해 주세요";
			break;
		case 101:
			_MsgBox.text = "핸드폰 번호를 정확히 입력해 주세요";
			break;
		case 102:
			_MsgBox.text = "동일한 전화번호가 있습니다" + 
						"\n" + "정확히 입력해 주세요";
			break;
		case 199:
			_MsgBox.text = "통신 장애가 발생하여 등록되지 않았습니다" +
				"\n" + "다시 입력해 주세요";
			break;
		}
	}
}
