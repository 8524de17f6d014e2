/*
 * Shows the pause popup: prepare adds effect and music sliders plus main-menu, restart and back
 * buttons, and each frame onPaint draws the cached popup art, paints the children, then acts on
 * the pending notification.
 */
using UnityEngine;

public class CtrlPopupPause : CtrlScene
{
    const int px = 8;
    const int py = 190;

    /// <summary>
    /// This class's own image cache, used by onPaint and freed in release.
    /// </summary>
    CacheImage ci = new CacheImage();

    public CtrlPopupPause()
        : base()
    {
    }

    public override void prepare()
    {
        setBounds(0, 0, GameManager.ASW, GameManager.ASH);

        // Both sliders start at rate 50, with the cursor halfway along the bar, and report 10 and
        // 20.
        CtrlScrollBar fx = new CtrlScrollBar(new Image2D(4, "fxBar", true), new Image2D(4, "fxCursor", true), 50);
        fx.setBounds(223, 362, 300, 100);
        fx.setNotify(new CtrlNotify(this, 10));
        addChild(fx);

        CtrlScrollBar bgm = new CtrlScrollBar(new Image2D(4, "bgmBar", true), new Image2D(4, "bgmCursor", true), 50);
        bgm.setBounds(223, 443, 300, 100);
        bgm.setNotify(new CtrlNotify(this, 20));
        addChild(bgm);

        CtrlButton btn_main = new CtrlButton(73, 590, new Image2D(4, "btnReturnMainmenu", true));
        btn_main.setNotify(new CtrlNotify(this, 100));
        addChild(btn_main);

        CtrlButton btn_reStart = new CtrlButton(73, 740, new Image2D(4, "btnRestart", true));
        btn_reStart.setNotify(new CtrlNotify(this, 110));
        addChild(btn_reStart);

        CtrlButton btn_back = new CtrlButton(473, 225, new Image2D(def.IMAGE_COMMON, "btnBack", true));
        btn_back.setNotify(new CtrlNotify(this, 999));
        addChild(btn_back);

        Graphics2D.clear();
    }

    public override void release()
    {
        removeAllChild();
        ci.release();
        ci = null;
    }

    public override void onPaint()
    {
        ci.draw(def.IMAGE_COMMON, "popup", px, py, true);
        ci.draw(4, "txtOption2", GameManager.cx, py + 30, exPlane.Anchor.TopCenter, true);
        // The volume backdrop's position is scaled by the screen factors, unlike the popup drawn
        // at (8, 190).
        ci.draw(4, "volumeBG", (78 * GameManager.xScale), (350 * GameManager.yScale), true);

        base.onPaint();

        procBtnNotification();
    }

    private void procBtnNotification()
    {
        if (nNotificationID < 0)
            return;

        // Slider IDs 10 and 20 are consumed with no effect, while 100, 110 and 999 become
        // MainApp.nScene.
        switch (nNotificationID)
        {
            case 10:
                break;
            case 20:
                break;
            default:
                MainApp.getInstance.nScene = nNotificationID;
                break;
        }
        nNotificationID = -1;
    }
}
