/*
 * Shows the end-of-round result screen. prepare reads the round score once and stores it as the
 * best if it beats the stored best. It then builds number sprites for the score, the money earned
 * and experience, which is score / 10 (1234 gives 123). onPaint draws the menu panel and cached
 * images every frame. Retry posts 100 and back posts 999, which procBtnNotification turns into the
 * next scene.
 */
using UnityEngine;

public class CtrlGameResult : CtrlScene {

	private const int px = 8;
	private const int py = 220;

	NumberSprite scoreNum = null;
	NumberSprite moneyNum = null;
	NumberSprite expNum = null;
	
	bool bBest = false;

	CacheImage ci = new CacheImage();
	
	public override void prepare ()
	{
		setBounds ( 0, 0, GameManager.ASW, GameManager.ASH );

		CtrlButton btnRetry = new CtrlButton ( GameManager.cx - 265, 885, new Image2D (def.IMAGE_COMMON, "btnStart", true) );
		btnRetry.setNotify (new CtrlNotify ( this, 100 ) );

		addChild (btnRetry );

        CtrlButton btnMain = new CtrlButton(473, 255, new Image2D(def.IMAGE_COMMON, "btnBack", true));
			btnMain.setNotify(new CtrlNotify (this, 999 ) );

		addChild (btnMain );
		
		long t =  MainApp.getInstance.nGameScore;
        long m = t / 10;

        if (MainApp.getInstance.nGameScore > MainApp.getInstance.nBestScore)
		{
            MainApp.getInstance.nBestScore = MainApp.getInstance.nGameScore;
			
			bBest = true;
		}

        scoreNum = new NumberSprite (11, t, 12, true);

        moneyNum = new NumberSprite(11,MainApp.getInstance.nGetMoney, 12, true);
        expNum = new NumberSprite(12, m, 12, true);

		Graphics2D.clear();
	}
	
	public override void release ()
	{
		if (scoreNum != null)
        {
			scoreNum.destroy ();
        }

        if (moneyNum != null)
        {
            moneyNum.destroy();
        }

        if (expNum != null)
        {
            expNum.destroy();
        }

		removeAllChild ();
		ci.release ();
		ci = null;
	}

	public override void onPaint ()
	{
		
        MainApp.getInstance.drawMenuPopup ( px, py );

		ci.draw ( 7, "result", 43, 212+158, true );
		
		ci.draw ( 7, "text_result", GameManager.cx, 250, exPlane.Anchor.TopCenter, true );
		
		// With a best score, the best image is drawn, the exp label moves down 50 and its number
		// lands at y 835 instead of 800.
		int dt = 0;
		if ( bBest ) {
			ci.draw ( 7, "best", GameManager.cx, 595, exPlane.Anchor.TopCenter, true );
			dt = 50;
		}
		
        scoreNum.draw(288, 417);
        moneyNum.draw(288, 510);

        ci.draw(7, "text_exp", GameManager.cx, 640 + dt, exPlane.Anchor.TopCenter, true);
        expNum.draw(GameManager.cx, 745 + dt + (bBest ? 40 : 55), exPlane.Anchor.TopCenter);
		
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
