using UnityEngine;
using System.Collections;

// WWW 요청 도우미 : 요청이 끝나면 (성공, 실패 모두) id 와 WWW 를 OnHttpRequest 로 알린다
public class CsWWWHelper : MonoBehaviour
{
	public delegate void HttpRequestHandler(int id, WWW www);
	public event HttpRequestHandler OnHttpRequest;

	private static CsWWWHelper _instance;

	// 씬에 없으면 새 오브젝트에 만든다
	public static CsWWWHelper Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("CsWWWHelper").AddComponent<CsWWWHelper>();
			}
			return _instance;
		}
	}

	public void get(int _id, string _url)
	{
		StartCoroutine(HttpGet(_id, _url));
	}

	IEnumerator HttpGet(int _id, string _url)
	{
		WWW _www = new WWW(_url);
		yield return _www;

		if (OnHttpRequest != null)
		{
			OnHttpRequest(_id, _www);
		}
	}
}
