/*
 * Builds a two-panel agreement screen, each panel holding a text box and a checkbox, plus a
 * confirm button. Each paint checks for a pending press and moves the app to scene 100 only when
 * both boxes are ticked.
 */
using UnityEngine;

public class CtrlAgree : CtrlScene
{
	public CtrlAgree()
	{
	}
	
	public override void prepare()
	{		
		Ctrl.theText.open("1");
		
		for(int i=0 ; i<2; i++)
		{
			Ctrl.theText.readScene(i);
			
			CtrlCheckBox		cb = new CtrlCheckBox( 38+(i*493), 430, new Image2D( 22, "sign_box", true), new Image2D( 22, "sign", true));
			// IDs 10 and 11 are the values procBtnNotification looks up with getChildByID.
			cb.CTRL_ID = (10+i);
			addChild( cb);
			addChild( new CtrlGUITextBox( Ctrl.theText.readWholeSceneText(), 50+(i*496), 110,  430, 295));
		}
		
        CtrlButton		btn = new CtrlButton( 780, GameManager.ASH-90, new Image2D( 22, "check_ko", true));
        	btn.setNotify( new CtrlNotify( this, 100));
        	addChild( btn);
	}
	
	public override void onPaint()
	{
		base.onPaint();
		
		procBtnNotification();
	}
	
	private void procBtnNotification()
	{
		// Runs after base.onPaint. A value of -1 means nothing is pending, and the reset at the
		// end stops one press from being handled twice.
		if( nNotificationID < 0)
		{
			return;
		}
		
		if( nNotificationID == 100)
		{
			if( ((CtrlCheckBox)getChildByID(10)).bChecked == true && ((CtrlCheckBox)getChildByID(11)).bChecked == true)
			
			{
				Ctrl.theMainApp.nScene = nNotificationID;
			}
			else
			{
				Ctrl.theMainApp.nScene = 73562;
			}
		}
		
		nNotificationID = -1;
	}
}
