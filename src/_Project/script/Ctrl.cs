/*
 * Base for a tree of UI controls. Each control keeps a child list and a parent link, a rectangle
 * for hit tests, an optional larger hit rectangle and a pending notification ID. Subclasses
 * override the paint and press hooks, and the statics give every control access to the shared
 * sound, storage, text and app objects.
 */
using UnityEngine;

using System.Collections.Generic;

public class Ctrl
{
	public static SoundManager 	theSoundMgr;
	public static RMS		theRMS;		//2010.9.2Ãß°¡
	public static TextFile		theText;	//2010.12.7Ãß°¡
	
	public int		CTRL_ID;
	
	public int		nPressed = -1;
	
	public int		nAddXpos = 0;
	public int		nAddYpos = 0;
	
	public bool	bVisible = true;	// ÄÁÆ®·ÑÀÌ º¸ÀÌ´ÂÁö ¾î´Ï Áö
	
	public List<Ctrl>	child = new List<Ctrl>();	// ÀÚ½Ä ÄÁÆ®·Ñ
	
	protected int x = 0;
	protected int y = 0;
	protected int w = 0;
	protected int h = 0;
	
	
	public int	nLargeX = 0 ;
	public int	nLargeY = 0 ;
	public int	nLargeW = 0 ;
	public int	nLargeH = 0 ;
	public int	nSelected = 0;
	
	public bool bHighlight = false;
	public bool bDisable = false;
	private float ctrlScale = 1f;
	
	private long tm;
	public int nNotificationID = -1;
	
	public  Ctrl parent = null;	// ºÎ¸ð ÄÁÆ®·Ñ
	
	public bool bLargeBound = false;
	
	public CtrlNotify notification = null;
	
	public virtual void prepare()
	{
	}
	
	public virtual void release()
	{
	}
	
	public void setNotify( CtrlNotify noti)
	{
		notification = noti;
	}
	
	public void setNotify( CtrlNotify noti, int nCtrlID)
	{
		this.CTRL_ID = nCtrlID;
		notification = noti;
	}
	
	public  void procNotification(){}
	
	protected void setGUIMatrix()
	{
		// Scales the GUI by xScale and yScale and shifts it right to centre the scaled design
		// width. For example, a Screen.width of 1200 with ASW*xScale of 1000 gives an offset of
		// 100.
		GUI.matrix = Matrix4x4.TRS(new Vector3((Screen.width-(GameManager.ASW*GameManager.xScale))/2, 0, 1), Quaternion.identity, new Vector3(GameManager.xScale,GameManager.yScale,1));
	}
	
	public virtual void btnNotified(int nBtnID)
	{
		// CtrlAgree polls nNotificationID in its paint loop and resets it to -1 once handled.
		nNotificationID = nBtnID;
	}
	
	public static MainApp theMainApp = null;
    	
	protected void insertChild (Ctrl ctrl, int idx)
	
	{
		_insertChild(ctrl, this, idx);
	}
	
	protected void _insertChild (Ctrl ctrl, Ctrl parent, int idx)
	
	{
		ctrl.parent = parent;
		// Unlike _addChild there is no null check, and idx must lie in 0..Count or List.Insert
		// throws.
		child.Insert(idx, ctrl);
	}
	
	protected void addChild (Ctrl ctrl)
	{
		_addChild( ctrl, this);
	}
	
	protected void _addChild (Ctrl ctrl, Ctrl parent)
	{
		if( ctrl == null)
		{
			return;
		}
		ctrl.parent = parent;
		child.Add(ctrl);
	}
	
	public void addXposAllChild(int nXpos)
	{
		foreach (Ctrl c in child)
		{
			c.addXpos(nXpos);
		}
	}
	
	public void addYposAllChild(int nYpos)
	{
		foreach (Ctrl c in child)
		{
			c.addYpos(nYpos);
		}
	}
	
	public void addXpos(int nX)
	{
		// Replaces the offset rather than adding to it, and getAddXpos returns x plus this value.
		nAddXpos = nX;
	}
	
	public void addYpos(int nY)
	{
		nAddYpos = nY;
	}
	
	public int getAddXpos()
	{
		return (x+nAddXpos) ;
	}
	
	public int getAddYpos()
	{
		return (y+nAddYpos) ;
	}
	
	// remove child control
	public void removeChild( Ctrl ctrl)
	{
		if( ctrl == null)
		{
			return;
		}
		
		for (int i=0; i < child.Count; i++)
		{
			// Matches by CTRL_ID, so only the first child with that ID is removed. The argument
			// itself is released, not the list entry.
			if (ctrl.CTRL_ID == child[i].CTRL_ID)
			{
				ctrl.release();
				child.RemoveAt(i);
				return;
			}
		}
	}
	
	public void removeAllChild()
	{
		foreach (Ctrl c in child)
		{
			c.release();
		}
		
		child.Clear();
	}
	
	public virtual void setBounds( int x, int y, int w, int h)
	{
		this.x = x;
		this.y = y;
		this.w = w;
		this.h = h;
	}
	
	public void setLargeBounds(int a, int b, int c, int d )
	{
		bLargeBound = true ;
		nLargeX = a ;
		nLargeY = b ;
		nLargeW = c ;
		nLargeH = d ;
	}
	
	protected bool inBound( int px, int py)
	{
		if( bLargeBound)
		{
			// The ranges are half-open: with x=38 and w=22, px 38 to 59 hits and 60 misses. Once
			// setLargeBounds runs, the normal rectangle is never used for hits.
			return (px >= nLargeX && px < (nLargeX+nLargeW) && py >= nLargeY && py < (nLargeY+nLargeH));
		}
		else
		{
			return (px >= x && px < (x+w) && py >= y && py < (y+h));
		}
	}
	
	public virtual void onPaint()
	{
	}
	
	public virtual void onUpdate()
	{
	}
	
	public virtual void onGUI()
	{
	}
	
	public virtual bool onPressed( int px , int py )
	{
		return false; 
	}
	
	public virtual bool onDragged( int px , int py )
	{
		return false;
	}
	
	public virtual bool onReleased( int px , int py )
	{
		return false; 
	}
}
