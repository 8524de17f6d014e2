/*
 * Base for scenes that own a list of child controls: paint and GUI calls go to every child in list
 * order, and touch events go to the children in order until one returns true, so earlier children
 * take precedence.
 */
using UnityEngine;

public class CtrlScene : Ctrl
{
    private int nAniCount;

    /// <summary>
    /// Shared by every control: selectedCtrl is the control holding the current drag, and a
    /// non-null lockedNotification makes scroll bars ignore presses and releases.
    /// </summary>
    public static Ctrl lockedNotification = null;
    public static Ctrl selectedCtrl;
    public CacheImage ci = new CacheImage();

    public CtrlScene()
        : base()
    {
    }

    public override void release()
    {
        ci.release();
        ci = null;
    }

    /// <summary>
    /// Linear search that returns the first child whose CTRL_ID matches, or null when none does.
    /// </summary>
    protected Ctrl getChildByID(int ctrlID)
    {
        foreach (Ctrl ctrl in child)
        {
            if (ctrlID == ctrl.CTRL_ID)
            {
                return ctrl;
            }
        }
        return null;
    }

    public override void onPaint()
    {
        foreach (Ctrl ctrl in child)
        {
            ctrl.onPaint();
        }
    }

    public override void onGUI()
    {
        foreach (Ctrl ctrl in child)
        {
            ctrl.onGUI();
        }
    }

    public override bool onPressed(int px, int py)
    {
        // Clears nPressed before dispatching the press.
        nPressed = -1;

        foreach (Ctrl ctrl in child)
        {
            if (ctrl.onPressed(px, py))
            {
                return true;
            }
        }
        return false;
    }

    public override bool onDragged(int px, int py)
    {
        foreach (Ctrl ctrl in child)
        {
            if (ctrl.onDragged(px, py))
            {
                return true;
            }
        }
        return false;
    }

    public override bool onReleased(int px, int py)
    {
        foreach (Ctrl ctrl in child)
        {
            if (ctrl.onReleased(px, py))
            {
                return true;
            }
        }
        return false;
    }
}
