/*
 * Tracks the game's current state and scene, keeps a stack of earlier states for callState and
 * returnState, and keeps a stack of focused CtrlScene controls. OnNextFrame, called once per
 * frame, compares nGameState and nScene with the values it last saw to reset nAniTicker and the
 * scene on entry. Each state-changing method decides what OnNextFrame will see through how it sets
 * nLastState and nLastScene.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainBase : Ctrl
{
    /// <summary>
    /// nLastState and nLastScene hold the values OnNextFrame last saw; -1 forces it to treat the
    /// next frame as an entry.
    /// </summary>
    public int nGameState, nLastState;
    public int nScene, nLastScene;
    /// <summary>
    /// Frames since the current state or scene was entered; 0 on the entry frame.
    /// </summary>
    public int nAniTicker;
    private Stack<int> stkState = new Stack<int>();
    /// <summary>
    /// Marker value in stkState; when returnState pops it, control returns through root.
    /// </summary>
    const int ROOT_RETURN = -1;

    public int nPreScene;
    public Ctrl focusedCtrl;

    MainBase root;

    public Stack<CtrlScene> focusedList = new Stack<CtrlScene>();

    public MainBase()
    {
    }

    /// <summary>
    /// Pushes the current state so a later returnState comes back to it; bFree first releases the
    /// top focused control. After switching, fills an ASW by ASH rectangle at x=def.PAD_L with
    /// color 0 at the shared image depth.
    /// </summary>
    public void callState(int nNewGameState, bool bFree)
    {
        if (bFree)
        {
            unfocusingCtrl();
        }

        stkState.Push(nGameState);

        nPreScene = nGameState;
        nGameState = nNewGameState;

        Graphics2D.setZ(Image2D.depth);
        Graphics2D.setColor(0);
        Graphics2D.fillRect(def.PAD_L,0, GameManager.ASW, GameManager.ASH);
    }
    
    protected void returnState()
	{
        // Always releases the top focused control; the Pop below throws InvalidOperationException
        // on an empty stack, so each call needs a matching callState.
        unfocusingCtrl();

		nPreScene = nGameState;

        nGameState = stkState.Pop();

        Debug.Log("returnState nPreScene = " + nPreScene + "nGameState = " + nGameState);
		
		// When the popped value is the root marker and a root is set, the root returns its own
		// state, the link is dropped, and one more state is popped here.
		if (nGameState == ROOT_RETURN && root != null )
		{
            Debug.Log("nGameState==ROOT_RETURN");
            root.returnState();

            root = null;
			nGameState = stkState.Pop();
        }
	
        // Forces OnNextFrame to treat the restored state as newly entered, resetting scene and
        // ticker.
        nLastState = -1;
	}

    /// <summary>
    /// Discards the whole return history; nLastState -1 makes the next frame an entry into nState.
    /// </summary>
    protected void resetState(int nState)
	{
        nLastState = -1;
        nPreScene = nGameState;

        nGameState = nState;
        stkState.Clear();
	}

    /// <summary>
    /// nLastState equals the new state, so OnNextFrame keeps nScene and nLastScene -1 only resets
    /// the ticker, e.g. jumpState(5, 2) starts state 5 at scene 2 with nAniTicker 0 after the next
    /// frame.
    /// </summary>
    protected void jumpState(int nState, int nScene)
	{
        nPreScene = nGameState;

        nGameState = nLastState = nState;
        this.nScene = nScene;
        this.nLastScene = -1;
	}

    public int getPreState()
	{
		return nPreScene;
	}

    protected void OnNextFrame()
	{
        // Incrementing first means the reset below leaves nAniTicker at 0 on the entry frame and 1
        // on the next.
        ++nAniTicker;

		if (nGameState != nLastState) {
            nAniTicker = nScene = nLastScene = 0;
            nLastState = nGameState;
		}
		else if (nScene != nLastScene) {
            nAniTicker = 0;
            nLastScene = nScene;
		}
	}

    public void focusingCtrl(CtrlScene ctrl)
    {       
        // prepare runs before the control is pushed and becomes focusedCtrl.
        ctrl.prepare();

        focusedCtrl = ctrl;
        focusedList.Push(ctrl);
    }
    
    public int getfocusingCount()
    {
        return focusedList.Count;
    }

    /// <summary>
    /// Pops the top control, clears its children and releases it; focus then passes to the next
    /// control down, or null. Does nothing when empty.
    /// </summary>
    public void unfocusingCtrl()
    {
        if (focusedList.Count == 0)
        {
            return;
        }

        focusedCtrl = focusedList.Pop();
        focusedCtrl.removeAllChild();
        focusedCtrl.release();

        focusedCtrl = focusedList.Count > 0 ? focusedList.Peek() : null;
    }
};
