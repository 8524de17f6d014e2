/*
 * Runs a three-reel daily bonus slot. prepare rolls each reel's result in advance, the bar button
 * starts the spin, and onPaint animates the reels every frame. Once every reel reports stopped,
 * onPaint credits the reward and draws the result line. getSlotCount works out the reward from the
 * three reels, and bSaveDiamond makes sure it is applied once; it also changes onPressed so that
 * the next press anywhere is reported as CLICK_ALL_EVENTS. Button clicks arrive in
 * nNotificationID, and procBtnNotification handles them at the end of each onPaint by writing them
 * into MainApp's nScene.
 */
using UnityEngine;

using System;

public class CtrlDayBonus : CtrlScene
{
	public Image2D popup_bg;

	public const int DF_SLOT_BOX_XPOS                = 352;
	public const int DF_SLOT_BOX_YPOS                = 296;
	public const int DF_SLOT_DISTANCE_WIDTH          = 109;

	public const int DF_SLOT_DISTANCE_HEIGHT         = 131;

	public const int DF_SLOT_STOP_YPOS               = 320;

	public const int DF_RESULT_BACK_XPOS             = 270;
	public const int DF_RESULT_BACK_YPOS             = 446;

	public bool  m_bSlotStart;
    public int  nAreaAddYpos;
	public Image2D[]         slot_back = new Image2D[3];
	public string[] slot_name = new string[] {"x2", "x3", "x5", "x10", "x25", "x100" };
	/// <summary>
	/// Rows of the reel window. This class reads only index 0, which is the top edge: symbols above
	/// it are hidden.
	/// </summary>
	public int[] nSlotVisbleYpos = new int[] {189, 320, 451 };
	/// <summary>
	/// Seven stops spaced DF_SLOT_DISTANCE_HEIGHT (131) apart. The six symbols start on the first
	/// six stops, and entries 0 and 6 are also passed to each SlotInfo.
	/// </summary>
	public int[] nSlotStartYpos = new int[] {-335, -204, -73, 58, 189, 320, 451 };

	public SlotInfo[] pSlotInfo = new SlotInfo[3];

	/// <summary>
	/// Indexed [reel, symbol]. Symbol j uses the sprite named slot_name[j], so j = 3 is "x10".
	/// </summary>
	public Image2D[,] slot_img = new Image2D[3,6];
    /// <summary>
    /// Set once the reward has been credited. It stops the per-frame repaint from paying out again,
    /// and it switches onPressed to its dismiss path.
    /// </summary>
    public bool bSaveDiamond;

	private CtrlButton SlotBar;

	public Image2D result_back;
	public Image2D result_diamond;
	public Image2D result_multy;
	public Image2D result_equal;

	public NumberSprite numDiaValue1;
	public NumberSprite numDiaValue2;
	public NumberSprite numDiaValue3;

	private EffectParticle SlotEff;

	public CtrlDayBonus()
	{
        bSaveDiamond = false;
	}

	public override void prepare()
	{
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);

		m_bSlotStart = false;
		SlotBar = new CtrlButton(GameManager.cx + 200, GameManager.cy, new Image2D(6,"bar_1"));
		SlotBar.bDisable = false;
		SlotBar.setNotify(new CtrlNotify(this, (int)CLICK_EVENT.SLOT_ST_BTN));
		addChild(SlotBar);

		popup_bg = new Image2D(6,"slot_back");

		// Random.Range with int arguments excludes the maximum, so each roll is 1 to 100.
		int[] nRand = new int[3]{0,0,0};

		for (int i = 0; i < 3; i++)
		{
			nRand[i] = UnityEngine.Random.Range(1, 101);
		}

		// Maps each roll to a value from 1 to 6 with weights of 50, 25, 12, 8, 4 and 1 percent.
		// For example, a roll of 88 falls past 87 and becomes 4.
		for (int i = 0; i < 3; i++)
		{
			if (nRand[i] <= 50)
			{
				nRand[i] = 1;
			}
			else if (nRand[i] <= 75)
			{
				nRand[i] = 2;
			}
			else if (nRand[i] <= 87)
			{
				nRand[i] = 3;
			}
			else if (nRand[i] <= 95)
			{
				nRand[i] = 4;
			}
			else if (nRand[i] <= 99)
			{
				nRand[i] = 5;
			}
			else
			{
				nRand[i] = 6;
			}
		}

		for (int i = 0; i < 3; i++)
		{
			slot_back[i] = new Image2D(6,"slot_back2");

			// The last argument is the rolled value from 1 to 6. For example, reel 0 with value 3
			// gets 6*1+3+1 = 10 as its first argument.
			pSlotInfo[i] = new SlotInfo(6 * (i + 1) + nRand[i] + 1, nSlotStartYpos[0], nSlotStartYpos[6], nRand[i]);
			for (int j = 0; j < 6; j++)
			{
				slot_img[i,j] = new Image2D(6,slot_name[j]);
				// Symbols x2 to x100 start at y -335, -204, -73, 58, 189 and 320.
				pSlotInfo[i].setSlotYpos(j, nSlotStartYpos[j]);
			}
		}

		result_back     = new Image2D(6, "result_back");
		result_diamond  = new Image2D(6, "diamond");
		result_multy    = new Image2D(6, "x");
		result_equal    = new Image2D(6, "=");

		numDiaValue1    = new NumberSprite(19, 0, 4, false);
		numDiaValue2    = new NumberSprite(19, 0, 4, false);
		numDiaValue3    = new NumberSprite(19, 0, 4, false);

		Ctrl.theSoundMgr.playFX(AUD.M_CLICK);
		return;
	}

	/// <summary>
	/// Returns the multiplier. It is 1 unless all three reels have the same value; in that case
	/// values 1 to 6 map to 2, 3, 5, 10, 25 and 100, matching slot_name. For example, reels 4,4,4
	/// give 10, while 4,4,2 give 1. A shared value outside 1 to 6 also gives 1.
	/// </summary>
	public int getSlotCount()//Diamond Count Return
	{
		int nCount = 1;
		int nValue = 0;
		if(pSlotInfo[0].getSlotValue() == pSlotInfo[1].getSlotValue()
			&& pSlotInfo[0].getSlotValue() == pSlotInfo[2].getSlotValue())
		{
			nValue = pSlotInfo[0].getSlotValue();
			switch(nValue)
			{
			case 1:
				nCount = 2;
				break;
			case 2:
				nCount = 3;
				break;
			case 3:
				nCount = 5;
				break;
			case 4:
				nCount = 10;
				break;
			case 5:
				nCount = 25;
				break;
			case 6:
				nCount = 100;
				break;
			}
		}
		return nCount;
	}

	/// <summary>
	/// Reports true only when no non-null reel says it is still moving. Null reels, as left by
	/// release, are skipped, so when all three are null the result is true.
	/// </summary>
	public bool IsSlotOver()//All slot stop model
	{
		bool bRet = true;
		for(int i = 0; i < 3; i++)
		{
			if(pSlotInfo[i] != null && !pSlotInfo[i].IsSlotOver())
			{
				return false;
			}
		}
		return bRet;
	}

	public override void release()
	{
		// removeAllChild takes the start bar out of the scene. The SlotInfo objects hold no
		// images, so they are only dropped.
		removeAllChild();

		if (popup_bg != null) { popup_bg.destroy(); popup_bg = null; }

		for (int i = 0; i < 3; i++)
		{
			if (slot_back[i] != null) { slot_back[i].destroy(); slot_back[i] = null; } 

			pSlotInfo[i] = null;
			for (int j = 0; j < 6; j++)
			{
				if (slot_img[i, j] != null) { slot_img[i, j].destroy(); slot_img[i, j] = null; }
			}
		}

		if (result_back != null) { result_back.destroy(); result_back = null; }
		if (result_diamond != null) { result_diamond.destroy(); result_diamond = null; }
		if (result_multy != null) { result_multy.destroy(); result_multy = null; }
		if (result_equal != null) { result_equal.destroy(); result_equal = null; }

		if (numDiaValue1 != null) { numDiaValue1.destroy(); numDiaValue1 = null; }
		if (numDiaValue2 != null) { numDiaValue2.destroy(); numDiaValue2 = null; }
		if (numDiaValue3 != null) { numDiaValue3.destroy(); numDiaValue3 = null; }

		if (SlotEff != null) { SlotEff.destroy(); SlotEff = null; }
		return;
	}

	public override void onPaint()
	{
		// Dims the whole screen with half-transparent black before the reels are drawn.
		Graphics2D.setColor(0x80000000);
		Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);

		for (int i = 0; i < 3; i++)
		{
			slot_back[i].draw(DF_SLOT_BOX_XPOS + i * DF_SLOT_DISTANCE_WIDTH, DF_SLOT_BOX_YPOS);
		}

		// Before the spin, only symbols strictly below the top row are drawn. With the start
		// positions this leaves just x100 at y 320 in each reel.
		if (!m_bSlotStart)
		{
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					if (pSlotInfo[i].getSlotYpos(j) > nSlotVisbleYpos[0])
					{
						slot_img[i,j].show();
						slot_img[i,j].draw(DF_SLOT_BOX_XPOS + i * DF_SLOT_DISTANCE_WIDTH, pSlotInfo[i].getSlotYpos(j));
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < 3; i++)
			{
				// Called once per painted frame while spinning, before the symbol positions are
				// read.
				pSlotInfo[i].DecrementSpeed();
				for (int j = 0; j < 6; j++)
				{
					// Symbols that move above the top row are hidden so they do not show outside
					// the window.
					if (pSlotInfo[i].getSlotYpos(j) < nSlotVisbleYpos[0])
					{
						slot_img[i,j].hide();
					}
					else if (pSlotInfo[i].getSlotYpos(j) >= nSlotVisbleYpos[0])
					{
						slot_img[i,j].show();
						// The symbol is drawn at a depth a hair away from its reel background's
						// depth, so the two always sort in the same order.
						slot_img[i,j].draw(DF_SLOT_BOX_XPOS + i * DF_SLOT_DISTANCE_WIDTH, pSlotInfo[i].getSlotYpos(j)).setZ(slot_back[i].getZ() - 0.00001f);
					}
				}
			}
		}

		popup_bg.draw(GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);

		// Checked every frame, so the payout block is entered on the first frame in which all
		// reels have stopped.
		if (IsSlotOver())
		{
			int nCount = getSlotCount();
			if (!bSaveDiamond)
			{
				// Only a three-of-a-kind (nCount > 1) plays the jackpot effect and sound. The
				// SlotEff null check keeps it from restarting.
				if (nCount > 1 && SlotEff == null)
				{
					SlotEff = new EffectParticle("jack_pot");
					SlotEff.play(false);
					Ctrl.theSoundMgr.playFX(AUD.SLOT_STAR);
				}
				// Credits ten times the multiplier; for example, three x25 reels add 250. The new
				// total is then checked against 100, 200 and 500 for achievements 3, 4 and 5.
				MainApp.getInstance.nDiamondCount += nCount * 10;
				if (MainApp.getInstance.nDiamondCount >= 100)
				{
					MainApp.getInstance.AchievementUnLock(3);
				}
				if (MainApp.getInstance.nDiamondCount >= 200)
				{
					MainApp.getInstance.AchievementUnLock(4);
				}
				if (MainApp.getInstance.nDiamondCount >= 500)
				{
					MainApp.getInstance.AchievementUnLock(5);
				}

				MainApp.getInstance.UpdateDollar(nCount * 10);

				// Saves before bSaveDiamond is set, so the credited total is stored on the same
				// frame it is added.
				MainApp.getInstance.saveGameData();
				bSaveDiamond = true;
			}
			result_back.draw(DF_RESULT_BACK_XPOS + 66, DF_RESULT_BACK_YPOS);
			// Three layouts for one-, two- and three-digit multipliers keep the "10 × n = total"
			// line aligned. For example, nCount 25 takes the middle branch and reads 10 × 25 =
			// 250.
			if (nCount < 10)
			{
				result_diamond.draw(DF_RESULT_BACK_XPOS + 100, DF_RESULT_BACK_YPOS + 20);
				numDiaValue1.draw(10, DF_RESULT_BACK_XPOS + 150, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
				result_multy.draw(DF_RESULT_BACK_XPOS + 204, DF_RESULT_BACK_YPOS + 32);
				numDiaValue2.draw(nCount, DF_RESULT_BACK_XPOS + 234, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
				result_equal.draw(DF_RESULT_BACK_XPOS + 264, DF_RESULT_BACK_YPOS + 34);
				numDiaValue3.draw(nCount * 10, DF_RESULT_BACK_XPOS + 294, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
			}
			else if (nCount < 100)
			{
				result_diamond.draw(DF_RESULT_BACK_XPOS + 82, DF_RESULT_BACK_YPOS + 20);
				numDiaValue1.draw(10, DF_RESULT_BACK_XPOS + 122, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
				result_multy.draw(DF_RESULT_BACK_XPOS + 176, DF_RESULT_BACK_YPOS + 32);
				numDiaValue2.draw(nCount, DF_RESULT_BACK_XPOS + 206, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
				result_equal.draw(DF_RESULT_BACK_XPOS + 258, DF_RESULT_BACK_YPOS + 34);
				numDiaValue3.draw(nCount * 10, DF_RESULT_BACK_XPOS + 286, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
			}
			else
			{
				result_diamond.draw(DF_RESULT_BACK_XPOS + 76, DF_RESULT_BACK_YPOS + 20);
				numDiaValue1.draw(10, DF_RESULT_BACK_XPOS + 114, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
				result_multy.draw(DF_RESULT_BACK_XPOS + 164, DF_RESULT_BACK_YPOS + 32);
				numDiaValue2.draw(nCount, DF_RESULT_BACK_XPOS + 190, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
				result_equal.draw(DF_RESULT_BACK_XPOS + 264, DF_RESULT_BACK_YPOS + 34);
				numDiaValue3.draw(nCount * 10, DF_RESULT_BACK_XPOS + 284, DF_RESULT_BACK_YPOS + 26, exPlane.Anchor.TopLeft);
			}
		}
		base.onPaint();
		procBtnNotification();
	}

	void procBtnNotification()
	{
		// -1 means no click is pending.
		if (nNotificationID < 0) return;
	
		if (nNotificationID == (int)CLICK_EVENT.CLICK_ALL_EVENTS)
		{
			Graphics2D.setZ(Image2D.depth);
			Graphics2D.setColor(0);
			Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);
		}
		else if (nNotificationID == (int)CLICK_EVENT.SLOT_ST_BTN && !SlotBar.bDisable && !m_bSlotStart)
		{
			// This branch is reached only while the bar is still enabled and no spin has begun, so
			// a second tap cannot restart the reels. After it, the bar shows bar_2 and stays
			// disabled.
			SlotBar.setIsEnabled(false);
			SlotBar.m_bEnable = true;
			SlotBar.setDisableImage(new Image2D(6,"bar_2"));
			SlotBar.setDisable(true);
			// Replaces the button id with this scene's own id, so the nScene write below receives
			// DAY_BONUS rather than the button event.
			nNotificationID = (int)SCENE_MANAGE_NAME.DAY_BONUS;
			m_bSlotStart = true;
			Ctrl.theSoundMgr.playFX(AUD.SLOT_START);
		}

		// Any other pending id is written to nScene unchanged, including CLICK_ALL_EVENTS or a
		// start click that the guard above ignored.
		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}

	public override bool onPressed(int px, int py)
	{
		// After the payout, a press anywhere bypasses the child buttons and is handled right away
		// as CLICK_ALL_EVENTS.
		if (bSaveDiamond == true && m_bSlotStart == true)
		{
			nNotificationID = (int)CLICK_EVENT.CLICK_ALL_EVENTS;
			procBtnNotification();
			return true;
		}
		return base.onPressed(px, py);
	}

	public override bool onDragged(int px, int py)
	{
		return base.onDragged(px, py);
	}

	public override bool onReleased(int px, int py)
	{
		return base.onReleased(px, py);
	}
}
