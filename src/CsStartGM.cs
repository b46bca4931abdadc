/*
 * Drives the start menu: on wake it starts two server requests as coroutines, one comparing this
 * build's version string with the server's to show an update panel and one fetching a current
 * notice for a news panel, then restores the sound setting from PlayerPrefs. Button handlers open
 * and close the rank and manual panels, hiding the bottom ad banner while a panel covers the
 * screen and showing it again on close. The static _isOpenNotice flag outlives scene loads, so
 * closing the notice once stops it being requested when this menu loads again.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class CsStartGM : MonoBehaviour
{
    public GameObject _SoundOff;
    public GameObject _SoundOn;
    public GameObject _gameLoading;
    public GameObject _RankUI;
    public GameObject _Notice;
    public GameObject _EventNews;
    public UILabel _EventNewsLB;
    public GameObject _ManualObj;
    public GameObject _ADManager;

    // 서버 경로  
    private string HTTP_IP_VerCheck = "http://www.gameserver.example/";
    /// <summary>
    /// Compared as a number after underscores are removed, so the part after the underscore needs a
    /// fixed width; for example 2_005 becomes 2005.
    /// </summary>
    private string _thisGameVer = "1_012";

    public static bool _isOpenNotice = true;

    /// <summary>
    /// Coroutines are started by method name string, so renaming VersionCheck or GameNotice breaks
    /// these calls without a compile error.
    /// </summary>
    void Awake()
    {
        // 버전 체크 (해당 버전이 최신 버전인지 확인하고 업데이트 창을 띄운다)
        StartCoroutine("VersionCheck", "clash of mon");

        // 게임 최초 접속시 공지사항 탭 활성화 
        if (_isOpenNotice)
        {
            StartCoroutine("GameNotice");
        }
        else // 구글 리엑션 or 로비로 돌아 갈때는 공지사항 비활성화 
        {
            _Notice.SetActive(false);
        }

        // A missing key reads as 0, so a first run starts with sound on; 1 means off.
        if (PlayerPrefs.GetInt("ELDAVEX_SOUND") == 0)
        {
            SoundOn();
        }
        else
        {
            SoundOff();
        }
    }


	void Start ()
    {
        _RankUI.SetActive(false);
        _gameLoading.SetActive(false);
	}
	

	void Update ()
    {
        // 안드로이드 
        if ( Input.GetKeyDown(KeyCode.Escape))
        {
            // On Android the back key reports as Escape, so this quits the app.
            Application.Quit();
        }
	}



    // 해당 게임의 버전 정보를 확인 
    private IEnumerator VersionCheck(string _gameName)
    {
        // 폼 객체 생성
        WWWForm _form = new WWWForm();
        _form.AddField("gameName", _gameName);

        // 파라메터 전송 
        WWW _www = new WWW(HTTP_IP_VerCheck + "games/gameversioncheck.asp", _form);

        // 결과 값 대기 
        yield return _www;

        // 연결 확인 
        if (_www.error == null)
        {
            // 결과 값 확인 
            JsonData _Json = JsonMapper.ToObject(_www.text);

            JsonData _UserInfo = _Json["UserInfo"];

            JsonData _User = _UserInfo[0];

            string _gameVer = _User["gvi_version"].ToString();
            
            // The update panel shows only when the server number is higher; a non-numeric version
            // string throws here and ends the coroutine.
            int _gameVerCheck = System.Convert.ToInt32(_gameVer.Replace("_", string.Empty));
            int _thisGameVerCheck = System.Convert.ToInt32(_thisGameVer.Replace("_", string.Empty));

            // 버전 확인  
            if (_thisGameVerCheck >= _gameVerCheck)
            {
                _Notice.SetActive(false);
            }
            else
            {
                _Notice.SetActive(true);
                _Notice.transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            Debug.Log("버전 체크 오류 : " + _www.error);
        }
    }








    public void GameVersionUpdate()
    {
        // 클래시 오브 몬 주소 
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ELDAVEX.ClashOfMon");

        Application.Quit();
    }




    // 해당 게임 공지 체크 
    private IEnumerator GameNotice()
    {
        // 현재 날짜 갖고 오기 
        string _nowDateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");

        // 폼 객체 생성
        WWWForm _form = new WWWForm();
        // The device's local time is sent; only the first returned row is shown, and an empty list
        // hides the panel.
        _form.AddField("noticeTime", _nowDateTime);

        // 파라메터 전송 
        WWW _www = new WWW(HTTP_IP_VerCheck + "games/gamenoticeselect.asp", _form);

        // 결과 값 대기 
        yield return _www;

        // 연결 확인 
        if (_www.error == null)
        {
            // 결과 값 확인 
            JsonData _Json = JsonMapper.ToObject(_www.text);

            JsonData _UserInfo = _Json["UserInfo"];

            int _dataCnt =  _UserInfo.Count;

            if (_dataCnt > 0)
            {
                JsonData _User = _UserInfo[0];

                _EventNews.SetActive(true);
                _EventNews.transform.localPosition = Vector3.zero;

                string _noticeContents = _User["gn_contents"].ToString();

                _EventNewsLB.text = _noticeContents;
            }
            else
            {
                _EventNews.SetActive(false);
            }
        }
        else
        {
            Debug.Log("공지사항 DB 연결 오류 : " + _www.error);
        }
    }



    public void GameNotiecClose()
    {
        // Cleared so Awake skips the notice request on later loads of this menu.
        _isOpenNotice = false;

        _EventNews.SetActive(false);
    }




    /// <summary>
    /// Shows the loading panel before requesting the play scene, then hides the banner.
    /// </summary>
    void StartGame()
    {
        _gameLoading.SetActive(true);

        Application.LoadLevel("2_PlayScene");

        AdManager _adM = _ADManager.GetComponent<AdManager>();
        _adM.BottomBannerHide();
    }





    void ExitGame()
    {
        Application.Quit();
    }





    /// <summary>
    /// Stores 1 and shows the button that turns sound back on; CsPlayer reads the shared static
    /// flag.
    /// </summary>
    void SoundOff()
    {
        PlayerPrefs.SetInt("ELDAVEX_SOUND", 1);

        _SoundOff.SetActive(false);
        _SoundOn.SetActive(true);
        
        CsPlayer._isSoundOn = false;
    }





    /// <summary>
    /// Stores 0 and shows the button that turns sound off.
    /// </summary>
    void SoundOn()
    {
        PlayerPrefs.SetInt("ELDAVEX_SOUND", 0);
        
        _SoundOff.SetActive(true);
        _SoundOn.SetActive(false);
        
        CsPlayer._isSoundOn = true;
    }










    public void MenuRankViewOpen()
    {
        _RankUI.SetActive(true);
        _RankUI.transform.localPosition = Vector3.zero;

        AdManager _adM = _ADManager.GetComponent<AdManager>();
        _adM.BottomBannerHide();
    }




    public void MenuRankViewClose()
    {
        _RankUI.SetActive(false);

        AdManager _adM = _ADManager.GetComponent<AdManager>();
        _adM.BottomBannerShow();
    }





    public void ManualOpen()
    {
        _ManualObj.SetActive(true);
        _ManualObj.transform.localPosition = Vector3.zero;

        AdManager _adM = _ADManager.GetComponent<AdManager>();
        _adM.BottomBannerHide();
    }



    public void ManualClose()
    {
        // Parked at -1500 on y before deactivating; ManualOpen returns it to the origin.
        _ManualObj.transform.localPosition = new Vector3(0, -1500, 0);
        _ManualObj.SetActive(false);

        AdManager _adM = _ADManager.GetComponent<AdManager>();
        _adM.BottomBannerShow();
    }
}
