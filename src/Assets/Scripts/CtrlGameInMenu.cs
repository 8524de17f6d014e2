/*
 * Builds the in-game menu popup: a close button, a sound on/off pair and an exit button, plus a
 * restart button when no network game is running (CtrlNetworkGame.p1 is null). Buttons are added
 * to this scene, or to the parent given to the constructor through _addChild. Clicks come back as
 * nNotificationID and are written to MainApp's nScene at the end of each onPaint. In a network
 * game the popup also advances PacketSyncInfo's wait timer, which prepare resets, and leaves the
 * room when the timer passes its limit.
 */
using UnityEngine;

public class CtrlGameInMenu : CtrlScene
{
	public Image2D          popup_bg;
	public Image2D          popup_title;
	private float           nT;

	/// <summary>
	/// Index 0 is the sound-on button and index 1 the sound-off button. They share one position,
	/// and only the one that matches the current option is placed on screen.
	/// </summary>
	private CtrlButton[]    button = new CtrlButton[2];

	/// <summary>
	/// When set, the buttons are added to this control instead of to the menu itself.
	/// </summary>
	private Ctrl pCtrlParent;

	public CtrlGameInMenu(){}
	public CtrlGameInMenu(Ctrl ctrlParent) {
		pCtrlParent = ctrlParent;
	}

	/// <summary>
	/// Moves the sound pair to match the current option without rebuilding it. The coordinates must
	/// match those used by the same branch in prepare.
	/// </summary>
	public void settingSound()
	{
		int nBtnNo = 0;
		int nXPos = 0;
		int nYPos = 0;

		if (CtrlNetworkGame.p1 != null)
		{
			nXPos = GameManager.cx - 110;
			nYPos = GameManager.cy - 90 + 30;
		}
		else
		{
			nXPos = GameManager.cx - 110;
			nYPos = GameManager.cy - 90 + 80;
		}

		if (OptionInfo.getInstance.IsSoundOn() == true)
		{
			// Parking a button at (-1000, -1000) keeps it out of view and out of reach of touches.
			button[nBtnNo + 1].setPos(-1000, -1000);
			button[nBtnNo].setPos(nXPos, nYPos);
		}
		else
		{
			button[nBtnNo].setPos(-1000, -1000);
			button[nBtnNo + 1].setPos(nXPos, nYPos);
		}
	}

	public override void prepare()
	{
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);

		int nBtnNo = 0;
		CtrlButton btn_close = new CtrlButton(GameManager.cx + 232, GameManager.cy - 164, new Image2D(4,"x", true));
		// nBtnNo is still 0 here, so the close button reports CLOSE24_BTN itself.
		btn_close.setNotify(new CtrlNotify(this, (int)CLICK_EVENT.CLOSE24_BTN + nBtnNo));
		btn_close.setZ(1);

		if (pCtrlParent == null) { addChild(btn_close); }
		else { _addChild(btn_close, pCtrlParent);}

		if (CtrlNetworkGame.p1 != null)
		{
			int nXPos = GameManager.cx - 110;
			int nYPos = GameManager.cy - 90 + 30;
			button[nBtnNo] = new CtrlButton(nXPos, nYPos, new Image2D(4,"sound_on", true));
			button[nBtnNo].setNotify(new CtrlNotify(this, (int)CLICK_EVENT.SOUND_ON_BTN + nBtnNo));
			if (pCtrlParent == null) { addChild(button[nBtnNo]); }
			else { _addChild(button[nBtnNo], pCtrlParent); }

			button[nBtnNo + 1] = new CtrlButton(nXPos, nYPos, new Image2D(4,"sound_off", true));
			// The sound-off button reports SOUND_ON_BTN + 1, which lets one base id cover both
			// states.
			button[nBtnNo + 1].setNotify(new CtrlNotify(this, (int)CLICK_EVENT.SOUND_ON_BTN + nBtnNo + 1));
			button[nBtnNo].setZ(1);
			button[nBtnNo + 1].setZ(1);
			if (pCtrlParent == null) { addChild(button[nBtnNo + 1]); }
			else { _addChild(button[nBtnNo + 1], pCtrlParent); }

			if (OptionInfo.getInstance.IsSoundOn() == true)
			{
				button[nBtnNo + 1].setPos(-1000, -1000);
				button[nBtnNo].setPos(nXPos, nYPos);
			}
			else
			{
				button[nBtnNo].setPos(-1000, -1000);
				button[nBtnNo + 1].setPos(nXPos, nYPos);
			}

			nBtnNo = 2;
			// In a network game the rows are sound at cy-60 and exit at cy+40, with no restart
			// row.
			CtrlButton exit_print = new CtrlButton(GameManager.cx - 110, GameManager.cy - 90 + 130, new Image2D(4,"exit", true));
			exit_print.setNotify(new CtrlNotify(this, (int)CLICK_EVENT.EXIT_GAME));
			exit_print.setZ(1);
			Graphics2D.setZ(1);

			if (pCtrlParent == null) { addChild(exit_print); }
			else { _addChild(exit_print, pCtrlParent); }
		}
		else
		{
			// Local play puts restart in the top row at cy-90, and sound follows at cy-10.
			CtrlButton restart_print = new CtrlButton(GameManager.cx - 110, GameManager.cy - 90, new Image2D(4,"restart", true));
			restart_print.setNotify(new CtrlNotify(this, (int)CLICK_EVENT.RESTART_GAME));
			restart_print.setZ(1);

			if (pCtrlParent == null) { addChild(restart_print); }
			else { _addChild(restart_print, pCtrlParent);}

			int nXPos = GameManager.cx - 110;
			int nYPos = GameManager.cy - 90 + 80;
			button[nBtnNo] = new CtrlButton(nXPos, nYPos, new Image2D(4,"sound_on", true));
			button[nBtnNo].setNotify(new CtrlNotify(this, (int)CLICK_EVENT.SOUND_ON_BTN + nBtnNo));
			if (pCtrlParent == null) { addChild(button[nBtnNo]); }
			else { _addChild(button[nBtnNo], pCtrlParent); }

			button[nBtnNo + 1] = new CtrlButton(nXPos, nYPos, new Image2D(4,"sound_off", true));
			button[nBtnNo + 1].setNotify(new CtrlNotify(this, (int)CLICK_EVENT.SOUND_ON_BTN + nBtnNo + 1));
			button[nBtnNo].setZ(1);
			button[nBtnNo + 1].setZ(1);
			if (pCtrlParent == null) { addChild(button[nBtnNo + 1]); }
			else { _addChild(button[nBtnNo + 1], pCtrlParent); }

			if (OptionInfo.getInstance.IsSoundOn() == true)
			{
				button[nBtnNo + 1].setPos(-1000, -1000);
				button[nBtnNo].setPos(nXPos, nYPos);
			}
			else
			{
				button[nBtnNo].setPos(-1000, -1000);
				button[nBtnNo + 1].setPos(nXPos, nYPos);
			}

			nBtnNo = 2;
			// nBtnNo is now 2, so exit sits at cy-90+160 = cy+70.
			CtrlButton exit_print = new CtrlButton(GameManager.cx - 110, GameManager.cy - 90 + nBtnNo * 80, new Image2D(4,"exit", true));
			exit_print.setNotify(new CtrlNotify(this, (int)CLICK_EVENT.EXIT_GAME));
			exit_print.setZ(1);
			Graphics2D.setZ(1);

			if (pCtrlParent == null) { addChild(exit_print); }
			else { _addChild(exit_print, pCtrlParent); }
		}

		popup_bg = new Image2D("popup");
		popup_bg.setZ(1);

		popup_title = new Image2D(4,"menu", true);
		popup_title.setZ(1);

		// Resets the network wait timer so that time spent before the menu opened does not count.
		PacketSyncInfo.getInstance.InitWaitTime();
		Ctrl.theSoundMgr.playFX(AUD.M_CLICK);
	}

	public override void release()
	{
		removeAllChild();

		if (popup_bg != null) { popup_bg.destroy(); popup_bg = null; }
		if (popup_title != null) { popup_title.destroy(); popup_title = null; }
	}

	public override void onPaint()
	{
		Graphics2D.setColor(0x80000000);
		Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);

		// Child buttons are painted before the popup title and background; changing this order
		// changes how the layers line up.
		base.onPaint();

		popup_title.draw(GameManager.cx, GameManager.cy - 144, exPlane.Anchor.MidCenter);
		popup_bg.draw(GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);

		// The timer runs only in a network game and only while neither the ready nor the floor
		// start animation is playing.
		if (CtrlNetworkGame.p1 != null && MainApp.getInstance.ctrlNetworkGame != null
			&& MainApp.getInstance.ctrlNetworkGame.bReadyStartAni == false
			&& MainApp.getInstance.ctrlNetworkGame.bFloorNotStartAni == false)
		{
			nT = Time.deltaTime;
			PacketSyncInfo.getInstance.AddWaitTime(nT);
			if (PacketSyncInfo.getInstance.getWaitTime() >= PacketSyncInfo.getInstance.getWaitLimitTime())
			{
				PacketSyncInfo.getInstance.InitWaitTime();
				// When the wait limit is reached, the timer is reset and the room is left.
				MainApp.getInstance.RoomDisconnectLeave(true);
			}
		}

		procBtnNotification();
		return;
	}

	void procBtnNotification()
	{
		if (nNotificationID < 0) return;

		// Only exit, close and restart release the canvas. Sound toggles pass through to nScene
		// without releasing it.
		if (nNotificationID == (int)CLICK_EVENT.EXIT_GAME
			|| nNotificationID == (int)CLICK_EVENT.CLOSE24_BTN
			|| nNotificationID == (int)CLICK_EVENT.RESTART_GAME)
		{
			Graphics2D.releaseCanvas();
		}

		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}
}
