/*
 * Shows the end-of-game result popup for stage or network play. prepare updates win counts or AI
 * results, picks the win or lose image and sound, and adds the exit button, through Networkprepare
 * for network games. onPaint then dims the screen, runs the win and stage-clear particle effects
 * once each, paints the buttons, draws the popup art and result text, and passes any pending
 * notification to MainApp as the next scene. When a parent control is given, buttons are attached
 * through _addChild with that parent instead of to this scene.
 */
using UnityEngine;

public class CtrlResult : CtrlScene
{
    /// <summary>
    /// Set only by the two-argument constructor; when it is non-null, every button is attached
    /// through _addChild with it.
    /// </summary>
    Ctrl pCtrlParent;

    public Image2D popup_bg;
    public Image2D popup_title;
    public Image2D popup_result;
    public Image2D popup_result_bar;

    public Image2D img_level_gage_box;
    public Image2D img_level_prev_gage;
    public Image2D img_level_now_gage;

    /// <summary>
    /// Fixed at construction: win or loss, network game, and whether the other side left.
    /// </summary>
    bool m_bWin;
    bool m_bNetwork;
    bool m_bDisconnect;

    /// <summary>
    /// WinEff and StageClearEff are created in onPaint while their flags are set, and are destroyed
    /// with the flag cleared once they stop playing, so each plays only once.
    /// </summary>
    EffectParticle WinEff;
    public bool bWinAni;
    EffectParticle LevelUpEff;
    public bool bLevelUpAni;

    EffectParticle StageClearEff;
    public bool bStageClearAni;

    /// <summary>
    /// Level gauge values; prepare stores the gauge for the win count before this game, and
    /// Networklevelupprepare sets both to 100 at level 9999 or more.
    /// </summary>
    int nPrevLevelGage;
    int nAddLevelGage;

    /// <summary>
    /// Raise in pixels for the result bar and text: 10 in network layouts and 0 otherwise, so after
    /// a network game the bar sits at cy + 20*yScale - 10.
    /// </summary>
    int nAddYpos;

    MSFont LevelFont;
    MSFont IDFont;

    /// <summary>
    /// This form leaves m_bWin false, so the popup shows a loss.
    /// </summary>
    public CtrlResult()
        : base()
    {
        IDFont = null;
        LevelFont = null;
    }

    /// <summary>
    /// Standalone result whose buttons go directly into this scene.
    /// </summary>
    public CtrlResult(bool bWin, bool bNetwork = false, bool bDisconnect = false)
        : base()
    {
        IDFont = null;
        LevelFont = null;
        m_bWin = bWin;
        m_bNetwork = bNetwork;
        m_bDisconnect = bDisconnect;
    }

    /// <summary>
    /// Result whose buttons are attached to ctrlParent; the network and disconnect flags stay
    /// false.
    /// </summary>
    public CtrlResult(Ctrl ctrlParent, bool bWin)
        : base()
    {
        IDFont = null;
        LevelFont = null;
        pCtrlParent = ctrlParent;
        m_bWin = bWin;
    }

    /// <summary>
    /// Records 5 through UpdatePurchased, adds 5 passed through def.protectData to nCloverCount2,
    /// then saves the configuration.
    /// </summary>
    void refillSeed()
    {
        MainApp.getInstance.UpdatePurchased(5);
        MainApp.getInstance.nCloverCount2 += def.protectData(5L);

        MainApp.getInstance.saveConfiguration();
    }

    /// <summary>
    /// Builds the network buttons in a row at cy + 80 and prepares the level gauge images and font.
    /// With a disconnect, main (999) sits at cx - 230*xScale and share (898) 250 to its right;
    /// otherwise main is at cx - 260*xScale, with share 168 and rematch (800) 340 to its right, all
    /// scaled by xScale.
    /// </summary>
    public void Networklevelupprepare()
    {
        nAddYpos = 10;

        if (m_bDisconnect)
        {
            CtrlButton btn_tcoin = new CtrlButton(GameManager.cx - (int)(230 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "main_button", true));
            btn_tcoin.setNotify(new CtrlNotify(this, 999));
            btn_tcoin.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_tcoin);
            }
            else
            {
                _addChild(btn_tcoin, pCtrlParent);
            }
            CtrlButton btn_facebook = new CtrlButton(GameManager.cx - (int)(230 * GameManager.xScale) + (int)(250 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "facebook_share", true));
            btn_facebook.setNotify(new CtrlNotify(this, 898));
            btn_facebook.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_facebook);
            }
            else
            {
                _addChild(btn_facebook, pCtrlParent);
            }
        }
        else
        {
            CtrlButton btn_tcoin = new CtrlButton(GameManager.cx - (int)(260 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "main_button_2", true));
            btn_tcoin.setNotify(new CtrlNotify(this, 999));
            btn_tcoin.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_tcoin);
            }
            else
            {
                _addChild(btn_tcoin, pCtrlParent);
            }
            CtrlButton btn_refresh = new CtrlButton(GameManager.cx - (int)(260 * GameManager.xScale) + (int)(340 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "botton_rematch_2", true));
            btn_refresh.setNotify(new CtrlNotify(this, 800));
            btn_refresh.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_refresh);
            }
            else
            {
                _addChild(btn_refresh, pCtrlParent);
            }

            CtrlButton btn_facebook = new CtrlButton(GameManager.cx - (int)(260 * GameManager.xScale) + (int)(168 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "facebook_share_2", true));
            btn_facebook.setNotify(new CtrlNotify(this, 898));
            btn_facebook.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_facebook);
            }
            else
            {
                _addChild(btn_facebook, pCtrlParent);
            }
        }

        if (MainApp.getInstance.getMyLevel() >= 9999)
        {
            // 최대치 이상 도달
            nPrevLevelGage = 100;
            nAddLevelGage = 100;
        }

        // The font is kept across calls and only created when it is missing.
        if (LevelFont == null)
        {
            LevelFont = new MSFont(string.Empty);
            LevelFont.setScale(new Vector2(1.3f, 1.3f));
            LevelFont.setColor(0xFFFFFFFF);
        }

        img_level_gage_box = new Image2D(4, "gage_box", true);
        img_level_gage_box.setZ(1);
        img_level_prev_gage = new Image2D(4, "prev_gage", true);
        img_level_prev_gage.setZ(1);
        img_level_now_gage = new Image2D(4, "now_gage", true);
        img_level_now_gage.setZ(1);
    }

    public void Networkprepare()
    {
        // Both branches place only the main button (999) at cx - 105*xScale, the sum of -230 and
        // +125.
        nAddYpos = 10;

        if (m_bDisconnect)
        {
            // 혼자 남기에 다시 시작하기 버튼 없앰
            CtrlButton btn_tcoin = new CtrlButton(GameManager.cx - (int)(230 * GameManager.xScale) + (int)(125 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "main_button", true));
            btn_tcoin.setNotify(new CtrlNotify(this, 999));
            btn_tcoin.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_tcoin);
            }
            else
            {
                _addChild(btn_tcoin, pCtrlParent);
            }
        }
        else
        {
            CtrlButton btn_tcoin = new CtrlButton(GameManager.cx - (int)(230 * GameManager.xScale) + (int)(125 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "main_button", true));
            btn_tcoin.setNotify(new CtrlNotify(this, 999));
            btn_tcoin.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_tcoin);
            }
            else
            {
                _addChild(btn_tcoin, pCtrlParent);
            }
        }
    }
    
    public override void prepare()
    {
        setBounds(0, 0, GameManager.ASW, GameManager.ASH);

        // Clears the wall-post and reward flags so they start false for this result.
        PacketSyncInfo.getInstance.setFacebookWall(false);

        PacketSyncInfo.getInstance.setFBReward(false);

        bStageClearAni = false;

        if (m_bNetwork)
        {
            bLevelUpAni = false;
            // Read before the win count is incremented, so the gauge reflects the state before
            // this game.
            nPrevLevelGage = MainApp.getInstance.getLevelGage(MainApp.getInstance.nWinCount, false);

            if (m_bWin)
            {
                MainApp.getInstance.nWinCount++;

                // AI games also record the win or loss through MainApp.
                if (PacketSyncInfo.getInstance.IsAiMode())
                {
                    MainApp.getInstance.UpdateAIGameResult();
                }
            }
            else
            {
                if (PacketSyncInfo.getInstance.IsAiMode())
                {
                    MainApp.getInstance.UpdateAILossGameResult();
                }
            }
        }
        else if (PacketSyncInfo.getInstance.IsStageClearAni() == true)
        {
            // The stage-clear flag is consumed here, so the effect plays for this result only.
            bStageClearAni = true;
            PacketSyncInfo.getInstance.setStageClearAni(false);
        }

        // Network results use Networkprepare's button, while stage results get the same main
        // button at cx - 105*xScale directly.
        if (m_bNetwork)
        {
            Networkprepare();
        }
        else
        {
            CtrlButton btn_tcoin = new CtrlButton(GameManager.cx - (int)(230 * GameManager.xScale) + (int)(125 * GameManager.xScale), GameManager.cy + 80, new Image2D(4, "main_button", true));
            btn_tcoin.setNotify(new CtrlNotify(this, 999));
            btn_tcoin.setZ(1);
            if (pCtrlParent == null)
            {
                addChild(btn_tcoin);
            }
            else
            {
                _addChild(btn_tcoin, pCtrlParent);
            }
        }

        Graphics2D.setZ(1);
        popup_bg = new Image2D("popup");
        popup_bg.setZ(1);
        popup_title = new Image2D(4, "result", true);
        popup_title.setZ(1);
        popup_result_bar = new Image2D(4, "result_type_bar", true);
        popup_result_bar.setZ(1);

        // Created once and reused while this object lives; release destroys it.
        if (IDFont == null)
        {
            IDFont = new MSFont(string.Empty);
            IDFont.setScale(new Vector2(1.5f, 1.5f));
            IDFont.setColor(0xFFFFFFFF);
        }

        if (m_bWin)
        {
            popup_result = new Image2D(4, "win", true);
            popup_result.setZ(1);
            bWinAni = true;

            // The win sound is skipped when the stage-clear effect will run, because onPaint plays
            // the clear sound with that effect.
            if (bStageClearAni == false)
            {
                Ctrl.theSoundMgr.playFX(SoundManager.SND_WIN);
            }
        }
        else
        {
            popup_result = new Image2D(4, "lose", true);
            popup_result.setZ(1);
            bWinAni = false;

            Ctrl.theSoundMgr.playFX(SoundManager.SND_LOSE);
        }
    }

    public override void release()
    {
        // Removes the buttons, then destroys the fonts, images and any running effects, clearing
        // their flags.
        removeAllChild();

        if (IDFont != null)
        {
            IDFont.destroy();
        }
        IDFont = null;

        if (LevelFont != null)
        {
            LevelFont.destroy();
        }
        LevelFont = null;

        if (popup_bg != null)
        {
            popup_bg.destroy();
            popup_bg = null;
        }

        if (popup_title != null)
        {
            popup_title.destroy();
            popup_title = null;
        }

        if (popup_result != null)
        {
            popup_result.destroy();
            popup_result = null;
        }

        if (popup_result_bar != null)
        {
            popup_result_bar.destroy();
            popup_result_bar = null;
        }

        if (img_level_gage_box != null)
        {
            img_level_gage_box.destroy();
            img_level_gage_box = null;
        }

        if (img_level_prev_gage != null)
        {
            img_level_prev_gage.destroy();
            img_level_prev_gage = null;
        }

        if (img_level_now_gage != null)
        {
            img_level_now_gage.destroy();
            img_level_now_gage = null;
        }

        if (WinEff != null)
        {
            bWinAni = false;
            WinEff.destroy();
            WinEff = null;
        }

        if (StageClearEff != null)
        {
            bStageClearAni = false;
            StageClearEff.destroy();
            StageClearEff = null;
        }

        if (LevelUpEff != null)
        {
            bLevelUpAni = false;
            LevelUpEff.destroy();
            LevelUpEff = null;
        }
    }

    public override void onPaint()
    {
        // Dims the whole screen behind the popup every frame.
        Graphics2D.setColor(0x80000000);
        Graphics2D.fillRect(def.PAD_L, 0, GameManager.ASW, GameManager.ASH);

        if ((bWinAni) && (WinEff == null))
        {
            WinEff = new EffectParticle("win");
            WinEff.play(false);
        }

        if (WinEff != null)
        {
            if (WinEff.isPlay() == false)
            {
                bWinAni = false;
                WinEff.destroy();
                WinEff = null;
            }
        }

        // The stage-clear sound and effect start together on the first frame after prepare set the
        // flag.
        if (bStageClearAni == true && StageClearEff == null)
        {
            Ctrl.theSoundMgr.playFX(SoundManager.SND_CLEAR);
            StageClearEff = new EffectParticle("stage_clear");
            StageClearEff.play(false);
        }

        if (StageClearEff != null)
        {
            if (StageClearEff.isPlay() == false)
            {
                bStageClearAni = false;
                StageClearEff.destroy();
                StageClearEff = null;
            }
        }

        base.onPaint();

        // Art is centered on screen: the title 144 and the result image 60 scaled pixels above
        // center, the bar 20 below minus nAddYpos, and the background at center.
        popup_title.draw(GameManager.cx, GameManager.cy - (int)(144 * GameManager.yScale), exPlane.Anchor.MidCenter);
        popup_result.draw(GameManager.cx, GameManager.cy - (int)(60 * GameManager.yScale), exPlane.Anchor.MidCenter);
        popup_result_bar.draw(GameManager.cx, GameManager.cy + (int)(20 * GameManager.yScale) - nAddYpos, exPlane.Anchor.MidCenter);
        popup_bg.draw(GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter);

        // The text sits on the bar: a win by disconnect shows the disconnect message, otherwise
        // the player ID followed by the win or loss text.
        if (m_bWin)
        {
            if (m_bDisconnect)
            {
                IDFont.drawString(def.getString(defText.Type.OTHER_DISCONNECT_LOSE), GameManager.cx, GameManager.cy + (int)(20 * GameManager.yScale) - nAddYpos, exPlane.Anchor.MidCenter).setZ(0);
            }
            else
            {
                IDFont.drawString(StageInfo.getInstance.getMyID() + def.getString(defText.Type.WIN), GameManager.cx, GameManager.cy + (int)(20 * GameManager.yScale) - nAddYpos, exPlane.Anchor.MidCenter).setZ(0);
            }


        }
        else
        {
            IDFont.drawString(StageInfo.getInstance.getMyID() + def.getString(defText.Type.LOSS), GameManager.cx, GameManager.cy + (int)(20 * GameManager.yScale) - nAddYpos, exPlane.Anchor.MidCenter).setZ(0);
        }

        procBtnNotification();

    }

    /// <summary>
    /// IDs 999, 10 and 20 release the canvas before the scene change; every ID of 0 or above
    /// becomes MainApp.nScene and is reset to -1.
    /// </summary>
    private void procBtnNotification()
    {
        if (nNotificationID < 0)
            return;

        if (nNotificationID == 999
            || nNotificationID == 10
            || nNotificationID == 20)
        {
            Graphics2D.releaseCanvas();
        }

        MainApp.getInstance.nScene = nNotificationID;
        nNotificationID = -1;
    }
}
