/*
 * Shows a long string as a vertically scrolling GUI label inside a fixed rectangle, with drag
 * scrolling and fling momentum. The touch handlers turn finger motion into the velocity dScrollV.
 * onPaint decays that velocity and adds it to scrollPosition, and onGUI draws the scroll view and
 * stores back the position it returns.
 */
using UnityEngine;

public class CtrlGUITextBox : Ctrl {

	string str;

	Vector2 scrollPosition = Vector2.zero;
	Rect region;
	float nTotalHeight;

	int BAR_W = 15;


	int ox, oy;
	int lx, ly;

	bool bGrab;

	float damperScroll = 12.5f;
	Vector2 dScrollV = Vector2.zero;

	public CtrlGUITextBox(string s, int x, int y, int w, int h) {
		// Strings longer than 0xFFFF characters are cut to 0xFFFE characters.
		if (s.Length > 0xFFFF) s = s.Substring(0, 0xFFFE);//16bit max
		str = s;

		setBounds(x, y, w, h);
		nTotalHeight = -1;
	}

	public override void setBounds(int x,int y,int w,int h)
	{
		base.setBounds(x, y, w, h);
		region = new Rect(x, y, w, h);
	}

	public override void prepare() {
	}

	public override void release() {
	}

	public override void onPaint () {
		// Velocity falls linearly at 12.5 per second. At 60 fps a 10-pixel drag loses about 0.21
		// per frame, so it glides for roughly 48 frames.
		dScrollV = new Vector2(
			Mathf.MoveTowards(dScrollV.x, 0.0f, damperScroll * Time.deltaTime),
			Mathf.MoveTowards(dScrollV.y, 0.0f, damperScroll * Time.deltaTime)
			);
		scrollPosition += dScrollV;
	}

	public override void onGUI () {
		setGUIMatrix();
		// The content height is measured once on the first onGUI and cached; -1 marks "not yet
		// measured".
		if (nTotalHeight == -1) nTotalHeight = calcHeight(str,region.width-BAR_W);
		scrollPosition =
			GUIX.BeginScrollView(region, scrollPosition, new Rect(0, 0, region.width,nTotalHeight), false, true);
		GUI.Label(new Rect(0,0,region.width-BAR_W,nTotalHeight), str);
		GUIX.EndScrollView();		
	}

	float calcHeight(string str,float width) {
		return GUI.skin.label.CalcHeight(new GUIContent(str),width);
	}

	public bool inRect(int px, int py) {
		return px > x && px < x + w && py > y && py < y + h;
	}

	public override bool onPressed (int px, int py)
	{
		if (!inRect (px, py)) return false;

		dScrollV = Vector2.zero;

		ox = lx = px;
		oy = ly = py;
		bGrab = true;

		return true;
	}

	public override bool onDragged(int px, int py) {
		if (bGrab) {
			if (py != ly) {
				// Finger movement since the last event becomes the velocity. Dragging up gives a
				// positive y, which moves the view further down the text.
				dScrollV = new Vector2(0,(ly-py));
				lx =  px;
				ly =  py;
			}
			return true;
		}

		return false;
	}

	/// <summary>
	/// The velocity is kept on release, so the text keeps gliding after the finger lifts.
	/// </summary>
	public override bool onReleased (int px, int py)
	{
		if (bGrab) {
			lx =  px;
			ly =  py;
			bGrab = false;
			return true;
		} else return false;
	}
}
