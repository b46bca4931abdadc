/*
 * Fills a reusable grid with the server's rank list once at start, and provides button handlers to
 * add, remove or clear cells. The request goes through the shared CsWWWHelper instance with
 * request id 100. Each row of the JSON UserInfo array becomes one cell whose text is CsNameScore's
 * formatted name and score.
 */
using UnityEngine;
using LitJson;

public class CsGUIScrollView : MonoBehaviour
{
	public int count;
	
	UIReuseGrid grid;
	
	void Awake()
	{  
		grid = GetComponentInChildren<UIReuseGrid>();
	}
	
	void Start()
	{       
		GameRankSelect ();
	}

	//grid 에 cell data 를 추가한다.
	void CellDataAdd (int _i,string _ScoreName)
	{		
		ItemCellData itemdata = new ItemCellData();
		itemdata.Index = _i;
		itemdata.ImgName = string.Format("{0}",_ScoreName);
		grid.AddItem(itemdata, false);   //false인 경우 Cell 초기화 안되므로 반드시 refresh 호출해야 한다.
		grid.UpdateAllCellData();
	}

	//------------------------------------------------------------------------------------------
	// 검색
	//------------------------------------------------------------------------------------------
	void GameRankSelect () {
		string _url = CsGM.HTTP_IP+"games/gameinfoselect.asp";
		CsWWWHelper _http = CsWWWHelper.Instance;
		_http.OnHttpRequest += OnHttpRequest;
		_http.get (100, _url);
	}
	
	void OnHttpRequest(int id, WWW www)
	{
		// Unsubscribing on the first response stops a later request from running this handler
		// again; the id argument is not checked.
		CsWWWHelper.Instance.OnHttpRequest -= OnHttpRequest;	// 응답을 받으면 핸들러 해제
		if (www.error != null) {
			Debug.Log ("ERROR : "+www.error);
			return ;
		}
		
		JsonData _Json = JsonMapper.ToObject (www.text);
		JsonData _UserInfo = _Json ["UserInfo"];
		int _NUM = _UserInfo.Count;
		
		for (int i=0; i<_NUM; i++) {
			string _Data1 = _UserInfo[i].ToJson ();
			CsNameScore _NameScore = JsonMapper.ToObject<CsNameScore> (_Data1);
			
			CellDataAdd(i, _NameScore.ToString ());
		}
	}

	public void EV_Add()
	{
		ItemCellData itemdata = new ItemCellData();
		// Uses MaxCellData as both the new cell's index and its label.
		itemdata.Index = grid.MaxCellData;
		itemdata.ImgName = string.Format("name:{0}",itemdata.Index);
		
		grid.AddItem(itemdata, true); 
	}
	
	public void EV_Remove()
	{
		grid.RemoveItem(grid.GetCellData(0), true);
	}
	
	public void EV_RemoveAll()
	{
		//UICell를 모두 초기화시킨다.
		grid.ClearItem(true);
	}
}
