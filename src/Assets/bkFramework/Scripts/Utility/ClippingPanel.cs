/*
 * Provides a panel that clips images to a rectangle through exSoftClip and scrolls them by drag
 * and fling. Touch handlers only queue _ScrlAction entries, and scrollProc applies one entry per
 * call. draw decays the fling speed, clamps the scroll, and places each column offset by the
 * scroll. Facebook-image and font columns wait in draw until their image is ready, then become
 * clipped Image2D columns. A CriticalSection guards the scroll state in draw, addScrollY and
 * setScrollPower.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClippingPanel : CustomObject {
	public exSoftClip	cPanel;

	List<Image2D>		imgs		= new List<Image2D>();
	List<FacebookImage>	fbImgs		= new List<FacebookImage>();

	List<_Col>			cols		= new List<_Col>();

	int		x;
	int		y;
	int		w;
	int		h;

	protected int			_yScroll	= 0;
	protected float			_yScrollPower	= 0;
	private int				ox,
							oy,
							lx,
							ly;
	private bool			bGrab		= false;
	private long			tmGrab		= 0;
	public int				yMaxScroll	= 0;
	private CriticalSection	csLock		= new CriticalSection();

	public List<_ScrlAction>	scrlActList		= new List<_ScrlAction>();
	
	public ClippingPanel(int x, int y, int width, int height) {
		setObject("ClipPanel");
		cPanel		= this.GetComponent<exSoftClip>();

		this.x		= x;
		this.y		= y;
		w			= width;
		h			= height;
		
		build(x, y, width, height);
	}

	public override void destroy() {
		cPanel.planes.Clear();
		clearAll();
		base.destroy();
	}

	public void clearAll() {
		foreach(_Col c in cols) {
			if(c.img != null)
				c.img.destroy();
			c.img		= null;
			if(c.f != null && c.bFontDestroy == true) 
				c.f.destroy();
			c.f			= null;
		}
		cols.Clear();
		hide();
	}
	
	/// <summary>
	/// Shifts by half the panel size, so callers pass the top-left corner while the object itself
	/// sits at the centre.
	/// </summary>
	public override void setPosition(float x, float y, float z) {
		float	_x	= x + (cPanel.width / 2);
		float	_y	= y + (cPanel.height / 2);
		
		base.setPosition(_x, _y, z);
	}

	/// <summary>
	/// The left edge is computed from the screen centre and the panel width, not from the x given
	/// to the constructor.
	/// </summary>
	public override int getPosX() {
		return GameManager.cx - (int)(cPanel.width / 2);
	}

	public override int getPosY() {
		return GameManager.cy - (int)(cPanel.height / 2);
	}

	public void build(int x, int y, int w, int h) {
		cPanel.width		= w;
		cPanel.height		= h;

		setPosition(x, y, obj.transform.position.z);
	}

	/// <summary>
	/// The image is parented to the panel and registered with the clip, and its stored position
	/// becomes absolute by adding the panel's left and top.
	/// </summary>
	public void addPlane(Image2D img, int x, int y, exPlane.Anchor anchor) {
		img.obj.transform.parent		= obj.transform;
		cPanel.planes.Add(img.sprite);
		cPanel.UpdateClipList();
		cols.Add(new _Col(getPosX() + x, getPosY() + y, img, anchor));
	}

	public void addPlane(FacebookImage img, int x, int y, exPlane.Anchor anchor) {
		cols.Add(new _Col(x, y, img, anchor));
	}

	public void addPlane(MSFont f, int x, int y, bool bDestroy, exPlane.Anchor anchor, bool bFontID = false) {
		cols.Add(new _Col(x, y, f, bDestroy, anchor, bFontID));
	}

	/// <summary>
	/// n is a row height and cnt a row count. For example, n 80 and cnt 5 give 400, and with h 300
	/// the panel can scroll 100. One row or none never scrolls.
	/// </summary>
	public void setMaxScroll(int n, int cnt) {
		if(cnt <= 1) n = 0;
		else		 n *= cnt;

		if(h >= n) {
			yMaxScroll	= 0;
		} else {
			yMaxScroll	= n - h;
		}
		show();
	}

	public bool isScroll() {
		return yMaxScroll == 0 ? false : true;
	}

	public void draw() {
		csLock.Enter();
		// The fling speed is divided by 1.25 each frame (10, 8, 6.4, and so on) until its size is
		// 1 or less, then it drops to 0.
		if(Mathf.Abs(yScrollPower) > 1) {
			yScrollPower	/= 1.25f;
		} else {
			_yScrollPower	= 0;
		}
		_yScroll		+= (int)yScrollPower;
		scrollLimit();
		_Col	col	= null;
		for(int i=0; i<cols.Count; i++) {
			col		= cols[i];
			if(col.img != null) {
				if(col.img.isShow())
					col.img.setPosition(col.x, col.y - _yScroll);
				else
					col.img.draw(col.x, col.y - _yScroll, col.anchor);
			}
			// RemoveAt(i--) keeps the loop on the correct next column after a waiting column is
			// replaced by a new one at the end.
			if(col.fbImg != null && col.fbImg.update()) {
				Image2D	img	= Image2D.createEmpty(38, 38);
				img.sprite.gameObject.renderer.material.mainTexture	= col.fbImg._tex.tex;
				img.setZ(Image2D.depth);
				addPlane(img, col.x, col.y, col.anchor);
				col.fbImg			= null;
				cols.RemoveAt(i--);
			}
			if(col.f != null) {
				col.f.drawStringZ(0, 0, 1000);
				// nLoadedFont counts draws after drawStringZ. On the third draw the font image is
				// fetched; if it is not ready, the counter steps back, so the fetch is retried
				// every second draw.
				if(col.nLoadedFont == 2) {
					Image2D	img	= col.f.getImage2D(col.bFontID);
					if(img != null) {
						addPlane(img, col.x, col.y, col.anchor);
						col.f				= null;
						cols.RemoveAt(i--);
					} else {
						col.nLoadedFont--;
					}
				} else {
					col.nLoadedFont++;
				}
			}
		}
		cPanel.UpdateClipInfo();
		csLock.Leave();
	}

	public void addScrollY(int n) {
		csLock.Enter();
		_yScroll		+= n;
		scrollLimit();
		csLock.Leave();
	}

	public void scrollLimit() {
		if(_yScroll < 0) {
			_yScroll	= 0;
		} else if(_yScroll > yMaxScroll) {
			_yScroll	= yMaxScroll;
		}
	}

	public int getScrollY() {
		return _yScroll;
	}

	/// <summary>
	/// Maps the scroll onto 0..maxS; for example, scroll 50 of 100 with maxS 200 gives 100.
	/// </summary>
	public int getActualScrl(int maxS) {
		return (int)(maxS * ((float)_yScroll / yMaxScroll));
	}

	public void setScrollPower(long power, int d) {
		csLock.Enter();
		// Powers larger than 300 in size are ignored and leave the speed unchanged. Otherwise, for
		// example, power 200 with d 50 gives 40.
		if(Mathf.Abs(power) > 300) {
			csLock.Leave();
			return;
		}
		yScrollPower		= d * power * 0.004f;
		csLock.Leave();
	}

	public float yScrollPower {
		get {
			return _yScrollPower;
		}
		set {
			_yScrollPower	= value;
		}
	}

	/// <summary>
	/// Points on the edges count as outside, because the comparisons are strict.
	/// </summary>
	public bool inRect(int px, int py) {
		if(px > x && px < x + w &&
			py > y && py < y + h) {
			return true;
		}

		return false;
	}

	public void scrollProc() {
		if(scrlActList.Count > 0) {
			_ScrlAction act		= scrlActList[0];
			scrlActList.RemoveAt(0);
			switch(act.act) {
				case 1:
					addScrollY((int)act.v);
					break;
				case 2:
					setScrollPower(act.v, (int)act.v2);
					break;
			}
		}
	}

	public bool onPressed(int px, int py) {
		if(inRect(px, py)) {
			ox			= lx = px;
			oy			= ly = py;
			bGrab		= true;
			tmGrab		= def.getSystemTime();
			return true;
		}
		return false;
	}

	public bool onDragged(int px, int py) {
		if(bGrab) {
			if(py != ly) {
				// Dragging upward makes ly - py positive, which scrolls forward.
				scrlActList.Add(new _ScrlAction(1, ly - py, 0));
				lx				= px;
				ly				= py;
			}
			return true;
		}
		return false;
	}

	public bool onReleased(int px, int py) {
		if(bGrab) {
			lx				= px;
			ly				= py;
			bGrab			= false;
			// The press duration becomes the power, negated if the finger ended below where it
			// started, and the vertical distance becomes d.
			long	d		= def.getSystemTime() - tmGrab;
			if(oy < py) {
				d = -d;
			}
			scrlActList.Add(new _ScrlAction(2, d, Mathf.Abs(oy - ly)));
			return true;
		}
		return false;
	}
}

public class _Col {
	public Image2D		img			= null;
	public	FacebookImage	fbImg	= null;
	public MSFont		f			= null;
	public	int			nLoadedFont	= 0;
	public bool			bFontDestroy;
	public bool			bFontID		= false;
	public int			x;
	public int			y;
	public exPlane.Anchor	anchor;
	public _Col(int x, int y, Image2D img, exPlane.Anchor anchor) {
		this.x			= x;
		this.y			= y;
		this.img		= img;
		this.anchor		= anchor;
	}

	public _Col(int x, int y, FacebookImage fbImg, exPlane.Anchor anchor) {
		this.x			= x;
		this.y			= y;
		this.fbImg		= fbImg;
		this.anchor		= anchor;
	}

	public _Col(int x, int y, MSFont f, bool bDestroy, exPlane.Anchor anchor, bool bFontID = false) {
		this.x				= x;
		this.y				= y;
		this.f				= f;
		this.anchor			= anchor;
		this.nLoadedFont	= 0;
		bFontDestroy		= bDestroy;
		this.bFontID		= bFontID;
	}
}

public class _ScrlAction {
	public int		act;
	public long		v;
	public float	v2;

	public _ScrlAction(int act, long v, float v2) {
		this.act		= act;
		this.v			= v;
		this.v2			= v2;
	}
}
