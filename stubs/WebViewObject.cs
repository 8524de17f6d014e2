// Stand-in for the WebViewObject plug-in (a native web view over the game). There is no browser here: it keeps what it
// was told (the page, margins, visibility, scripts run) and lists the open page on the engine stand-in's screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour {
	public string url;
	public int left, top, right, bottom;
	public bool visibility;
	public Action<string> callback;
	public List<string> scripts = new List<string>();

	public void Init(Action<string> cb) { callback = cb; }
	public void LoadURL(string url) { this.url = url; }
	public void SetMargins(int left, int top, int right, int bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
	public void SetVisibility(bool v) { visibility = v; }
	public void EvaluateJS(string js) { scripts.Add(js); }

	internal override string look() {
		if(!visibility) return null;
		return string.Format("webview \"{0}\" {1} {2} {3} {4}", url, left, top, Screen.width - left - right, Screen.height - top - bottom);
	}
}
