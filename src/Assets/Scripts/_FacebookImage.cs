/*
 * Loads a profile picture into tex through a coroutine; callers set userid (and optionally
 * setGoogle) before calling getPicture, then poll bComplete.
 */
using UnityEngine;
using System.Collections;

public class _FacebookImage : MonoBehaviour {
	public Texture2D tex;
	public bool bComplete;
	
	public string userid = string.Empty;
	public bool	m_bGoogle = false;

	void Start() {
	}

	public void setGoogle(bool bGoogle = false) {
		m_bGoogle = bGoogle;
	}
	
	public void getPicture() {
		StartCoroutine("_GetTexture");
	}

	IEnumerator _GetTexture() {
		WWW url = null;

		if (m_bGoogle) {
			// With m_bGoogle set, userid itself is used as the full picture URL.
			url = new WWW(userid);

		} else {
			url = new WWW("https://graph.facebook.com/" + userid + "/picture?type=large"); 
		}
		
		yield return url;
		
		tex = url.texture;
		bComplete = true;
    }
}
