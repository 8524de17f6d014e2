/*
 * Builds the title screen with two buttons whose notifiers carry 20 and 30, and on each paint
 * passes a pending nNotificationID to MainApp as the scene number.
 */
using UnityEngine;

public class CtrlTitle : CtrlScene {
	public CtrlTitle() : base() {}
	
	public override void prepare() {
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);
		
		PacketSyncInfo.getInstance.m_bSendGpLogin		= false;
		PacketSyncInfo.getInstance.m_bSendWeekEnd		= false;

		CtrlButton b4 = new CtrlButton(GameManager.cx+150, GameManager.cy+200, new Image2D("Google_btn"));
		b4.setNotify(new CtrlNotify(this, 20));
		addChild(b4);
		
		CtrlButton b5 = new CtrlButton(GameManager.cx- 110, GameManager.cy+200, new Image2D("btn_guest"));
		b5.setNotify(new CtrlNotify(this, 30));
		addChild(b5);
	}
	
	public override void release() {
		removeAllChild();
		Graphics2D.release();
	}
	
	public override void onPaint() {
		base.onPaint();
		
		procBtnNotification();
	}
	
	private void procBtnNotification()
	{
		// Negative means nothing is pending; the reset to -1 below makes each id set the scene
		// once.
		if(nNotificationID < 0)
		{
			return;
		}
			
		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}
}
