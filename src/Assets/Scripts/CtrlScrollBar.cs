/*
 * Implements a horizontal slider whose rate runs from 0 to 100. onPaint places the cursor along
 * the bar image according to rate, and a press on the cursor claims CtrlScene.selectedCtrl. Drags
 * then update rate from the pointer x, and the release sets the final rate, fires the notification
 * and clears the selection.
 */
using UnityEngine;

public class CtrlScrollBar : Ctrl
{
    Image2D bg;
    Image2D cursor;

    int xCursor;
    int yCursor;

    int rate = 100;

    public CtrlScrollBar(Image2D bg, Image2D cursor, int r)
        : base()
    {
        this.bg = bg;
        this.cursor = cursor;
        this.rate = r;
    }

    public override void release()
    {
        if (bg != null)
        {
            bg.destroy();
        }
        bg = null;

        if (cursor != null)
        {
            cursor.destroy();
        }
        cursor = null;
    }

    public override void onPaint()
    {
        // Example: a 300-wide bar at rate 50 puts the cursor center 150 right of x, vertically at
        // the bar's middle.
        int xGap = (int)bg.getWidth() * rate / 100; // 변하는 사이즈
        xCursor = x + xGap;
        yCursor = y + (int)bg.getHeight() / 2;

        bg.draw(x, y);
        if (cursor != null)
        {
            cursor.draw(xCursor, yCursor, exPlane.Anchor.MidCenter);
        }
    }

    /// <summary>
    /// The hit test uses the cursor box from the last paint; a 40-wide cursor at xCursor 373
    /// accepts x from 353 to 392.
    /// </summary>
    public bool inRect(int px, int py)
    {
        if (cursor == null)
        {
            return false;
        }
        int x1 = xCursor - ((int)cursor.getWidth()) / 2;
        int y1 = yCursor - ((int)cursor.getHeight()) / 2;

        return ((px >= x1) && (px < x1 + cursor.getWidth()) && (py >= y1) && (py < y1 + cursor.getHeight()));
    }

    /// <summary>
    /// Clamps px to the bounds and converts it to a percent: with x 223, w 300 and px 373, rate =
    /// (300 - 150) * 100 / 300 = 50.
    /// </summary>
    void adjustRate(int px)
    {
        if (px < x)
        {
            px = x;
        } else if (px > x + w)
        {
            px = x + w;
        }
        rate = (w - (x + w - px)) * 100 / w;
    }

    public override bool onPressed(int px, int py)
    {
        if ((CtrlScene.lockedNotification == null) && (bDisable == false) && inRect(px, py))
        {
            CtrlScene.selectedCtrl = this;
            return true;
        }
        return false;
    }

    public override bool onDragged(int px, int py)
    {
        if (CtrlScene.selectedCtrl == this)
        {
            adjustRate(px);
        }

        // Returns false so the drag still reaches the other children.
        return false;
    }

    public override bool onReleased(int px, int py)
    {
        if ((CtrlScene.lockedNotification == null) && (CtrlScene.selectedCtrl == this))
        {
            adjustRate(px);

            if (notification != null)
            {
                notification.ctrlNotified();
            }
            CtrlScene.selectedCtrl = null;
            return true;
        }
        return false;
    }

}
