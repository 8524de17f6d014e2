/*
 * Shows a stage-select popup over a dimmed screen. prepare lays out ten level buttons and a close
 * button, and onPaint draws the backdrop and the children. onPaint then hands any pressed button's
 * notification id to MainApp as the next scene number, so button ids double as scene numbers: 11
 * to 20 for the stages and 999 for closing.
 */
using UnityEngine;

public class CtrlStageSelect : CtrlScene {
	private CacheImage	ci			= new CacheImage();
	private int			py			= 100;
	
	public CtrlStageSelect() : base() {}
	
	public override void prepare() {
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);
		
		// The buttons form two rows of five, 105 apart, starting at cx-260. Stages below
		// StageInfo's GetStage value are unlocked and send i+11; the rest use the "b" image and
		// send nothing. For example, i=7 is the third button of the lower row, at cx-50 with id
		// 18.
		for(int i=0; i<10; i++) {
			if(i < StageInfo.getInstance.GetStage())
			{
				if(i < 5)
				{
					CtrlButton c = new CtrlButton(GameManager.cx - 260 + i * 105, py + 106, new Image2D(4, "level_"+(i+1), true));
					c.setNotify(new CtrlNotify(this, i + 11));
					addChild(c);
				}
				else
				{
					CtrlButton c = new CtrlButton(GameManager.cx - 260 + (i - 5) * 105, py + 110 + 120, new Image2D(4, "level_"+(i+1), true));
					c.setNotify(new CtrlNotify(this, i + 11));
					addChild(c);
				}
			}
			else
			{
				if(i < 5)
				{
					CtrlButton c = new CtrlButton(GameManager.cx - 260 + i * 105, py + 106, new Image2D(4, "level_"+(i+1)+"b", true));
					addChild(c);
				}
				else
				{
					CtrlButton c = new CtrlButton(GameManager.cx - 260 + (i - 5) * 105, py + 110 + 120, new Image2D(4, "level_"+(i+1)+"b", true));
					addChild(c);
				}
			}

		}		

		CtrlButton c2 = new CtrlButton(GameManager.cx+230, GameManager.cy - 164, new Image2D(4, "x", true));
		c2.setNotify(new CtrlNotify(this, 999));
		addChild(c2);
		
		Ctrl.theSoundMgr.playFX(SoundManager.SND_POPUP);
	}
	
	public override void release() {
		removeAllChild();
		ci.release();
		ci	= null;
	}
	
	public override void onPaint() {
		Graphics2D.setColor(0x80000000);
		Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);
		
		ci.draw(-1, "popup", GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);
		ci.draw(4, "stage_select", GameManager.cx, GameManager.cy - 144, exPlane.Anchor.MidCenter);
		
		base.onPaint();
		procBtnNotification();
	}
	
	private void procBtnNotification()
	{
		if(nNotificationID < 0)
		{
			return;
		}
			
		if(nNotificationID == 999 || (nNotificationID > 10 && nNotificationID < 21))
		{
			Graphics2D.setZ(Image2D.depth);
			Graphics2D.setColor(0x00000000);
			Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);
		}
		
		// Resetting the id to -1 after handing it over makes each press change the scene only
		// once.
		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}
}
