/*
 * Runs the options panel: prepare builds sound, video-ad, login, tutorial, reset, credit and BBS
 * buttons down one column, and the whole panel then slides in from x -300 to 0. Each frame onPaint
 * draws the dark overlay, advances any slide, draws the backing image and player number, paints
 * the children, and only then handles the pending nNotificationID. Most IDs are written to
 * MainApp.nScene as the next scene; 10 and 20 flip the video-ad flag in place, 50 is dropped and
 * 77 opens a web page. A press right of x 300 slides the panel out, and the end of that slide sets
 * scene 999.
 */
using UnityEngine;

public class CtrlOption : CtrlScene
{
    public Image2D option_popup;

    public int[] nResetPopUpTextXpos = new int[2] { 348, 554 };
    public int[] nResetPopUpTextYpos = new int[2] { 268, 268 };

    int nPopupXpos = 0;
    int nPopupYpos = 42;

    /// <summary>
    /// Column layout by slot: index 0 is the backing image, 1 sound, 2 video ad, 3 login, 4
    /// tutorial, 5 reset, 6 credit and 7 BBS; x 20 indents the buttons inside the panel.
    /// </summary>
    int[] nOptionXpos = new int[8] { 0, 20, 20, 20, 20, 20, 20, 20 };
    int[] nOptionYpos = new int[8] { 42, 102, 164, 226, 288, 350, 412, 458 };
    /// <summary>
    /// Off-screen start of the slide; nAddXpos is the current offset added to every child and to
    /// the backing image, running from -300 to 0 on the way in and back to -300 on the way out.
    /// </summary>
    int nSlideXpos = -300;
    int nAddXpos = 0;

    /// <summary>
    /// Seconds elapsed in the current slide; reset to 0 when a slide finishes or when setSlideOut
    /// starts one.
    /// </summary>
    float SlideTime;
    bool bSlideIn;
    bool bSlideOut;
    /// <summary>
    /// Only read by onPaint; while it is false the dark overlay is drawn behind the panel.
    /// </summary>
    bool bFirstCheck;

    /// <summary>
    /// Slots 0 and 1 hold the sound-on and sound-off pair, which share slot 1's position; slots 2
    /// and 3 stay empty, and 4 to 6 hold tutorial, reset and credit.
    /// </summary>
    public CtrlButton[] button = new CtrlButton[8];
    /// <summary>
    /// Both share slot 2's position, and addFacebookBtn keeps exactly one of them enabled and on
    /// screen.
    /// </summary>
    public CtrlButton[] btnAd = new CtrlButton[2]; // 광고 보기 0 : off 1 : on 
    public static bool rebuild = false;

    MSFont pMyPID;
    MSFont s;

    public int nFB;

    public CtrlOption() : base()
    {

    }

    /// <summary>
    /// Starts the slide-out on the next paint; SlideOut then ends by requesting scene 999.
    /// </summary>
    public void setSlideOut()
    {
        SlideTime = 0;
        bSlideOut = true;
    }

    /// <summary>
    /// Re-syncs the sound pair with OptionInfo: the button matching the current state sits in slot
    /// 1's place and the other is parked at (-1000, -1000).
    /// </summary>
    public void settingSound()
    {
        int btnPos = 0;

        if (OptionInfo.getInstance.IsSoundOn() == true)
        {
            button[btnPos + 1].setPos(-1000, -1000);
            button[btnPos].setPos(nOptionXpos[btnPos + 1], nOptionYpos[btnPos + 1]);
        }
        else
        {
            button[btnPos].setPos(-1000, -1000);
            button[btnPos + 1].setPos(nOptionXpos[btnPos + 1], nOptionYpos[btnPos + 1]);
        }
    }

    public override void prepare()
    {
        setBounds(0, 0, GameManager.ASW, GameManager.ASH);

        option_popup = new Image2D(def.IMAGE_COMMON, "option_back", true);

        int nBtnPos = 0;
        // btn_Sound_on
        {
            // Both sound buttons start at slot 1 and report 1001 and 1002, which
            // procBtnNotification passes on as scene numbers.
            button[nBtnPos] = new CtrlButton(nOptionXpos[nBtnPos + 1], nOptionYpos[nBtnPos + 1], new Image2D(def.IMAGE_COMMON, "sound_on", true));
            button[nBtnPos].setNotify(new CtrlNotify(this, 1001));
            addChild(button[nBtnPos]);
        }
        {
            button[nBtnPos + 1] = new CtrlButton(nOptionXpos[nBtnPos + 1], nOptionYpos[nBtnPos + 1], new Image2D(def.IMAGE_COMMON, "sound_off", true));
            button[nBtnPos + 1].setNotify(new CtrlNotify(this, 1002));
            addChild(button[nBtnPos + 1]);
        }
        // Same visibility rule as settingSound, applied once at build time.
        if (OptionInfo.getInstance.IsSoundOn() == true)
        {
            button[nBtnPos + 1].setPos(-1000, -1000);
            button[nBtnPos].setPos(nOptionXpos[nBtnPos + 1], nOptionYpos[nBtnPos + 1]);
        }
        else
        {
            button[nBtnPos].setPos(-1000, -1000);
            button[nBtnPos + 1].setPos(nOptionXpos[nBtnPos + 1], nOptionYpos[nBtnPos + 1]);
        }

        // Moves the index from 0 to 4, past the sound, ad and login slots that are placed
        // separately, so tutorial reports 1004, and reset and credit follow as 1005 and 1006.
        nBtnPos += 3;
        nBtnPos++;
        // btn_Tutorial
        {
            button[nBtnPos] = new CtrlButton(nOptionXpos[nBtnPos], nOptionYpos[nBtnPos], new Image2D(def.IMAGE_COMMON, "tutorial", true));
            button[nBtnPos].setNotify(new CtrlNotify(this, 1000 + nBtnPos));
            addChild(button[nBtnPos]);
        }
        nBtnPos++;
        // btn_Reset
        {
            button[nBtnPos] = new CtrlButton(nOptionXpos[nBtnPos], nOptionYpos[nBtnPos], new Image2D(def.IMAGE_COMMON, "reset", true));
            button[nBtnPos].setNotify(new CtrlNotify(this, 1000 + nBtnPos));
            addChild(button[nBtnPos]);
        }

        nBtnPos++;
        // btn_Credit
        {
            button[nBtnPos] = new CtrlButton(nOptionXpos[nBtnPos], nOptionYpos[nBtnPos], new Image2D(def.IMAGE_COMMON, "credit", true));
            button[nBtnPos].setNotify(new CtrlNotify(this, 1000 + nBtnPos));
            addChild(button[nBtnPos]);
        }

        // btn_BBS
        CtrlButton btn_bbs = null;
        // The BBS button uses a locale-specific image from set 23 and reports 77, which opens a
        // web page instead of changing scene.
        if (Locale.isKorea() == true)
        {
            btn_bbs = new CtrlButton(nOptionXpos[7], nOptionYpos[7], new Image2D(23, "bbs_ko", false));
        }
        else
        {
            btn_bbs = new CtrlButton(nOptionXpos[7], nOptionYpos[7], new Image2D(23, "bbs_else", false));
        }
        btn_bbs.setNotify(new CtrlNotify(this, 77));
        addChild(btn_bbs);

        addFacebookBtn();
        addGoogleBtn();

        Graphics2D.clear();
        // Resetting the slide state here makes every prepare start the panel off-screen at -300
        // and slide it in again.
        nSlideXpos = -300;
        nAddXpos = 0;
        bSlideOut = false;
        bSlideIn = true;
        bFirstCheck = false;

        Debug.Log("getMyPID() = " + StageInfo.getInstance.getMyPID());
        // The player number label is built once here and drawn below the button column in onPaint.
        pMyPID = new MSFont("NO." + StageInfo.getInstance.getMyPID());
        pMyPID.setScale(new Vector2(1.3f, 1.3f));
        pMyPID.setColor(0xFF90CCCC);
    }

    /// <summary>
    /// Drops any children whose CTRL_ID is 40 or 50 before adding the login button, which gets 40
    /// as setNotify's second argument; notification 40 is not handled specially, so it becomes
    /// scene 40.
    /// </summary>
    private void addGoogleBtn()
    {
        if (getChildByID(40) != null)
        {
            removeChild(getChildByID(40));
        }

        if (getChildByID(50) != null)
        {
            removeChild(getChildByID(50));
        }

        CtrlButton btn_googleLogin;
        btn_googleLogin = new CtrlButton(nOptionXpos[3], nOptionYpos[3], new Image2D(def.IMAGE_COMMON, "google_logout", true));
        btn_googleLogin.setNotify(new CtrlNotify(this, 40), 40);
        addChild(btn_googleLogin);
    }

    /// <summary>
    /// Creates the two video-ad buttons only once, then on every call shows the one matching
    /// MainApp.m_bVideoShow and disables the other, parking it at (3000, 3000). Example: with
    /// m_bVideoShow false, ad_off (ID 10) sits in slot 2, and tapping it turns the flag on.
    /// </summary>
    void addFacebookBtn()
    {
        if (btnAd[0] == null)
        {
            btnAd[0] = new CtrlButton(nOptionXpos[2], nOptionYpos[2], new Image2D(def.IMAGE_COMMON, "ad_off", true));
            btnAd[0].setNotify(new CtrlNotify(this, 10), 10);
            addChild(btnAd[0]);
        }

        if (btnAd[1] == null)
        {
            btnAd[1] = new CtrlButton(nOptionXpos[2], nOptionYpos[2], new Image2D(def.IMAGE_COMMON, "ad_on", true));
            btnAd[1].setNotify(new CtrlNotify(this, 20), 20);
            addChild(btnAd[1]);
        }

        if (MainApp.getInstance.m_bVideoShow == false)
        {
            btnAd[1].setDisable(true);
            btnAd[0].setDisable(false);
            btnAd[1].setPos(3000, 3000);
            btnAd[0].setPos(nOptionXpos[2], nOptionYpos[2]);
        }
        else
        {
            btnAd[0].setDisable(true);
            btnAd[1].setDisable(false);
            btnAd[0].setPos(3000, 3000);
            btnAd[1].setPos(nOptionXpos[2], nOptionYpos[2]);
        }
    }

    public override void release()
    {
        // Closes any open web view first, then removes the children and frees the image cache, the
        // backing image and the label.
        Ctrl.theMainApp.CloseWebview();

        if (s != null)
        {
            s.destroy();
        }
        s = null;

        removeAllChild();
        ci.release();
        ci = null;

        if (option_popup != null)
        {
            option_popup.destroy();
            option_popup = null;
        }

        if (pMyPID != null)
        {
            pMyPID.destroy();
            pMyPID = null;
        }
    }

    /// <summary>
    /// Advances SlideTime and asks GetMoveXpos for the offset from -300 toward 0, passing 0.2; an
    /// overshoot past 0 is clamped and ends the slide, and the offset is then applied to every
    /// child.
    /// </summary>
    public void SlideIn()
    {
        int TargetXpos = 0;

        SlideTime += Time.deltaTime;
        nAddXpos = BKUtility.getInstance.GetMoveXpos(nSlideXpos, TargetXpos, SlideTime, 0.2f);

        if (nAddXpos > TargetXpos)
        {
            nAddXpos = TargetXpos;
            bSlideIn = false;
            SlideTime = 0;
        }
        addXposAllChild(nAddXpos);
    }

    /// <summary>
    /// Mirror of SlideIn from 0 back to -300, passing 0.5; once the offset sits at -300 it fills
    /// the screen with color 0x00000000 at image depth and sets scene 999 to leave the options.
    /// </summary>
    public void SlideOut()
    {
        int TargetXpos = 0;

        SlideTime += Time.deltaTime;
        nAddXpos = BKUtility.getInstance.GetMoveXpos(TargetXpos, nSlideXpos, SlideTime, 0.5f);

        if (nAddXpos < nSlideXpos)
        {
            nAddXpos = nSlideXpos;
            bSlideOut = false;
            SlideTime = 0;
        }
        addXposAllChild(nAddXpos);

        if (nAddXpos == nSlideXpos)
        {
            Graphics2D.setZ(Image2D.depth);
            Graphics2D.setColor(0x00000000);
            Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);
            MainApp.getInstance.nScene = 999;
        }
    }

    public override void onPaint()
    {
        // The overlay is drawn before the slide step, so the panel drawn afterwards covers it.
        if (bFirstCheck == false)
        {
            Graphics2D.setColor(0x80000000);
            Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);
        }

        if (bSlideIn == true)
        {
            SlideIn();
        }

        if (bSlideOut == true)
        {
            SlideOut();
        }

        // The backing image follows the slide offset; its y is slot 0's 42 plus 14, which gives
        // 56.
        option_popup.draw(nOptionXpos[0] + nAddXpos, nOptionYpos[0] + 14);
        if (pMyPID != null)
        {
            // The label is centered at x 58 plus the offset and at y 458 + 76 = 534, below the BBS
            // button.
            pMyPID.drawString(nOptionXpos[0] + 58 + nAddXpos, nOptionYpos[7] + 76, exPlane.Anchor.MidCenter);
        }

        base.onPaint();

        // Runs after the children paint, so a pending notification is acted on at the end of the
        // frame.
        procBtnNotification();
    }

    /// <summary>
    /// Consumes the pending nNotificationID and resets it to -1 so it runs once; any ID not handled
    /// below, including 30 and the sound, tutorial, reset, credit and login IDs, becomes
    /// MainApp.nScene.
    /// </summary>
    private void procBtnNotification()
    {
        if (nNotificationID < 0)
            return;

        if (nNotificationID == 10) // val : 0 (VideoAD : Off)
        {
            // The flag check makes a repeated 10 do nothing; otherwise ads turn on, the visible
            // button swaps and 1 is saved.
            if (MainApp.getInstance.m_bVideoShow == false)
            {
                MainApp.getInstance.m_bVideoShow = true;
                addFacebookBtn();
                TStoreInAppManager.Instance.SaveViewFullAd(1);
            }
            nNotificationID = -1;
            return;
        }
        else if (nNotificationID == 20) // val : 1 (VideoAD : On)
        {
            if (MainApp.getInstance.m_bVideoShow == true)
            {
                MainApp.getInstance.m_bVideoShow = false;
                addFacebookBtn();
                TStoreInAppManager.Instance.SaveViewFullAd(0);
            }
            nNotificationID = -1;
            return;
        }
        else if(nNotificationID == 50)
        {
            nNotificationID = -1;
            return;
        }
        else if (nNotificationID == 30) // 페이스북 값 초기화
        {
            // Marks the value as changed, then falls through to switch to scene 30.
            PacketSyncInfo.getInstance.setChangeFB(true);
        } 
        else if (nNotificationID == 77)
        {
            Debug.Log("Locale = " + Locale.getLanguage());
            // Opens the page with one URL-safe Base64 parameter built from the fields 5, 0, the
            // player number, the getgpName value and the language, joined by backspace characters.
            Ctrl.theMainApp.CallWeb("http://bbs.example/MobileBBS/Login.asp?param=" + TextFile.StringToBase64URLSafe("5" + '\b' + '0' + '\b'
                + StageInfo.getInstance.getMyPID() + '\b'
                + PacketSyncInfo.getInstance.getgpName() + '\b'
                + Locale.getLanguage()));

            nNotificationID = -1;
            return;
        }

        MainApp.getInstance.nScene = nNotificationID;
        nNotificationID = -1;
    }

    public override bool onPressed(int px, int py)
    {
        // While a web view is open it takes every press; otherwise a press right of x 300 starts
        // the slide-out and is not passed on to the buttons.
        if (WebView.bShow)
        {
            return Ctrl.theMainApp.webView.onPressed(px, py);
        }
        else
        {
            if (px > 300)
            {
                setSlideOut();
                return true;
            }
        }
        return base.onPressed(px, py);
    }

    public override bool onDragged(int px, int py)
    {
        return base.onDragged(px, py);
    }

    public override bool onReleased(int px, int py)
    {
        if (WebView.bShow)
        {
            // A release that the web view accepts closes it, and the release is still passed on to
            // the children afterwards.
            if (Ctrl.theMainApp.webView.onReleased(px, py))
            {
                Ctrl.theMainApp.CloseWebview();
            }
        }
        return base.onReleased(px, py);
    }
}
