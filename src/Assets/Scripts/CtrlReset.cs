/*
 * Shows a yes/no confirmation: prepare loads the panel and message images and two buttons, and
 * onPaint draws them centered on screen, paints the buttons, then hands any pending notification
 * to MainApp as the next scene.
 */
using UnityEngine;

public class CtrlReset : CtrlScene
{
    public Image2D reset_popup;
    public Image2D popup_text;

    /// <summary>
    /// Button positions: index 0 is yes at (348, 268) and index 1 is no at (554, 268).
    /// </summary>
    public int[] nResetPopUpTextXpos = new int[2] { 348, 554 };
    public int[] nResetPopUpTextYpos = new int[2] { 268, 268 };

    public CtrlReset()
        : base()
    {
    }

    public override void prepare()
    {
        setBounds(0, 0, GameManager.ASW, GameManager.ASH);

        reset_popup = new Image2D(5, "OC_backpanal_2", true);
        popup_text = new Image2D(5, "OC_go_restart", true);

        // btn_Yes_1
        {
            CtrlButton btn_Yes = new CtrlButton(nResetPopUpTextXpos[0], nResetPopUpTextYpos[0], new Image2D(5, "OC_yes_0", true));
            btn_Yes.setNotify(new CtrlNotify(this, 100));
            // Each button swaps to its highlight image; yes reports 100 and no reports 110.
            btn_Yes.setHighlightImage(new Image2D(5, "OC_yes_1", true));
            addChild(btn_Yes);
        }

        // btn_No_2
        {
            CtrlButton btn_No = new CtrlButton(nResetPopUpTextXpos[1], nResetPopUpTextYpos[1], new Image2D(5, "OC_no_0", true));
            btn_No.setNotify(new CtrlNotify(this, 110));
            btn_No.setHighlightImage(new Image2D(5, "OC_no_1", true));
            addChild(btn_No);
        }
    }

    public override void release()
    {
        removeAllChild();

        if (reset_popup != null)
        {
            reset_popup.destroy();
            reset_popup = null;
        }

        if (popup_text != null)
        {
            popup_text.destroy();
            popup_text = null;
        }
    }

    public override void onPaint()
    {
        reset_popup.draw(GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);
        // The message sits 60 pixels above the panel's center.
        popup_text.draw(GameManager.cx, GameManager.cy - 60, exPlane.Anchor.MidCenter);
        base.onPaint();

        procBtnNotification();
    }

    /// <summary>
    /// Any ID of 0 or above is passed straight to MainApp.nScene, then reset to -1 so it is acted
    /// on once.
    /// </summary>
    private void procBtnNotification()
    {
        if (nNotificationID < 0)
            return;
        MainApp.getInstance.nScene = nNotificationID;
        nNotificationID = -1;
    }
}
