using UnityEngine;
using LitJson;

public class CsPlayerMessage : MonoBehaviour
{
	/// <summary>
	/// Sent as the message argument, so it must be a valid ship index.
	/// </summary>
	public int _playerNum;		// 0~11 Player 넘버

	void OnClick()
	{
		// PlayerSelect 클릭시 Player 선택화면
		GameObject.Find("9_PlayerSelect").SendMessage("OnClickedPlayer", _playerNum, SendMessageOptions.DontRequireReceiver);
	}

}
