/*
 * Shows the game-over panel centred on screen with a single go-to-menu button; the button's
 * notification id 210 is written into MainApp.nScene on the next onPaint.
 */
using UnityEngine;

public class CtrlGameOverPopUp : CtrlScene {

	public Image2D gameover_popup = null;
	/// <summary>
	/// Only index 1 of each position array is used, which places the button at (452, 268).
	/// </summary>
	public int[] nResetPopUpTextXpos = new int[2]{348, 452}; 
	public int[] nResetPopUpTextYpos = new int[2]{268, 268};

	public override void prepare ()
	{
		setBounds ( 0, 0, GameManager.ASW, GameManager.ASH );

		gameover_popup = new Image2D (5, "OC_backpanal_2",  true);

		CtrlButton btnPlay = new CtrlButton (nResetPopUpTextXpos[1], nResetPopUpTextYpos[1], new Image2D (5, "OC_gotomenu_0", true));
		btnPlay.setNotify (new CtrlNotify (this, 210));
		btnPlay.setHighlightImage(new Image2D (5, "OC_gotomenu_1", true));
		addChild (btnPlay);
	}

	public override void release ()
	{
		removeAllChild ();


		if (gameover_popup != null) {
			gameover_popup.destroy ();
			gameover_popup = null;
		}
	}

	public override void onPaint ()
	{
		gameover_popup.draw (GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);
		base.onPaint ();

		procBtnNotification ();
	}

	private void procBtnNotification ()
	{
		if (nNotificationID < 0) {
			return;
		}

		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}
}
