/*
 * Turns a click on a selection cell into the chosen player: the cell's index is stored in
 * CsPlayer's statics, the preview view is told to refresh, and the speed and HP that
 * CsPlayer.Start later copies are set.
 */
using UnityEngine;
using LitJson;

public class CsPlayerKindClick : MonoBehaviour
{
	private int index;			//인덱스 번호

	void Start ()
	{
		index = 0;
		// Counts earlier siblings, so the third child of the parent gets index 2.
		foreach (Transform obj in transform.parent) 
		{
			if (obj == transform) 
			{
				break;
			}

			index++;
		}
	}

	// PlayerMessage 버튼 : 해당 번호의 셀을 누른 것과 같다
	void OnClickedPlayer(int _playerNum)
	{
		index = _playerNum;
		OnClick();
	}

	void OnClick()
	{
		// index넘버에 따른 주인공 숫자
		CsPlayer._playerNum = index;
		//PlayerSelect 함수 호출
		GameObject.Find ("14_PlayerSelectView").SendMessage ("PlayerSelect", SendMessageOptions.DontRequireReceiver);

		// index넘버에 따른 주인공 스피드, 주인공 체력
		switch(index)
		{
		// Speed follows 1 + 0.2 × index and HP 125 − 5 × index; index 5 gives 2 and 100, the
		// CsPlayer defaults, and an index above 11 leaves the previous values.
		case 0:
			CsPlayer._playerSpeed = 1f;
			CsPlayer._playerHP = 125;
			break;
		case 1:
			CsPlayer._playerSpeed = 1.2f;
			CsPlayer._playerHP = 120;
			break;
		case 2:
			CsPlayer._playerSpeed = 1.4f;
			CsPlayer._playerHP = 115;
			break;
		case 3:
			CsPlayer._playerSpeed = 1.6f;
			CsPlayer._playerHP = 110;
			break;
		case 4:
			CsPlayer._playerSpeed = 1.8f;
			CsPlayer._playerHP = 105;
			break;
		case 5:
			CsPlayer._playerSpeed = 2f;
			CsPlayer._playerHP = 100;
			break;
		case 6:
			CsPlayer._playerSpeed = 2.2f;
			CsPlayer._playerHP = 95;
			break;
		case 7:
			CsPlayer._playerSpeed = 2.4f;
			CsPlayer._playerHP = 90;
			break;
		case 8:
			CsPlayer._playerSpeed = 2.6f;
			CsPlayer._playerHP = 85;
			break;
		case 9:
			CsPlayer._playerSpeed = 2.8f;
			CsPlayer._playerHP = 80;
			break;
		case 10:
			CsPlayer._playerSpeed = 3f;
			CsPlayer._playerHP = 75;
			break;
		case 11:
			CsPlayer._playerSpeed = 3.2f;
			CsPlayer._playerHP = 70;
			break;
		}

	}
}
