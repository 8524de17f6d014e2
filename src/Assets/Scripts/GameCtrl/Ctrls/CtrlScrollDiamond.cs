/*
 * Drives a tap-to-cycle betting selector. A press enlarges the background. Dragging moves the
 * drawing vertically by up to 50 pixels. The release advances the betting step, stores it in
 * OptionInfo and notifies the owner. Touch routing relies on CtrlScene.selectedCtrl: onPressed
 * claims it, onDragged acts only while holding it, and onReleased clears it.
 */
using UnityEngine;


public class CtrlScrollDiamond : Ctrl {
	/// <summary>
	/// Selectable bets. The amount shown is nBettingValue[m_nBettingIndex - 1], so index 1 shows 0
	/// and index 5 shows 5000.
	/// </summary>
	public int[] nBettingValue = { 0, 10, 100, 1000, 5000};
	
	private readonly int rate = 100;

	private Image2D bg;

	private int m_nXpos;
	private int m_nYpos;
	private int xCursor;
	private int yCursor;
	private int m_nWidth;
	private int m_nHeight;
	private int m_nPressYpos;

	private int m_nBettingIndex;
	private int m_nMaxBettingIndex;

	public NumberSprite numDiamond;
	private Image2D diamondbox;
	private Image2D diamondfixfont;
	bool m_bPress;

	
	public CtrlScrollDiamond( Image2D bg, int nXpos, int nYpos, int nWidth, int nHeight) {
		this.bg = bg;
		this.m_nXpos = nXpos;
		this.m_nYpos = nYpos;
		this.m_nWidth = nWidth;
		this.m_nHeight = nHeight;
		m_bPress = false;
		m_nPressYpos = 0;
		m_nBettingIndex = 1;
		numDiamond = new NumberSprite ( 17, -1, 12, true );
		InitMaxBettingIndex ();
	}
	
	/// <summary>
	/// Steps up only while below the cap and while nDiamondCount reaches
	/// nBettingValue[m_nBettingIndex], the amount the next step would show. If the diamonds fall
	/// short, the index stays put. At the cap it wraps to 1, so a cap of 3 cycles 1, 2, 3, 1.
	/// </summary>
	public void IncrementBetting ()
	{
		if ( m_nBettingIndex < m_nMaxBettingIndex )
		{
			if( MainApp.getInstance.nDiamondCount >= nBettingValue[m_nBettingIndex] )
			{
				m_nBettingIndex ++;
			}
		}
		else 
		{
			m_nBettingIndex = 1;
		}
	}
	public int getBetting() 
	{
		return m_nBettingIndex;
	}
	public void DecrementBetting ()
	{
		if ( m_nBettingIndex > 1 )
		{
			m_nBettingIndex --;
		}	
	}
	
	public void InitMoneyText()
	{
	}

	/// <summary>
	/// Counts the amounts the diamond count covers. For example, 150 diamonds cover 0, 10 and 100,
	/// so the cap is 3. With 0 diamonds the cap is 1 and the index never leaves 1. It runs only
	/// from the constructor here, so the cap does not follow later changes to the count.
	/// </summary>
	public void InitMaxBettingIndex ()
	{
		long nDiamondCount = MainApp.getInstance.getDiamondCount ();
		
		int nCount2 = 0;									
		for (int ia = 0; ia < nBettingValue.Length; ia++ )
		{
			if ( nBettingValue[ia] <= nDiamondCount )				nCount2 ++;
		}
		
		m_nMaxBettingIndex = nCount2;
	}	
	
	// Call it when components are removed.
	public override void release() {
		// The background image handed to the constructor is destroyed here, so this control owns
		// it.
		if( bg != null ) {	bg.destroy();	}
		bg	= null;	
		
		if ( numDiamond !=null )	numDiamond.destroy ();
		numDiamond = null;		
	}


	// It will be called ByScene's update()
	public override void onPaint() {

		if ( !m_bPress ) yCursor = 0;

		// While pressed, the background is scaled by 1.2 and drawn 9 pixels left of and 8 above
		// its normal spot.
		if ( m_bPress ) {
			bg.setScale (1.2f);
			bg.draw( m_nXpos+39 - 4 - 9, m_nYpos+16 + yCursor - 8 );	
		} else {
			bg.setScale (1f);
			bg.draw( m_nXpos+39 - 4, m_nYpos+16 + yCursor );	
		}

		// The number's x shifts with the step: 74 for 0, 66 for 1000 and 5000, and 70 for 10 and
		// 100.
		if ( m_nBettingIndex == 1 ) {
			numDiamond.draw ( nBettingValue[m_nBettingIndex-1], m_nXpos + 74, m_nYpos+21 + yCursor, exPlane.Anchor.MidCenter);
		} else if ( m_nBettingIndex > 3 ) {
			numDiamond.draw ( nBettingValue[m_nBettingIndex-1], m_nXpos + 66, m_nYpos+21 + yCursor, exPlane.Anchor.MidCenter);
		} else {
			numDiamond.draw ( nBettingValue[m_nBettingIndex-1], m_nXpos + 70, m_nYpos+21 + yCursor, exPlane.Anchor.MidCenter);
		}
	}
	
	public bool inRect( int px, int py ) {
		return px >= m_nXpos && px < m_nXpos+m_nWidth && py >= m_nYpos && py < m_nYpos+m_nHeight;
	}
	
	/// <summary>
	/// Offset from the press point, clamped to -50..50, so a drag 80 pixels down gives 50.
	/// </summary>
	void adjustRate( int py ) {
		yCursor = py - m_nPressYpos;

		if( yCursor > 50 ) {
			yCursor = 50;
		} else if( yCursor < -50 ) {
			yCursor = -50;
		}
	}
	
	public override bool onPressed( int px, int py ) {
		if( CtrlScene.lockedNotification == null && bDisable == false && inRect( px, py ) ) {
			m_bPress = true;
			m_nPressYpos = py;
			
			CtrlScene.selectedCtrl = this;
			return true;
		}
		return false;
	}
	
	public override bool onDragged( int px, int py ) {

		// 드래그이고 자신이 선택된 컨트롤일 때만 수치를 조절한다.
		if( CtrlScene.selectedCtrl == this ) {
			adjustRate( py );
		}
		return false;
	}
	
	public override bool onReleased( int px, int py ) {

		if( CtrlScene.lockedNotification == null && CtrlScene.selectedCtrl == this ) 
		{
			yCursor = 0;
			m_bPress = false;
			IncrementBetting ();
			// Stores the 0-based position in nBettingValue of the amount now shown.
			OptionInfo.getInstance.setBetting( getBetting () -1 );

			if( notification != null ) {
				notification.ctrlNotified();
			}
			CtrlScene.selectedCtrl = null;
			return true;
		}
		return false;
	}
	
}
