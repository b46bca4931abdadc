/*
 * Fills a UIGrid with one prefab copy per entry of images, putting each texture on the child named
 * 01_PlayerNum and a stat text on 02_PlayerAtt, then repositions the grid once after all copies
 * are parented.
 */
using UnityEngine;
using LitJson;

public class CsPlayerGrid : MonoBehaviour
{
	public GameObject _PlayerKind;
	public Texture[] images;		// 선수목록

	void Start()
	{
		InitPlayerKind();
	}

	// PlayerKind 초기화
	void InitPlayerKind()
	{
		GameObject goItem;
		for (int _i = 0; _i < images.Length; ++_i) 
		{
			goItem = Instantiate(_PlayerKind, Vector3.zero, Quaternion.identity) as GameObject;
			goItem.transform.parent = transform;
			// Reparenting keeps world scale, so local scale is reset to 1 to match the grid.
			goItem.transform.localScale = new Vector3 (1, 1, 1);

			UITexture _TexPlayer = GetChildObj(goItem, "01_PlayerNum").GetComponent<UITexture>();
			UILabel _LBPlayerKind = GetChildObj(goItem, "02_PlayerAtt").GetComponent<UILabel>();

			_TexPlayer.mainTexture = images[_i];

			// Displayed speeds are ten times the values CsPlayerKindClick sets for the same index
			// (22 shows for 2.2) while HP matches; an index above 11 keeps the prefab's text.
			switch(_i)
			{
			case 0:
				_LBPlayerKind.text = "Player 속도 (Speed) : 10\n\nPlayer 체력 (HP)      : 125";
				break;
			case 1:
				_LBPlayerKind.text = "Player 속도 (Speed) : 12\n\nPlayer 체력 (HP)      : 120";
				break;
			case 2:
				_LBPlayerKind.text = "Player 속도 (Speed) : 14\n\nPlayer 체력 (HP)      : 115";
				break;
			case 3:
				_LBPlayerKind.text = "Player 속도 (Speed) : 16\n\nPlayer 체력 (HP)      : 110";
				break;
			case 4:
				_LBPlayerKind.text = "Player 속도 (Speed) : 18\n\nPlayer 체력 (HP)      : 105";
				break;
			case 5:
				_LBPlayerKind.text = "Player 속도 (Speed) : 20\n\nPlayer 체력 (HP)      : 100";
				break;
			case 6:
				_LBPlayerKind.text = "Player 속도 (Speed) : 22\n\nPlayer 체력 (HP)      : 95";
				break;
			case 7:
				_LBPlayerKind.text = "Player 속도 (Speed) : 24\n\nPlayer 체력 (HP)      : 90";
				break;
			case 8:
				_LBPlayerKind.text = "Player 속도 (Speed) : 26\n\nPlayer 체력 (HP)      : 85";
				break;
			case 9:
				_LBPlayerKind.text = "Player 속도 (Speed) : 28\n\nPlayer 체력 (HP)      : 80";
				break;
			case 10:
				_LBPlayerKind.text = "Player 속도 (Speed) : 30\n\nPlayer 체력 (HP)      : 75";
				break;
			case 11:
				_LBPlayerKind.text = "Player 속도 (Speed) : 32\n\nPlayer 체력 (HP)      : 70";
				break;
			}
		}
		// 그리드 재정렬
		GetComponent<UIGrid>().Reposition();
	}

	// 하위 오브젝트 검사
	GameObject GetChildObj(GameObject source, string strName)
	{
		// Includes source itself and, with this overload, skips inactive children; the first name
		// match in hierarchy order wins, and null is returned when none matches.
		Transform[] allChild = source.GetComponentsInChildren<Transform>();
		GameObject returnObj = null;
		
		// childName은 자신의 이름과 동일한 이름을 가진 GameObject가 될 수도 있으므로 구별 필요 !
		foreach ( Transform tfChild in allChild )
		{
			if ( tfChild.name == strName )
			{
				returnObj = tfChild.gameObject;
				break;
			}
		}
		return returnObj;
	}
}
