/*
 * Shows a popup with two option buttons (ids 10 and 11) and a close button (999), playing the
 * popup sound when prepared. Each frame draws the panel and header, then passes any posted id to
 * MainApp.nScene.
 */
using UnityEngine;

public class CtrlGooglePopup : CtrlScene {

	private CacheImage ci = new CacheImage();

	public override void prepare ()
	{
		setBounds ( 0, 0, GameManager.ASW, GameManager.ASH );

		CtrlButton btnOption_0 = new CtrlButton (GameManager.cx-150, GameManager.cy-60, new Image2D (23, "Matching", false));
		btnOption_0.setNotify (new CtrlNotify (this, 10));
		// The buttons share Z 1.6 with the header image; the panel is drawn at 1.7.
		btnOption_0.setZ(1.6f);
		addChild (btnOption_0);
		
		CtrlButton btnOption_1 = new CtrlButton (GameManager.cx-150, GameManager.cy+40, new Image2D (23, "Invitations", false));
		btnOption_1.setNotify (new CtrlNotify (this, 11));
		btnOption_1.setZ(1.6f);
		addChild (btnOption_1);
		
		CtrlButton btnClose = new CtrlButton (GameManager.cx + 230, GameManager.cy-164, new Image2D (4, "x", true));
		btnClose.setNotify (new CtrlNotify (this, 999));
		btnClose.setZ(1.6f);
		addChild (btnClose);
		
		Ctrl.theSoundMgr.playFX ( SoundManager.SND_POPUP );
		
			
	}
	
	public override void release ()
	{
		removeAllChild ();
		ci.release ();
		ci = null;
	}

	public override void onPaint ()
	{
		ci.draw ( -1, "popup", GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter, true ).setZ(1.7f);
		ci.draw ( 23, "GooglePlay", GameManager.cx, GameManager.cy-144, exPlane.Anchor.MidCenter, false ).setZ(1.6f);
		
		base.onPaint ();
		
		procBtnNotification ();
	}

	private void procBtnNotification ()
	{
		if (nNotificationID < 0) {
			return;
		}

		// Before switching scene, fills the screen area from def.PAD_L with colour 0 at the
		// current image depth.
		Graphics2D.setZ (Image2D.depth);
		Graphics2D.setColor (0x00000000 );
		Graphics2D.fillRect( def.PAD_L, 0, GameManager.ASW, GameManager.ASH );
		
		
		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}


}
