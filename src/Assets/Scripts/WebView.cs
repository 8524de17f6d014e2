/*
 * Shows a web page inside a rectangle given in game coordinates, with a drawn toolbar above it
 * holding close, back, forward and refresh buttons. onPressed records in nPress which button a
 * touch started on and dims that button. onReleased acts only when the release lands on that same
 * button, calling history.go in the page to navigate. destroy frees the native view and images,
 * and openURL rebuilds them if it is called afterwards.
 */
using UnityEngine;

public class WebView {
	public WebViewObject objWebView;
	int x, y, w, h;
	
	public WebView() {
		objWebView = new GameObject("WebViewObject").AddComponent<WebViewObject>();
		objWebView.SetVisibility(bShow = false);
		objWebView.name = "objWebView";
		
		imgs[0] = new Image2D(23, "webViewTop", false);
		imgs[1] = new Image2D(23, "btnWebClose", false);
		imgs[2] = new Image2D(23, "btnWebBack", false);
		imgs[3] = new Image2D(23, "btnWebForward", false);
		imgs[4] = new Image2D(23, "btnWebRefresh", false);
		imgs[1].setLarge();
	}
	
	/// <summary>
	/// Static, so it reflects the last visibility change made by any instance.
	/// </summary>
	public static bool bShow = false;
	public void openURL(string strUrl, int x, int y, int w, int h) {
		this.x = x;	this.y = y; this.w = w; this.h = h;

		if(objWebView == null) {
			WebView rebuilt = new WebView();
			objWebView = rebuilt.objWebView;
			imgs = rebuilt.imgs;
		}

		objWebView.Init(cb: (msg) =>
			{
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		// Margins are distances from each screen edge: left x, top y, right ASW minus (x + w),
		// bottom ASH minus (y + h), each scaled to pixels. For example, x 100 with xScale 2 gives
		// a 200-pixel left margin.
		objWebView.SetMargins((int)(x * GameManager.xScale), (int)(y * GameManager.yScale), (int)((GameManager.ASW - (x + w)) * GameManager.xScale), (int)((GameManager.ASH - (y + h)) * GameManager.yScale));
		objWebView.LoadURL(strUrl);
		objWebView.SetVisibility(bShow = true);
		imgs[0].draw(x, y - 70, exPlane.Anchor.TopLeft).setZ(0);
		imgs[1].draw(x + w - 70, y - 60, exPlane.Anchor.TopLeft).setZ(-1);
		imgs[2].draw(x + 15, y - 60).setZ(-1);
		imgs[3].draw(x + 105, y - 60).setZ(-1);
		imgs[4].draw(x + 195, y - 60).setZ(-1);
	}

	public void destroy() {
		for(int i = 0; i < imgs.Length; i++) {
			imgs[i].destroy();
			imgs[i] = null;
		}
		objWebView.SetVisibility(bShow = false);
		
		GameObject.Destroy(objWebView.gameObject);
		objWebView = null;
	}
	
	public void hide() {
		objWebView.SetVisibility(bShow = false);
		for(int i = 0; i < imgs.Length; i++) {
			imgs[i].hide();
		}
	}

	public bool onReleased(int px, int py) {
		if(nPress > 0) {
			if(imgs[1] != null) {
				int wx = 910;
				int wy = 30;
				int wwidth = 60;
				int wheight = 60;
				// Close is hit-tested against a fixed rectangle rather than its image bounds, and
				// the method returns true before nPress and alpha are reset.
				if(px >= wx && px < wx + wwidth && py >= wy && py < wy + wheight)
					return true;
			}
			
			for(int i = 2; i < imgs.Length; i++) {
				if(nPress == i && imgs[i] != null && imgs[i].inBound(px, py)) {
					switch(nPress) {
					case 1:
						return true;
					case 2:
					case 3:
					case 4:
						// nJS maps back, forward and refresh to history.go(-1), history.go(1) and
						// history.go(0).
						objWebView.EvaluateJS(@"history.go(" + nJS[nPress - 2] + ")");
						break;
					}
				}
			}

			nPress = 0;
			for(int i = 1; i < imgs.Length; i++) {
				imgs[i].setAlpha(1);
			}
		}

		return false;
	}

	int nPress;
	int[] nJS = {-1, 1, 0};
	Image2D[] imgs = new Image2D[5];
	public bool onPressed(int px, int py) {
		if(imgs[1] != null) {
			int wx = 910;
			int wy = 30;
			int wwidth = 60;
			int wheight = 60;
			if(px >= wx && px < wx + wwidth && py >= wy && py < wy + wheight) {
				nPress = 1;
				imgs[1].setAlpha(0.5f);
				return true;
			}
		}

		if(imgs[0] != null && imgs[0].inBound(px, py)) {
			for(int i = 2; i < imgs.Length; i++) {
				if(imgs[i] != null && imgs[i].inBound(px, py)) {
					nPress = i;
					imgs[i].setAlpha(0.5f);
					break;
				}
			}
			return true;
		}
		
		// 0 means the touch began inside the page and 10 means outside it; both cases are
		// consumed.
		nPress = (px >= x && px < x + w && py >= y && py < y + h) ? 0 : 10;
		return true;
	}
}
