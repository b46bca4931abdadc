/*
 * Shows the selected player's image by indexing images with CsPlayer._playerNum.
 */
using UnityEngine;
using LitJson;

public class CsPlayerSelect : MonoBehaviour
{
	public Texture[] images;
	
	public void PlayerSelect()
	{
		GetComponent<UITexture>().mainTexture = images[CsPlayer._playerNum];
	}
}
