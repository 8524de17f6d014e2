/*
 * Runs one two-seat card match scene, either against a remote peer or against a local computer
 * side (AI mode). A shared seed drives Shuffle and OnStartCardPosition, which give each seat 22
 * face-down deck cards and 4 hand cards, with two floor slots in the center. In network mode,
 * touches, deck draws and floor refills are sent with MainApp.net.Talk and take effect only when
 * the matching messages are received through NetCheck and OnNetMessage, some only after both peers
 * have reported, so both screens change in the same order. onPaint drives each frame: it handles
 * one queued message, runs the wait, miss and auto-refill timers, moves placed cards onto the
 * floor, and plays and clears the effects other methods flag. prepare sets the scene up,
 * ReStartGame tears a round down, and release frees everything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scene controller that overrides the CtrlScene lifecycle hooks prepare, onPaint, onPressed,
/// onDragged, onReleased and release; most state lives in fields shared between the network handler
/// and the per-frame paint loop.
/// </summary>
public class CtrlNetworkGame : CtrlScene
{
    public const int DF_MY_RING = 0;
    public const int DF_CARD_DECK = 1;
    public const int DF_COM_RING = 2;

    /// <summary>
    /// Base position of the bobbing push image drawn in onPaint while m_bPushDraw is set;
    /// DF_PUSH_XPOS also places the menu button at ASW - 120.
    /// </summary>
    public const int DF_PUSH_XPOS = 120;
    public const int DF_PUSH_YPOS = 370;

    public enum PLAYER_TYPE 		{LOCAL, REMOTE, NONE};
    /// <summary>
    /// OnOpponentQuit only reacts to GIVEUP and DICONNECT; QuitGame(QUIT_TYPE) sends the numeric
    /// value as the second message parameter.
    /// </summary>
    public enum QUIT_TYPE 			{NO_DIALOG=-1, GIVEUP=0, DICONNECT=1, NO_GAME, CHECKMATE,
                                     TIMEOUT, STALEMATE_NOMOVE, STALEMATE_IDLE, STALEMATE_NOARM};
    /// <summary>
    /// Each member's numeric value is sent as the message type through Talk and cast back in
    /// OnNetMessage, so both peers must use the same ordering; inserting a member shifts every
    /// later value (READY is 0, HAND_CARD_RESULT is 18).
    /// </summary>
    public enum MSG_TYPE
    {
        READY = 0,
        CARD_SHUFFLE,
        HAND_CARD_TOUCH,
        DECK_CARD,
        FLOOR_ADD_CARD,
        RESULT_POPUP,
        RE_READY,
        RE_GAME_REQUST,
        FORMATION,
        MOVEFOCUS,
        NEXTFOCUS,
        CLEARFOCUS,
        LEFTTIME,
        MOVE,
        QUIT,
        EXPIRED,
        SKIP_TURN,
        FLOOR_ANI_COMPLETE,
        HAND_CARD_RESULT,
    };

    /// <summary>
    /// Index 0 places the bell button and index 1 the deck button in OnStartCardPosition.
    /// </summary>
    public int[] nMainMenuXpos = new int[3] { 90, 890, 790 };
    public int[] nMainMenuYpos = new int[3] { 420, 496, 12 };

    public int nTest = 0;

    /// <summary>
    /// Index 0 positions the local player's name label, index 1 the opponent's.
    /// </summary>
    public int[] nPlayerIDXpos = new int[2] {882, 216};
    public int[] nPlayerIDYpos = new int[2] {422, 124};

    /// <summary>
    /// Positions of the country flag images; the win-level icons are drawn 38 px to the left of
    /// these.
    /// </summary>
    public int[] nPlayerLevelXpos = new int[2] { 876, 210 };
    public int[] nPlayerLevelYpos = new int[2] { 452, 154 };

    public static bool m_bOpenShowCard = false;
    /// <summary>
    /// Seat 0 belongs to the room master in network mode and to the local player in AI mode; seat 1
    /// to the other side. Created lazily in OnStartCardPosition and destroyed in ReStartGame and
    /// release.
    /// </summary>
    public Player2[] m_pPlayer = new Player2[2];

    /// <summary>
    /// Per-seat value passed to every Card of that seat; a non-master swaps the two entries on its
    /// first deal.
    /// </summary>
    public int[] nCardShowYpos = new int[2] { -131, 731 };

    /// <summary>
    /// Rows are seat indexes and columns hand slots 0 to 3. A non-master swaps the rows on its
    /// first deal, so its own seat 1 then uses y 450 and the local hand is drawn at the bottom on
    /// both screens.
    /// </summary>
    public int[,] nCardXpos = new int[,]{{308,418,528,638},{308,418,528,638}};
    public int[,] nCardYpos = new int[,]{{450,450,450,450},{20,20,20,20}};
    /// <summary>
    /// The two floor slot positions; the crab and miss effects are anchored 43 px right and 65 px
    /// below these.
    /// </summary>
    public int[] nCenterCardXpos = new int[2] { 368, 588 };
    public int[] nCenterCardYpos = new int[2] { 240, 240 };

    /// <summary>
    /// Index 0 is the local player's panel and index 1 the opponent's; CheckCount picks the index
    /// by GetPlayerMyIndex rather than by seat.
    /// </summary>
    public int[] nCountPanelXpos = new int[2] { 800, 108 };
    public int[] nCountPanelYpos = new int[2] { 246, 246 };
    private Image2D[] CountPanel = new Image2D[2];

    public bool bAniPlay = true;

    /// <summary>
    /// Per floor slot: ShowCard holds the crab effect after a fitting placement, ShowXCard the miss
    /// effect. DeckCard is per seat but only ever created for the local seat. Each bool flag is a
    /// request that onPaint consumes by creating the effect.
    /// </summary>
    EffectParticle[] ShowCard = new EffectParticle[2];
    public bool[] bShowCardAni = new bool[2];
    EffectParticle[] ShowXCard = new EffectParticle[2];
    public bool[] bShowXCardAni = new bool[2];
    EffectParticle[] DeckCard = new EffectParticle[2];
    public bool[] bDeckCardAni = new bool[2];

    /// <summary>
    /// Filled by Shuffle with 52 values; the first 26 are dealt to seat 0 and the next 26 to seat
    /// 1.
    /// </summary>
    public List<int> arrayCard = new List<int>();

    public NumberSprite[] m_pFloorCountNumber = new NumberSprite[2];
    MSFont[] idFont = new MSFont[2];
    Image2D[] levelFont = new Image2D[2];
    Image2D[] WinLevelIcon = new Image2D[2];
    /// <summary>
    /// Tables indexed [seat, hand slot] for the two-report HAND_CARD_RESULT handshake: the count of
    /// reports so far, and the values from the first report to compare with the second. Cleared
    /// after the second report and by CardInfoInit.
    /// </summary>
    public int[,] nHandCardCompleteCount = new int[2, 4];
    public int[,] nHandCardCompleteValue = new int[2, 4];
    public int[,] nHandCardValue = new int[2, 4];
    public int[,] nHandCardRID = new int[2, 4];

    /// <summary>
    /// Waiting text, drawn while m_bWaitText is set and destroyed by onPaint once the flag is
    /// cleared.
    /// </summary>
    protected MSFont fontReceiving = null;
    public bool m_bWaitText = false;
    public NumberSprite numDiamond;
    public bool m_bResultPopup = false;
    public bool m_bGameInDisconnect = false;
    public int nTestCount;

    /// <summary>
    /// Set in the constructor: true when the local RID is not the smallest RID. The room master
    /// sends the shuffle seed and sits at seat 0.
    /// </summary>
    public bool m_bRoomMaster;
    public int nMiniRID = 0;
    public int nOtherID;
    public int nTempCardKind;
    /// <summary>
    /// Result code for the current HAND_CARD_RESULT pair; 2 is the no-fit code also returned by
    /// CheckFloor, used when the two reports disagree.
    /// </summary>
    public int nHandCardResultState;

    public static bool m_bGameStart = false;
    /// <summary>
    /// Global touch lock, set while a deck draw, floor refill or result is pending; while it is
    /// set, NetCheck lets only a few message types through.
    /// </summary>
    public bool m_bHandCardTouch_Lock = false;

    /// <summary>
    /// Local hand lock, set on a network touch together with the touched card number and cleared by
    /// a matching HAND_CARD_RESULT.
    /// </summary>
    public bool m_bMyHandCardTouch_Lock = false;
    public int m_nMYHandCardTouch_Index = -1;
    /// <summary>
    /// Set when the local player sends DECK_CARD and cleared when that same DECK_CARD is received
    /// back with the local RID.
    /// </summary>
    public bool m_bMyDeckCardTouch_Lock = false;

    public bool m_bCardDraw = false;
    public bool m_bMyWin = false;

    private int nAnnoying = 0;
    private float tmInformTimer = 0;

    /// <summary>
    /// Seat types read by IsConnected and OnOpponentQuit; p1 and p2 supply the RIDs compared
    /// throughout the class.
    /// </summary>
    public static PLAYER_TYPE player1 = PLAYER_TYPE.NONE;
    public static PLAYER_TYPE player2 = PLAYER_TYPE.NONE;
    public static player p1;
    public static player p2;
    public static player pOther;

    /// <summary>
    /// Decremented once for each LEFTTIME message.
    /// </summary>
    private int nPingLever = 0;
    class VoiceMessage
    {
        public int idFrom;
        public byte[] pcm;
    }

    /// <summary>
    /// Holds the two floor cards; created once in OnStartCardPosition with the local seat index.
    /// </summary>
    public Floor m_pFloor = null;
    /// <summary>
    /// Hand slot recorded for a network deck draw and read back in onPaint; -1 means none was
    /// recorded and is logged.
    /// </summary>
    public int nCheckHandCardIndex = -1;

    /// <summary>
    /// Push image shown while m_bPushDraw is set, which happens when the local player's placement
    /// leaves that player's IsGameOver true; m_PushTime drives its 0.6 s bobbing cycle.
    /// </summary>
    private Image2D pushimg = null;
    private Image2D bettingimg = null;
    public float m_PushTime = 0.0f;
    private bool m_bPushDraw = false;

    public float NowTime;
    public NumberSprite m_pStageNumber;
    public Image2D m_pStageBackimg;
    /// <summary>
    /// Stage backdrop and number positions, computed in prepare so the backdrop is centered on
    /// GameManager.cx and cy.
    /// </summary>
    private float nStageBackXpos;
    private float nStageBackYpos;
    private float nStageBackNumXpos;
    private float nStageBackNumYpos;
    public float StageAniTime;
    private int nLastTurn = int.MaxValue;

    /// <summary>
    /// Values above 100 move the diamond number 4 px further left in onPaint.
    /// </summary>
    public static int nRoomBetting = 0;

    /// <summary>
    /// Works out which peer is room master. In network mode nMiniRID is the smaller of p1 and p2's
    /// RIDs; with RIDs 5 and 9, the peer whose RID is 9 becomes room master and nOtherID is set to
    /// 5.
    /// </summary>
    public CtrlNetworkGame()
    {
        m_bWaitText = false;
        m_bRoomMaster = false;
        nMiniRID = 0;
        m_bGameInDisconnect = false;
        nTest = 0;
        m_bOpenShowCard = false;
        InitHanCardTouchLock();
        // In AI mode both ids come from p1, so the local player is room master only when its RID
        // differs from p1.RID.
        if (PacketSyncInfo.getInstance.IsAiMode())
        {
            nMiniRID = p1.RID;
            nOtherID = p1.RID;
        }
        else
        {
            if (p1.RID > p2.RID)
                nMiniRID = p2.RID;
            else
                nMiniRID = p1.RID;

            if (MainApp.my.RID != p1.RID)
                nOtherID = p1.RID;
            else
                nOtherID = p2.RID;
        }
        // The peer that does not hold the smallest RID becomes master and treats the smallest RID
        // as its opponent, overwriting the earlier nOtherID.
        if (MainApp.my.RID != nMiniRID)
        {
            m_bRoomMaster = true;
            nOtherID = nMiniRID;
        }
    }

    private void InitMyDeckCardTouchLock()
    {
        m_bMyDeckCardTouch_Lock = false;
    }

    public void SetMyDeckCardTouchLock()
    {
        m_bMyDeckCardTouch_Lock = true;
    }

    public bool IsMyDeckCardTouchLock()
    {
        return m_bMyDeckCardTouch_Lock;
    }

    private void InitMyHanCardTouchLock()
    {
        m_bMyHandCardTouch_Lock = false;
        m_nMYHandCardTouch_Index = -1;
    }

    /// <summary>
    /// Stores the touched card's number (nCardNum), not the hand slot; HAND_CARD_RESULT compares it
    /// with its fourth parameter.
    /// </summary>
    public void SetMyHandCardTouchLock(int nIndex)
    {
        m_bMyHandCardTouch_Lock = true;
        m_nMYHandCardTouch_Index = nIndex;
    }

    public int getMyHandCardTouchLockIndex()
    {
        return m_nMYHandCardTouch_Index;
    }

    public bool IsMyHandCardLock()
    {
        return m_bMyHandCardTouch_Lock;
    }

    /// <summary>
    /// Clearing this global lock lets NetCheck deliver every message type again.
    /// </summary>
    private void InitHanCardTouchLock()
    {
        m_bHandCardTouch_Lock = false;
    }

    public void SetHandCardTouchLock()
    {
        m_bHandCardTouch_Lock = true;
    }

    public bool IsHandCardLock()
    {
        return m_bHandCardTouch_Lock;
    }

    /// <summary>
    /// Bounds check for hand slot and seat values taken from network messages before they index the
    /// tables; for example (3, 1) passes and (4, 0) fails, since there are 4 slots and 2 seats.
    /// </summary>
    private bool IsHandSlot(int nHandIndex, int nPlayerIndex)
    {
        return nPlayerIndex >= 0 && nPlayerIndex < m_pPlayer.Length &&
               nHandIndex >= 0 && nHandIndex < nHandCardCompleteCount.GetLength(1);
    }

    /// <summary>
    /// True only when one seat is local and the other remote, in either order.
    /// </summary>
    private bool IsConnected()
    {
        return (player1 == PLAYER_TYPE.LOCAL && player2 == PLAYER_TYPE.REMOTE) ||
               (player2 == PLAYER_TYPE.LOCAL && player1 == PLAYER_TYPE.REMOTE);
    }

    void ReportGameResult(bool bPlayer1Win, QUIT_TYPE type = QUIT_TYPE.NO_DIALOG)
    {
    }

    /// <summary>
    /// Only network games react. A GIVEUP reports the quitter's side as the loser; a DICONNECT
    /// counts only when the given RID belongs to a seat marked REMOTE.
    /// </summary>
    public void OnOpponentQuit(int RID, QUIT_TYPE nAction)
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
        {
            switch (nAction)
            {
                case QUIT_TYPE.GIVEUP:
                    {
                        if (p1.RID == RID)
                            ReportGameResult(false, nAction);
                        else
                            ReportGameResult(true, nAction);
                    }
                    break;
                case QUIT_TYPE.DICONNECT:
                    {
                        {
                            // When the remote side is seat 2, the first argument is true,
                            // reporting seat 1 as the winner.
                            if ((player1 == PLAYER_TYPE.REMOTE && p1.RID == RID) || (player2 == PLAYER_TYPE.REMOTE && p2.RID == RID))
                                ReportGameResult(player2 == PLAYER_TYPE.REMOTE, nAction);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Sends QUIT with the local RID only while the network reports a connection; AI games send
    /// nothing.
    /// </summary>
    public void QuitGame()
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
        {
            bool bConnected = IsConnected();
            if (MainApp.net.isConnected())
                MainApp.net.Talk((int)MSG_TYPE.QUIT, MainApp.my.RID, 0, 0, true);
        }
    }

    /// <summary>
    /// Sends QUIT regardless of connection state, with the quit reason as the second parameter.
    /// </summary>
    public void QuitGame(QUIT_TYPE nAction)
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
            MainApp.net.Talk((int)MSG_TYPE.QUIT, MainApp.my.RID, (int)nAction, 0, true);
    }


    /// <summary>
    /// Applies one received message. nParam1 to nParam3 follow the order of the arguments given to
    /// Talk by the sender, so changing a Talk call means changing the matching case here. Most
    /// gameplay cases are ignored once m_bResultPopup is set.
    /// </summary>
    public void OnNetMessage(csNetwork.typeNotify r)
    {
        try
        {
            switch ((MSG_TYPE)r.nNotifyType)
            {
                case MSG_TYPE.READY:
                    {
                        if (MainApp.my.RID != r.nParam1)
                        {

                        }
                        // READY is only counted before a deal starts; CARD_SHUFFLE resets the
                        // count to zero.
                        if (PacketSyncInfo.getInstance.IsShuffleSend() == false)
                        {
                            PacketSyncInfo.getInstance.IncrementReadyCount();
                            // When the second READY arrives, the room master picks a seed from 0
                            // to 999 and sends it, and both peers deal from that same seed when
                            // CARD_SHUFFLE arrives.
                            if (m_bRoomMaster && PacketSyncInfo.getInstance.getReadyCount() == 2 && PacketSyncInfo.getInstance.IsShuffleSend() == false)
                            {
                                int nRandomSeed = UnityEngine.Random.Range(0, 1000);

                                if (PacketSyncInfo.getInstance.IsAiMode() == false)
                                    MainApp.net.Talk((int)MSG_TYPE.CARD_SHUFFLE, nRandomSeed, 0, 0, true);
                            }
                            else if (PacketSyncInfo.getInstance.getReadyCount() == 2 && PacketSyncInfo.getInstance.IsShuffleSend() == false&& MainApp.my.RID != r.nParam1)
                            {
                                // The non-master answers the second READY, when it came from the
                                // other peer, with one more READY of its own.
                                InitReadySend();
                            }
                        }
                    }
                    break;
                case MSG_TYPE.RE_GAME_REQUST:
                    break;
                case MSG_TYPE.RE_READY:
                    break;
                case MSG_TYPE.CARD_SHUFFLE:
                    {
                        // Only the first CARD_SHUFFLE is applied; SetShuffle(true) makes later
                        // ones no-ops until RESULT_POPUP clears the flag.
                        if (PacketSyncInfo.getInstance.IsShuffleSend() == false)
                        {
                            PacketSyncInfo.getInstance.SetShuffle(true);
                            m_bResultPopup = false;
                            bool bFirstEnter = true;
                            // An nParam2 of 1 marks a repeat deal, so OnStartCardPosition keeps
                            // the already swapped layout instead of swapping it back.
                            if(r.nParam2 == 1)
                                bFirstEnter = false;

                            // Resetting the ready count also stops the show-open timeout that
                            // onPaint runs while a READY is counted.
                            PacketSyncInfo.getInstance.InitShowOpenTime();
                            PacketSyncInfo.getInstance.InitReadyCount();
                            OnStartCardPosition(r.nParam1, bFirstEnter);                            
                        }
                    }
                    break;
                case MSG_TYPE.HAND_CARD_RESULT:
                    {
                        // Both peers report the outcome of a touch for (slot nParam1, seat
                        // nParam2); the outcome is applied only when the second report arrives.
                        if (m_bResultPopup == false && IsHandSlot(r.nParam1, r.nParam2))
                        {
                            // Defaults to 2 (no fit), which is kept when the two reports disagree.
                            nHandCardResultState = 2;
                            // First report: store its result code, card number and RID for
                            // comparison with the second report.
                            nHandCardCompleteCount[r.nParam2, r.nParam1]++;
                            if (nHandCardCompleteCount[r.nParam2, r.nParam1] == 1)
                            {
                                nHandCardCompleteValue[r.nParam2, r.nParam1] = r.nParam3;
                                nHandCardValue[r.nParam2, r.nParam1] = r.nParam4;
                                nHandCardRID[r.nParam2, r.nParam1] = r.nParam5;
                            }
                            else if (nHandCardCompleteCount[r.nParam2, r.nParam1] == 2)
                            {
                                // Second report: if result and card match, identical RIDs mean
                                // only the local lock is released; different RIDs adopt the
                                // reported result code.
                                if (nHandCardCompleteValue[r.nParam2, r.nParam1] == r.nParam3 && nHandCardValue[r.nParam2, r.nParam1] == r.nParam4)
                                {
                                    if (nHandCardRID[r.nParam2, r.nParam1] == r.nParam5)
                                    {
                                        InitMyHanCardTouchLock();
                                    }
                                    else
                                    {
                                        nHandCardResultState = r.nParam3;
                                    }
                                }
                                // The slot is cleared after every second report, so a third report
                                // starts a new pair.
                                nHandCardCompleteCount[r.nParam2, r.nParam1] = 0;
                                nHandCardCompleteValue[r.nParam2, r.nParam1] = 0;
                                nHandCardValue[r.nParam2, r.nParam1] = 0;
                                nHandCardRID[r.nParam2, r.nParam1] = 0;
                                // Releases the local hand lock when this result is for the local
                                // seat and the card the player touched.
                                if (IsMyHandCardLock() && r.nParam2 == GetPlayerMyIndex() && getMyHandCardTouchLockIndex() == r.nParam4)
                                {
                                    InitMyHanCardTouchLock();
                                }
                                // The card is played only if the slot still holds one, using the
                                // agreed result code.
                                if (m_pPlayer[r.nParam2].m_pOpenCard[r.nParam1] != null)
                                {
                                    OnOpenCardProcess(r.nParam1, r.nParam2, nHandCardResultState);
                                }
                            }
                        }
                    }
                    break;
                case MSG_TYPE.HAND_CARD_TOUCH:
                    {
                        if (m_bResultPopup == false && IsHandSlot(r.nParam1, r.nParam2))
                        {
                            // nParam3 is the CheckFloor result computed by the touching peer, so
                            // both screens place the card where that peer saw it fit.
                            OnHandCardTouch(r.nParam1, r.nParam2, r.nParam3);
                        }
                    }
                    break;
                case MSG_TYPE.DECK_CARD:
                    {
                        // An echo of the local player's own DECK_CARD releases the deck lock.
                        if (IsMyDeckCardTouchLock() && r.nParam2 == MainApp.my.RID)
                        {
                            InitMyDeckCardTouchLock();
                        }
                        // nParam1 is the drawing seat and nParam3 the hand slot that receives the
                        // new card.
                        if ((r.nParam1 == 0 || r.nParam1 == 1) && IsHandSlot(r.nParam3, r.nParam1))
                        {
                            // The draw runs only if the seat still has deck cards and fewer than 4
                            // in hand; it locks touches until onPaint finishes the draw.
                            if (m_pPlayer[r.nParam1] != null && m_pPlayer[r.nParam1].m_pCloseCard.Count > 0 && m_pPlayer[r.nParam1].GetOpenCardCount() < 4 && m_bResultPopup == false)
                            {
                                SetHandCardTouchLock();
                                OnDeckNetworkCard(r.nParam1, r.nParam3);
                            }
                        }                 
                    }
                    break;
                case MSG_TYPE.FLOOR_ANI_COMPLETE:
                    {
                        if (m_bResultPopup == false)
                        {
                            // Both peers report; the floor animation ends only on the second
                            // report, and the hand lock is released with it.
                            nFloorAniCompleteCount++;
                            if (nFloorAniCompleteCount == 2)
                            {
                                bSendFloorAniComplete = false;
                                nFloorAniCompleteCount = 0;
                                OnFloorAniComplete();
                                InitHanCardTouchLock();
                            }
                        }
                    }
                    break;
                case MSG_TYPE.FLOOR_ADD_CARD:
                    {
                        if (m_bResultPopup == false)
                        {
                            // The floor is refilled only after both peers asked for it, so both
                            // screens refill in the same order.
                            nFloorCheckCount++;
                            if (nFloorCheckCount == 2)
                            {                                
                                nFloorCheckCount = 0;
                                SetHandCardTouchLock();
                                OnFloorAddCard();                                
                            }
                        }
                    }
                    break;
                case MSG_TYPE.RESULT_POPUP:
                    {
                        // Only the first RESULT_POPUP is applied; nParam1 is the sender's RID, so
                        // the peer that sent it is recorded as the winner.
                        if (m_bResultPopup == false)
                        {
                            PacketSyncInfo.getInstance.SetShuffle(false);
                            m_bResultPopup = true;
                            m_bGameStart = false;
                            OnResultPopup(r.nParam1);
                            SetHandCardTouchLock();     
                            PacketSyncInfo.getInstance.SetWinID(r.nParam1);
                        }
                    }
                    break;
                case MSG_TYPE.MOVEFOCUS:
                    {
                        break;
                    }
                case MSG_TYPE.NEXTFOCUS:
                    {
                        break;
                    }
                case MSG_TYPE.CLEARFOCUS:
                    {
                        break;
                    }
                case MSG_TYPE.MOVE:
                    {
                        
                    }
                    break;
                case MSG_TYPE.LEFTTIME:
                    {
                        // Each LEFTTIME message lowers this counter by one.
                        nPingLever--;
                    }
                    break;
                case MSG_TYPE.EXPIRED:
                    {
                        break;
                    }
                case MSG_TYPE.QUIT:
                    {
                        // The opponent left; gameOtherDisconnect receives whether a game was in
                        // progress.
                        MainApp.getInstance.gameOtherDisconnect(m_bGameStart);
                        m_bGameStart = false;
                    }
                    break;
                case MSG_TYPE.SKIP_TURN:
                    {
                        break;
                    }
            }
        }
        catch (NullReferenceException e)
        { }
    }

    /// <summary>
    /// Network mode reports -1 when the local player is p1 and +1 otherwise, ignoring RID; AI mode
    /// records a loss only when RID is p1's.
    /// </summary>
    public void elrotorGameResult2(int RID)
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
        {
            bool bPlayer1Wins = (p1.RID == MainApp.my.RID);
            int nWinLose = (bPlayer1Wins ? -1 : 1);
            MainApp.getInstance.UpdateGameResult(nWinLose);
        }
        else
        {
            bool bPlayer1Wins = (p1.RID == RID);
            int nWinLose = (bPlayer1Wins ? -1 : 1);
            if (nWinLose == -1)
            {
                MainApp.getInstance.UpdateAILossGameResult();
            }
        }
    }

    /// <summary>
    /// Network mode reports +1 when RID is p1's and -1 otherwise; AI mode records a loss only when
    /// the local player is not p1.
    /// </summary>
    public void elrotorGameResult(int RID)
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
        {
            bool bPlayer1Wins = (p1.RID == RID);
            int nWinLose = (bPlayer1Wins ? 1 : -1);
            MainApp.getInstance.UpdateGameResult(nWinLose);
        }
        else
        {
            bool bPlayer1Wins = (p1.RID == MainApp.my.RID);
            int nWinLose = (bPlayer1Wins ? 1 : -1);
            if (nWinLose == -1)
            {
                MainApp.getInstance.UpdateAILossGameResult();
            }
        }
    }

    /// <summary>
    /// Destroys every effect particle and clears its request flag, so none restarts on the next
    /// paint; clearing bReadyStartAni and bFloorNotStartAni also ends any start animation in
    /// progress.
    /// </summary>
    public void clearEffectAll()
    {
        for (int i = 0; i < 2; i++)
        {
            if (m_pPlayer[i] != null)
                m_pPlayer[i].clearEffectAll();

            if (DeckCard[i] != null)
            {
                DeckCard[i].destroy();
                DeckCard[i] = null;
            }
            if (ShowCard[i] != null)
            {
                bShowCardAni[i] = false;
                ShowCard[i].destroy();
                ShowCard[i] = null;
            }
            if (ShowXCard[i] != null)
            {
                bShowXCardAni[i] = false;
                ShowXCard[i].destroy();
                ShowXCard[i] = null;
            }
        }

        if (FloorCardMoveEff != null)
        {
            bFloorCardMoveAni = false;
            FloorCardMoveEff.destroy();
            FloorCardMoveEff = null;
        }
        if (WinEff != null)
        {
            bWinAni = false;
            WinEff.destroy();
            WinEff = null;
        }
        if (MissEff != null)
        {
            bMissAni = false;
            MissEff.destroy();
            MissEff = null;
        }
        if (ReadyStartEff != null)
        {
            bReadyStartAni = false;
            bFloorNotStartAni = false;
            ReadyStartEff.destroy();
            ReadyStartEff = null;
        }

    }

    /// <summary>
    /// Seat of the local player: always 0 in AI mode; in network mode 0 for the room master and 1
    /// otherwise.
    /// </summary>
    public int GetPlayerMyIndex()
    {
        int nPlayerIndex = 0;

        if (PacketSyncInfo.getInstance.IsAiMode())
        {

        }
        else
        {
            if (m_bRoomMaster == false)
            {
                nPlayerIndex = 1;
            }
        }

        return nPlayerIndex;
    }

    /// <summary>
    /// Mirror of GetPlayerMyIndex: always 1 in AI mode; in network mode 1 for the room master and 0
    /// otherwise.
    /// </summary>
    public int GetPlayerOtherIndex()
    {
        int nPlayerIndex = 1;

        if (PacketSyncInfo.getInstance.IsAiMode())
        {

        }
        else
        {
            if (m_bRoomMaster == false)
            {
                nPlayerIndex = 0;
            }
        }

        return nPlayerIndex;
    }

    /// <summary>
    /// Resets per-round animation flags, floor report counters and the handshake tables; number
    /// sprites are created once and only updated afterwards.
    /// </summary>
    public void CardInfoInit()
    {
        StageAniTime = 0.0f;
        m_bMyWin = false;
        for (int i = 0;i < 2;i++)
        {
            bDeckCardAni[i] = false;
            bShowXCardAni[i] = false;
            bShowCardAni[i] = false;
        }
        m_bPushDraw = false;   
        bFloorCardMoveAni = false;     
        if (m_pStageNumber == null)
            m_pStageNumber = new NumberSprite(18, StageInfo.getInstance.GetNowStage(), 10, false);
        else
            m_pStageNumber.setNum(StageInfo.getInstance.GetNowStage());
        if (m_pFloorCountNumber[0] == null)
        {
            m_pFloorCountNumber[0] = new NumberSprite(18, 9, 10, false);
            m_pFloorCountNumber[1] = new NumberSprite(18, 9, 10, false);
        }

        nFloorCheckCount = 0;
        nFloorAniCompleteCount = 0;

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                nHandCardCompleteCount[i, j] = 0;
                nHandCardCompleteValue[i, j] = 0;
                nHandCardValue[i, j] = 0;
                nHandCardRID[i, j] = 0;
            }
        }
    }

    /// <summary>
    /// Network only; nothing changes locally until the RESULT_POPUP is received, at which point the
    /// sender's RID becomes the winner on both screens.
    /// </summary>
    public void SendResult()
    {
        if (m_bResultPopup == false)
        {
            if (PacketSyncInfo.getInstance.IsAiMode() == false)
            {
                MainApp.net.Talk((int)MSG_TYPE.RESULT_POPUP, MainApp.my.RID, 0, 0, true);
            }
        }
    }

    /// <summary>
    /// Builds a deterministic 52-entry deck from the seed: values 1 to 26 in random order, then 27
    /// to 52, so seat 0 gets only 1 to 26 and seat 1 only 27 to 52. Repeated draws are rejected, so
    /// the loop runs until each value has been added once.
    /// </summary>
    public void Shuffle(int nRandomSeed)
    {
        arrayCard.Clear();
        int i = 0;
        int iMax = 26;
        // Sets Unity's global generator, so both peers produce the same order from the same seed,
        // and any later Random call in the game follows this seeded sequence.
        UnityEngine.Random.seed = nRandomSeed;
        while (i < iMax)
        {
            // Range with int arguments excludes the upper bound, so r is 0 to 25 and becomes 1 to
            // 26.
            int r = UnityEngine.Random.Range(0, iMax);
            r = r + 1;
            if (!arrayCard.Contains(r))
            {
                arrayCard.Add(r);
                i++;
            }

        }
        while (i < iMax * 2)
        {
            // Range(26, 52) gives 26 to 51, which becomes 27 to 52.
            int r = UnityEngine.Random.Range(iMax, iMax * 2);
            r = r + 1;
            if (!arrayCard.Contains(r))
            {
                arrayCard.Add(r);
                i++;
            }
        }
    }

	public override void prepare()
	{
		// TStore in_app 3.0 added
		TStoreInAppManager.Instance.hideAdMobTopBanner();

        if (PacketSyncInfo.getInstance.IsAiMode())
        {

        }
        else
        {
            MainApp.getInstance.UpdateGetGooglePlusOtherRID(StageInfo.getInstance.getOtherPID());     
        }
        bReadyStartAni = false;
        bFloorNotStartAni = false;
        bSendFloorAniComplete = false;
        bWinAni = false;
        bMissAni = false;

        NowTime = 0;
        bAniPlay = true;
		// Covers the whole design screen, so every touch reaches onPressed.
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);
        InitMyHanCardTouchLock();
        InitMyDeckCardTouchLock();
        m_pStageBackimg = null;
        m_pStageNumber = null;
        m_pStageBackimg = new Image2D(3, "stage", true);
        // Centers the backdrop: with a 400 px wide image, the x position is GameManager.cx - 200.
        nStageBackXpos = GameManager.cx - m_pStageBackimg.getWidth() / 2.0f;
        nStageBackYpos = GameManager.cy - m_pStageBackimg.getHeight() / 2.0f;
        nStageBackNumXpos = GameManager.cx - 48;
        nStageBackNumYpos = GameManager.cy - 65;
        CardInfoInit();


        // AI mode deals right away with a local random seed; bFirstEnter is false, so no layout
        // swap is done.
        if (PacketSyncInfo.getInstance.IsAiMode())
        {
            if (PacketSyncInfo.getInstance.IsShuffleSend() == false)
            {
                PacketSyncInfo.getInstance.SetShuffle(true);
                m_bResultPopup = false;
                bool bFirstEnter = false;
                int nRandomSeed = UnityEngine.Random.Range(0, 1000);
                PacketSyncInfo.getInstance.InitShowOpenTime();
                PacketSyncInfo.getInstance.InitReadyCount();
                OnStartCardPosition(nRandomSeed, bFirstEnter);
            }
        }

        // Network mode shows the waiting text and sends READY; the deal happens later, when
        // CARD_SHUFFLE is received.
        if (PacketSyncInfo.getInstance.IsAiMode())
        {
            PacketSyncInfo.getInstance.setNetworkComplete(true);
        }
        else
        {
            m_bWaitText = true;
            fontReceiving = new MSFont(def.getString(defText.Type.GAME_WATING));
            PacketSyncInfo.getInstance.setNetworkComplete(true);
            InitReadySend();
        }

		// TStore in_app 3.0 added
		TStoreInAppManager.Instance.GP_loadInsertAd();
    }

    /// <summary>
    /// Starts another AI round with a new random seed, guarded by the shuffle flag like prepare.
    /// </summary>
    public void ReAiMode()
    {
        if (PacketSyncInfo.getInstance.IsAiMode())
        {
            if (PacketSyncInfo.getInstance.IsShuffleSend() == false)
            {
                PacketSyncInfo.getInstance.SetShuffle(true);
                m_bResultPopup = false;
                bool bFirstEnter = false;
                int nRandomSeed = UnityEngine.Random.Range(0, 1000);
                PacketSyncInfo.getInstance.InitShowOpenTime();
                PacketSyncInfo.getInstance.InitReadyCount();
                OnStartCardPosition(nRandomSeed, bFirstEnter);
                PacketSyncInfo.getInstance.setNetworkComplete(true);
            }
        }
    }
    
    public void InitReadySend()
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
            MainApp.net.Talk((int)MSG_TYPE.READY, MainApp.my.RID, 0, 0, true);
    }

    public void ReGameSend()
    {
    }

    /// <summary>
    /// Sends RE_READY after releasing the touch lock; OnNetMessage takes no action on RE_READY.
    /// </summary>
    public void ReadySend()
    {
        if (PacketSyncInfo.getInstance.IsAiMode() == false)
        {
            InitHanCardTouchLock();
            MainApp.net.Talk((int)MSG_TYPE.RE_READY, MainApp.my.RID, 0, 0, true);
        }
    }

    /// <summary>
    /// Counters of FLOOR_ADD_CARD and FLOOR_ANI_COMPLETE reports; each acts at 2 and resets to 0.
    /// </summary>
    public bool bSendFloorAniComplete = false;
    public int nFloorCheckCount = 0;
    public int nFloorAniCompleteCount = 0;
    /// <summary>
    /// Deals a round from the seed and builds the scene's buttons, labels and panels. Call it only
    /// once per round, with the players already torn down by ReStartGame when repeating; existing
    /// players are reused and get more cards.
    /// </summary>
    public void OnStartCardPosition(int nRandomSeed, bool bFirstEnter = true)
    {
        if (PacketSyncInfo.getInstance.IsAiMode())
        {

        }
        else
        {
            MainApp.getInstance.m_bMyImageDownLoad = true;
        }

        m_bOpenShowCard = false;
        m_bResultPopup = false;
        Shuffle(nRandomSeed);

        // A non-master's first deal swaps the two seats' layout rows, so its own seat 1 is drawn
        // at the bottom like the master's seat 0.
        if (m_bRoomMaster == false && bFirstEnter == true)
        {
            int nTemp = 0;
            nTemp = nCardShowYpos[0];
            nCardShowYpos[0] = nCardShowYpos[1];
            nCardShowYpos[1] = nTemp;
            for (int i = 0; i < 4; i++)
            {   
                nTemp = nCardXpos[0, i];
                nCardXpos[0, i] = nCardXpos[1, i];
                nCardXpos[1, i] = nTemp;
                nTemp = nCardYpos[0, i];
                nCardYpos[0, i] = nCardYpos[1, i];
                nCardYpos[1, i] = nTemp;
            }

        }

        int nIndex = 0;
        for (int i = 0; i < 2; i++)
        {
            // The local seat uses the local card kind and the other seat the opponent's, which is
            // shown on its cards.
            if (m_pPlayer[i] == null)
            {
                if (i == GetPlayerMyIndex())
                    m_pPlayer[i] = new Player2(i, m_bRoomMaster, MainApp.getInstance.nCardKind);
                else
                    m_pPlayer[i] = new Player2(i, m_bRoomMaster, PacketSyncInfo.getInstance.getOtherIntCardKind());
            }
        }

        // For each seat, cards 0 to 21 go to the face-down deck and cards 22 to 25 fill hand slots
        // 0 to 3 in order.
        for (int i = 0; i < 26; i++)
        {
            nTempCardKind = m_pPlayer[0].m_nCardKind;
            if (i >= 22)
                m_pPlayer[0].AddOpenCard(new Card(arrayCard[nIndex++], nCardXpos[0, i - 22], nCardYpos[0, i - 22], false, 0, nCardShowYpos[0],0, nTempCardKind));
            else
            {
                // The local seat's deck sits at x 970 stacked upward from y 496 (card 21 at 496 -
                // 16 * 21 = 160), and the opponent's at x -70 stacked downward from y 10.
                if (m_bRoomMaster == true)
                {
                    m_pPlayer[0].AddCloseCard(new Card(arrayCard[nIndex++], 970, 496 - 16 * i, true, 0, nCardShowYpos[0],0, nTempCardKind));
                }
                else
                {
                    m_pPlayer[0].AddCloseCard(new Card(arrayCard[nIndex++], -70, 10 + 16 * i, true, 0, nCardShowYpos[0],0, nTempCardKind));
                }
            }
        }

        for (int i = 0; i < 26; i++)
        {
            nTempCardKind = m_pPlayer[1].m_nCardKind;
            if (i >= 22)
                m_pPlayer[1].AddOpenCard(new Card(arrayCard[nIndex++], nCardXpos[1, i - 22], nCardYpos[1, i - 22], false, 1, nCardShowYpos[1],0, nTempCardKind));
            else
            {
                if (m_bRoomMaster == true)
                {
                    m_pPlayer[1].AddCloseCard(new Card(arrayCard[nIndex++], -70, 10 + 16 * i, true, 1, nCardShowYpos[1],0, nTempCardKind));
                }
                else
                {
                    m_pPlayer[1].AddCloseCard(new Card(arrayCard[nIndex++], 970, 496 - 16 * i, true, 1, nCardShowYpos[1],0, nTempCardKind));                    
                }
            }
        }

        for (int i = 0; i < 2; i++)
        {
            m_pPlayer[i].Init();
        }       

        // The floor is created once, with the local seat index, and handed to both players below.
        if (m_pFloor == null)
            m_pFloor = new Floor(GetPlayerMyIndex());

        AddFirstFloorCard();

        // Cards stay on their backs until the ready-start animation ends in StageAnidraw, which
        // calls setBack(false).
        setBack(true);

        for (int i = 0;i < 2;i++)
        {
            m_pPlayer[i].setFloorCard(m_pFloor);
        }
        CtrlButton btn = new CtrlButton(nMainMenuXpos[0], nMainMenuYpos[0], new Image2D(3, "bell_normal", true));
        btn.setNotify(new CtrlNotify(this, MainApp.eState.EN_VOICE));
        btn.setHighlightImage(new Image2D(3, "bell_heat", true));
        addChild(btn);

        CtrlButton btn2;
        // Card kind 0 uses the plain deck image; other kinds append the two-digit kind, such as
        // card_deck_03 for kind 3.
        if (MainApp.getInstance.nCardKind == 0)
        {
            btn2 = new CtrlButton(nMainMenuXpos[1], nMainMenuYpos[1], new Image2D(3, "card_deck", true));
        }
        else
        {
            btn2 = new CtrlButton(nMainMenuXpos[1], nMainMenuYpos[1], new Image2D(3, "card_deck_0"+ MainApp.getInstance.nCardKind, true));
        }
        btn2.setNotify(new CtrlNotify(this, MainApp.eState.EN_PICTURELOT));
        addChild(btn2);

        CtrlButton btn3 = new CtrlButton(GameManager.ASW - DF_PUSH_XPOS, 6, new Image2D(3, "menu", true));
        btn3.setNotify(new CtrlNotify(this, MainApp.eState.EN_MENU));
        addChild(btn3);

        if (pushimg != null)
            pushimg.destroy();
        pushimg = new Image2D(3, "push", true);
        m_bPushDraw = false;

        if (bettingimg != null)
            bettingimg.destroy();
        bettingimg = new Image2D(def.IMAGE_COMMON, "gamein_batting", true);

        for (int i = 0; i < 2; i++)
        {
            if (idFont[i] == null)
            {
                idFont[i] = new MSFont(string.Empty);
                idFont[i].setScale(new Vector2(1.3f, 1.3f));
                idFont[i].setColor(0xffffffff);
            }
        }

        if (CountPanel[0] == null)
        {
            CountPanel[0] = new Image2D(5, "countdown", false);
            CountPanel[1] = new Image2D(5, "countdown", false);
        }

        if (levelFont[0] == null)
        {
            levelFont[0] = new Image2D(7, MainApp.getInstance.strContryCode, false);
            levelFont[1] = new Image2D(7, PacketSyncInfo.getInstance.getOtherLOC(), false);
        }

        // Level icons exist only when the level value is above 0 and use that value minus 1 as the
        // image name.
        if (WinLevelIcon[0] == null&& MainApp.getInstance.nLVIcon > 0 )
        {
            WinLevelIcon[0] = new Image2D(23, "" + (MainApp.getInstance.nLVIcon - 1), false);
        }
        if (WinLevelIcon[1] == null && Convert.ToInt32(PacketSyncInfo.getInstance.getOtherLVIcon()) > 0)
        {
            WinLevelIcon[1] = new Image2D(23, "" + (Convert.ToInt32(PacketSyncInfo.getInstance.getOtherLVIcon()) - 1), false);
        }
        // The local name comes from the other profile source when IsFbData is set; the opponent's
        // name falls back to getgpOtherName when getOtherID is empty.
        if (PacketSyncInfo.getInstance.IsFbData())
        {
            if (PacketSyncInfo.getInstance.getfbname() != string.Empty)
            {
                idFont[0].drawString(PacketSyncInfo.getInstance.getfbname(), nPlayerIDXpos[0], nPlayerIDYpos[0], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
            }
        }
        else
        {
            if (StageInfo.getInstance.getMyID() != string.Empty)
            {
                idFont[0].drawString(StageInfo.getInstance.getMyID(), nPlayerIDXpos[0], nPlayerIDYpos[0], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
            }
        }
        if (StageInfo.getInstance.getOtherID() != string.Empty)
        {
            idFont[1].drawString(StageInfo.getInstance.getOtherID(), nPlayerIDXpos[1], nPlayerIDYpos[1], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
        }
        else
        {
            if(PacketSyncInfo.getInstance.getgpOtherName() != string.Empty)
            { 
                idFont[1].drawString(PacketSyncInfo.getInstance.getgpOtherName(), nPlayerIDXpos[1], nPlayerIDYpos[1], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
            }
        }           
        
        if (numDiamond != null)
            numDiamond.destroy();
        numDiamond = null;
        numDiamond = new NumberSprite(17, -1, 12, true);


        // Enables the full drawing branch of onPaint and starts the ready-start animation, which
        // blocks touches until it ends.
        m_bCardDraw = true;
        PacketSyncInfo.getInstance.InitWaitTime();
        bReadyStartAni = true;
        m_bWaitText = false;

        // Sets nScene and nLastScene to 1 whenever either differs.
        if (MainApp.getInstance.nScene != 1 || MainApp.getInstance.nLastScene != 1)
        {
            MainApp.getInstance.nScene = 1;
            MainApp.getInstance.nLastScene = 1;
        }

        // Takes the bet from the diamond balance, or the whole balance when it is short: with a
        // bet of 50 and 30 diamonds, UpdateDollar receives -30 and the count becomes 0.
        if (OptionInfo.getInstance.getBetting() > 0)
        {
            if (MainApp.getInstance.nDiamondCount >= OptionInfo.getInstance.getBetting())
            {
                MainApp.getInstance.UpdateDollar(OptionInfo.getInstance.getBetting() * -1);
                MainApp.getInstance.nDiamondCount -= OptionInfo.getInstance.getBetting();
            }
            else
            {
                MainApp.getInstance.UpdateDollar((int)MainApp.getInstance.nDiamondCount * -1);
                MainApp.getInstance.nDiamondCount = 0;

            }
        }
    }

    /// <summary>
    /// Applies the same back-side flag to both players and the floor.
    /// </summary>
    public void setBack(bool bBack2)
    {
        for (int i = 0; i < 2; i++)
        {
            if (m_pPlayer[i] != null)
                m_pPlayer[i].setBack(bBack2);
        }
        if (m_pFloor != null)
            m_pFloor.setBack(bBack2);
    }

    public void GameInMenuShow()
    {
        this.addChild(new CtrlGameInMenu(this));
    }

    /// <summary>
    /// Tears the round down to an empty scene with only the waiting text, shown in network mode;
    /// the next deal rebuilds players, floor, buttons and images.
    /// </summary>
    public void ReStartGame()
    {
        for (int i = 0;i < 2;i++)
        {
            if (m_pPlayer[i] != null)
            {
                m_pPlayer[i].destroy();
                m_pPlayer[i] = null;
            }
        }
        if (m_pFloor != null)
        {
            m_pFloor.destroy();
            m_pFloor = null;
        }
        m_bCardDraw = false;
        InitHanCardTouchLock();
        m_bPushDraw = false; 
        removeAllChild();
        if (pushimg != null)
        {
            pushimg.destroy();
            pushimg = null;
        }
        CardInfoInit();

        int nRandomSeed = 0;
        if (fontReceiving != null)
        {
            fontReceiving.destroy();
            fontReceiving = null;
        }
        fontReceiving = new MSFont(def.getString(defText.Type.GAME_WATING));

        if(PacketSyncInfo.getInstance.IsAiMode())
        { 
            m_bWaitText = false;
        }
        else
        { 
            m_bWaitText = true;
        }
    }
    
    /// <summary>
    /// Returns true once per setting of m_bPushDraw and clears it, which also stops the push
    /// animation.
    /// </summary>
    public bool IsGameOverCheck()
    {
        if (m_bPushDraw)
            {
                m_bPushDraw = false;
                return true;

            }
        return false;
    }

    public void cardAniInit()
    {
        NowTime = 0.0f;
    }

    /// <summary>
    /// Frees every resource created in prepare and OnStartCardPosition; the font and icon arrays
    /// are set to null, so onPaint must not run after this.
    /// </summary>
    public override void release()
    {
        PacketSyncInfo.getInstance.setNetworkComplete(false);

        // Discards queued network messages so none carries over into the next scene.
        MainApp.getInstance.InitNetMsgs();


        if (numDiamond != null)
            numDiamond.destroy();
        numDiamond = null;

        for (int j = 0; j < 2; j++)
        {
            if (idFont[j] != null)
                idFont[j].destroy();
        }
        idFont = null;

        for (int j = 0; j < 2; j++)
        {
            if (levelFont[j] != null)
                levelFont[j].destroy();
        }
        levelFont = null;
        for (int j = 0; j < 2; j++)
        {
            if (WinLevelIcon[j] != null)
                WinLevelIcon[j].destroy();
        }
        WinLevelIcon = null;

        for (int j = 0; j < 2; j++)
        {
            if (CountPanel[j] != null)
                CountPanel[j].destroy();
        }
        CountPanel = null;

        for (int i = 0; i < 2; i++)
        {
            if (m_pPlayer[i] != null)
            {
                m_pPlayer[i].destroy();
                m_pPlayer[i] = null;
            }
        }
        if (m_pFloor != null)
        {
            m_pFloor.destroy();
            m_pFloor = null;
        }
        removeAllChild();
        Graphics2D.release();
        if (bettingimg != null)
        {
            bettingimg.destroy();
            bettingimg = null;
        }
        if (pushimg != null)
        {
            pushimg.destroy();
            pushimg = null;
        }
        for (int i = 0; i < 2; i++)
        {
            if (m_pFloorCountNumber[i] != null)
            {
                m_pFloorCountNumber[i].destroy();
                m_pFloorCountNumber[i] = null;
            }
        }
        if (m_pStageNumber != null)
        {
            m_pStageNumber.destroy();
            m_pStageNumber = null;
        }
        if (m_pStageBackimg != null)
        {
            m_pStageBackimg.destroy();
            m_pStageBackimg = null;
        }
        if (fontReceiving != null)
        {
            fontReceiving.destroy();
        }
        fontReceiving = null;

        clearEffectAll();
    }

    /// <summary>
    /// Asks for a deck card for the local seat when it has deck cards and fewer than 4 in hand: AI
    /// mode draws at once, network mode sends DECK_CARD with the first empty hand slot.
    /// </summary>
    public void BringDeckCard()
    {
        if (m_pPlayer[GetPlayerMyIndex()].m_pCloseCard.Count > 0 && m_pPlayer[GetPlayerMyIndex()].GetOpenCardCount() < 4 && m_bResultPopup == false)
        {
            if (PacketSyncInfo.getInstance.IsAiMode())
            {
                OnDeckCard(GetPlayerMyIndex());
            }
            else
            {
                SetMyDeckCardTouchLock();
                // The deck lock is set even when no empty slot is found and nothing is sent.
                if (m_pPlayer[GetPlayerMyIndex()].getHandCardEmptyIndex() >= 0)
                {
                    MainApp.net.Talk((int) MSG_TYPE.DECK_CARD, GetPlayerMyIndex(), MainApp.my.RID, 
                        m_pPlayer[GetPlayerMyIndex()].getHandCardEmptyIndex(), 0, true);
                }
            }
        }
    }

    /// <summary>
    /// True when neither given card value (only values above 0 are checked) is adjacent by
    /// CheckCard to any hand card of either seat.
    /// </summary>
    public bool IsCloseOpenCorrectCard(int nCloseCard1, int nCloseCard2)
    {
        bool bReturn = false;
        int[] nCloseCheckCard = new int[2];
        nCloseCheckCard[0] = nCloseCard1;
        nCloseCheckCard[1] = nCloseCard2;

        for (int i = 0; i < 2; i++)
        {
            for (int i2 = 0; i2 < 4; i2++)
            {
                if (m_pPlayer[i].m_pOpenCard[i2] != null)
                {
                    for (int k = 0; k < 2; k++)
                    {
                        if (nCloseCheckCard[k] > 0 && CheckCard(nCloseCheckCard[k], m_pPlayer[i].m_pOpenCard[i2].idx))
                        {
                            return bReturn;
                        }
                    }
                }
            }
        }
        bReturn = true;
        return bReturn;
    }

    /// <summary>
    /// True when both floor slots hold a card and no seat can play. A seat with 4 hand cards blocks
    /// only if one fits a floor card; a seat with fewer blocks while it still has deck cards or if
    /// one of its hand cards fits.
    /// </summary>
    public bool IsCheckNoCorrectCard()
    {
        bool bReturn = false;
        if (m_pFloor.GetCardNumber(0) == 0 || m_pFloor.GetCardNumber(1) == 0)
        {
            return bReturn;
        }
        for (int i = 0; i < 2; i++)
        {
            if (m_pPlayer[i].GetOpenCardCount() == 4)
            {
                for (int i2 = 0; i2 < 4; i2++)
                {
                    if (m_pPlayer[i].m_pOpenCard[i2] != null)
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            if (m_pFloor.GetCardNumber(k) > 0 && CheckCard(m_pFloor.GetCardNumber(k), m_pPlayer[i].m_pOpenCard[i2].idx))
                            {
                                return bReturn;
                            }
                        }
                    }
                }
            }
            else
            {
                if (m_pPlayer[i].m_pCloseCard.Count > 0)
                {
                    return bReturn;
                }
                for (int i2 = 0; i2 < 4; i2++)
                {
                    if (m_pPlayer[i].m_pOpenCard[i2] != null)
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            if (m_pFloor.GetCardNumber(k) > 0 && CheckCard(m_pFloor.GetCardNumber(k), m_pPlayer[i].m_pOpenCard[i2].idx))
                            {
                                return bReturn;
                            }
                        }
                    }
                }
            }
        }
        bReturn = true;
        return bReturn;
    }

    public void AddFirstFloorCard()
    {
    }

    /// <summary>
    /// When both seats still have deck cards, moves the top card of each seat's deck to its own
    /// floor slot (seat 0 to slot 0, seat 1 to slot 1).
    /// </summary>
    public void AddFloorCard()
    {
        int c = 0;
        int k = 0;
        int[] nCloseCheckCard = new int[2];
        if (m_pPlayer[0].m_pCloseCard.Count > 0 && m_pPlayer[1].m_pCloseCard.Count > 0)
        {
            for (int i = 0; i < 2; i++)
            {
                Card card = (Card)m_pPlayer[i].m_pCloseCard.Dequeue();
                card.setCardInfo(nCenterCardXpos[i], nCenterCardYpos[i], false, i, nCardShowYpos[i]);
                m_pFloor.AddCard(i, card);
                m_pPlayer[i].RemoveCloseCard(0);
            }
        }
        return;
    }

    /// <summary>
    /// Seat 1 is the computer's seat in AI mode.
    /// </summary>
    public bool IsComputerGameOver()
    {
        return m_pPlayer[1].IsGameOver();
    }

    /// <summary>
    /// Calls SetBack(true) on every card in the local hand.
    /// </summary>
    public void OpenCardRealShow()
    {
        for (int i = 0; i < 4; i++)
        {
            if (m_pPlayer[GetPlayerMyIndex()] != null && m_pPlayer[GetPlayerMyIndex()].m_pOpenCard[i] != null)
            {
                m_pPlayer[GetPlayerMyIndex()].m_pOpenCard[i].SetBack(true);
            }
        }
    }

    /// <summary>
    /// Sets the shared m_bOpenShowCard flag and turns every card of the given hand the same way;
    /// the miss timer in onPaint reverses this for the local hand.
    /// </summary>
    public void OpenCardShow(int nPlayerIndex,bool bOpenCardShow)
    {
        if (bOpenCardShow)
        {
            m_bOpenShowCard = true;
            for (int i = 0; i < 4; i++)
            {
                if (m_pPlayer[nPlayerIndex] != null && m_pPlayer[nPlayerIndex].m_pOpenCard[i] != null)
                {
                    m_pPlayer[nPlayerIndex].m_pOpenCard[i].SetBack(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                if (m_pPlayer[nPlayerIndex] != null && m_pPlayer[nPlayerIndex].m_pOpenCard[i] != null)
                {
                    m_pPlayer[nPlayerIndex].m_pOpenCard[i].SetBack(false);
                }
            }
            m_bOpenShowCard = false;
        }
    }

    /// <summary>
    /// Updates each seat's floor count digits and runs its auto-refill timer. Returns true as soon
    /// as a seat's accumulated time equals its delete time, which skips the second seat for that
    /// frame.
    /// </summary>
    public bool CheckCount()
    {
        float dt = 0;
        for (int i = 0; i < 2; i++)
        {
            if (m_pPlayer[i] != null)
            {
                m_pFloorCountNumber[i].setNum(m_pPlayer[i].getFloorCardCount());
                // The count is drawn beside its panel only while the floor holds cards, the seat
                // reports IsFloorDelete, and the count is below the delete time plus one.
                if (m_pFloor.getCount() > 0 && m_pPlayer[i].IsFloorDelete() && m_pPlayer[i].getFloorCardCount() < m_pPlayer[i].getFloorCardDeleteTime() + 1)
                {
                    if (i == GetPlayerMyIndex())
                    {
                        m_pFloorCountNumber[i].draw(nCountPanelXpos[0] + 38, nCountPanelYpos[0] + 40, Image2D.depth - 0.1f);
                    }
                    else
                    {
                        m_pFloorCountNumber[i].draw(nCountPanelXpos[1] + 38, nCountPanelYpos[1] + 40, Image2D.depth - 0.1f);
                    }
                }
                else
                {
                    // Otherwise the count is drawn 3000 px to the right of its panel instead of
                    // being skipped.
                    m_pFloorCountNumber[i].draw(nCountPanelXpos[i] + 38 + 3000, nCountPanelYpos[i] + 40, Image2D.depth - 0.1f);
                }

                dt = Time.deltaTime;
                if (m_pPlayer[i].IsFloorDelete())
                {
                    if (m_pFloor.getCount() > 0)
                    {
                        m_pPlayer[i].AddNowAutoCardTime(dt);
                        // Time builds up only while the seat reports IsFloorDelete and the floor
                        // holds cards; otherwise the timer restarts at zero.
                        if (m_pPlayer[i].getNowAutoCardTime() == m_pPlayer[i].getFloorCardDeleteTime())
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    m_pPlayer[i].InitNowAutoCardTime();
                }
            }
        }
        return false;
    }

    
    /// <summary>
    /// When the auto-refill timer fires, both timers are reset and the floor is refilled: directly
    /// in AI mode, or by sending FLOOR_ADD_CARD so the refill waits for both peers.
    /// </summary>
    public void MyCardAutoCheck2()
    {
        if (CheckCount())
        {
            for (int i = 0; i < 2; i++)
            {
                if (m_pPlayer[i] != null)
                {
                    m_pPlayer[i].InitNowAutoCardTime();
                }
            }
            if (m_bResultPopup == false)
            {
                if (PacketSyncInfo.getInstance.IsAiMode())
                {
                    nFloorCheckCount = 0;
                    nFloorAniCompleteCount = 0;
                    SetHandCardTouchLock();
                    OnFloorAddCard();
                }
                else
                {
                    MainApp.net.Talk((int)MSG_TYPE.FLOOR_ADD_CARD, MainApp.my.RID, 0, 0, true);
                }
            }
            // The global lock is always released after a timer-driven refill.
            if(IsHandCardLock())
            {
                InitHanCardTouchLock();
            }
        }
    }
    
    /// <summary>
    /// Same as BringDeckCard; onPaint calls it when the idle wait timer runs out, so the player is
    /// given a card automatically.
    /// </summary>
    public void MyCardAutoCheck()
    {
        bool bReturn = false;
        if (m_pPlayer[GetPlayerMyIndex()].m_pCloseCard.Count > 0 && m_pPlayer[GetPlayerMyIndex()].GetOpenCardCount() < 4 && m_bResultPopup == false)
        {            
            if (PacketSyncInfo.getInstance.IsAiMode())
            {
                OnDeckCard(GetPlayerMyIndex());
            }
            else
            {
                SetMyDeckCardTouchLock();
                if (m_pPlayer[GetPlayerMyIndex()].getHandCardEmptyIndex() >= 0)
                {
                    MainApp.net.Talk((int)MSG_TYPE.DECK_CARD, GetPlayerMyIndex(), MainApp.my.RID, 
                       m_pPlayer[GetPlayerMyIndex()].getHandCardEmptyIndex(), 0, true);
                }
            }
            return;
        }
        return;
    }

    /// <summary>
    /// Plays at most one computer card per call: scans seat 1's hand in slot order and puts the
    /// first card that fits a floor slot, flagging the crab effect there.
    /// </summary>
    public void ComputerAICheck()
    {
        for (int i = 0; i < 4;i++)
        {
            if (m_pPlayer[1] != null && m_pPlayer[1].m_pOpenCard[i] != null)
            {
                int nFloorPlace = CheckFloor(m_pPlayer[1].m_pOpenCard[i].idx, 1);
                switch (nFloorPlace)
                {
                    case 0:
                        m_pPlayer[1].SetPutCard(i, 2, 0);
                        m_pPlayer[1].GetPutCard().setCenterPlace(nFloorPlace);
                        m_pPlayer[1].m_pOpenCard[i].setCenterPlace(nFloorPlace);
                        m_pPlayer[1].m_pOpenCard[i].setState(2);
                        bShowCardAni[nFloorPlace] = true;
                        return;
                    case 1:
                        m_pPlayer[1].SetPutCard(i, 2, 1);
                        m_pPlayer[1].GetPutCard().setCenterPlace(nFloorPlace);
                        m_pPlayer[1].m_pOpenCard[i].setCenterPlace(nFloorPlace);
                        m_pPlayer[1].m_pOpenCard[i].setState(2);
                        bShowCardAni[nFloorPlace] = true;
                        return;
                }
            }
        }
    }

    /// <summary>
    /// True when neither seat has a card in flight; NetCheck runs only then.
    /// </summary>
    public bool IsPutCardEmpty()
    {
        bool bReturn = false;
        int nCount = 0;
        for (int i = 0;i < 2;i++)
        {
            if(m_pPlayer[i] != null)
            { 
                nCount += m_pPlayer[i].GetPutCardCount();
            }
        }
        if(nCount == 0)
        {
            bReturn = true;
        }
        return bReturn;
    }

    public void LogPutCardCount()
    {
        for (int i = 0; i < 2; i++)
        {
        }
    }

    /// <summary>
    /// Per-frame driver. The order matters: messages are handled before drawing, timers run only
    /// outside the start animations, and player cards are not drawn in a frame where the floor has
    /// just finished moving.
    /// </summary>
    public override void onPaint()
    {
        // At most one network message is handled per frame, and none while a placed card is still
        // moving.
        if (PacketSyncInfo.getInstance.IsAiMode() == false && IsPutCardEmpty())
        {
            NetCheck();
        }
        
        if (m_bWaitText)
        {
            if (fontReceiving != null)
            {
                // The waiting text bobs 10 px: lowered for the first 250 ms of every 500 ms.
                fontReceiving.drawString(GameManager.cx, GameManager.cy + ((def.getSystemTime() % 500L < 250)
                                                                   ? 10 : 0), exPlane.Anchor.MidCenter)
                    .setZ(Image2D.depth);
            }
        }
        else
        {
            if (fontReceiving != null)
            {
                fontReceiving.destroy();
                fontReceiving = null;
            }
        }


        // Before the first deal only the children and button notifications are processed.
        if (m_bCardDraw == false)
        {
            base.onPaint();
            procBtnNotification();
            return;
        }

        levelFont[0].draw(nPlayerLevelXpos[0], nPlayerLevelYpos[0], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
        levelFont[1].draw(nPlayerLevelXpos[1], nPlayerLevelYpos[1]).setZ(Image2D.depth);
        for (int i = 0; i < 2; i++)
        {
            if (WinLevelIcon[i] != null)
                WinLevelIcon[i].draw(nPlayerLevelXpos[i] - 38, nPlayerLevelYpos[i], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
        }
        CountPanel[0].draw(nCountPanelXpos[0], nCountPanelYpos[0]).setZ(Image2D.depth);
        CountPanel[1].draw(nCountPanelXpos[1], nCountPanelYpos[1]).setZ(Image2D.depth);
        
        float dt = 0;
        // dt stays 0 during either start animation, which also pauses the push bobbing below.
        if (bReadyStartAni == false && bFloorNotStartAni == false)
        {
            dt = Time.deltaTime;
            if(PacketSyncInfo.getInstance.IsAiMode())
                StageInfo.getInstance.AddNetNowTime(dt);
            // While a READY is counted and no deal has reset the count, the opponent is given
            // until the show-open limit before being treated as disconnected.
            if (bReadyStartAni == false && PacketSyncInfo.getInstance.getReadyCount() > 0)
            {
                PacketSyncInfo.getInstance.AddShowOpenTime(dt);
                if (PacketSyncInfo.getInstance.getShowOpenTime() >= PacketSyncInfo.getInstance.getShowOpenLimitTime())
                {
                    MainApp.getInstance.gameOtherDisconnect(m_bGameStart);
                    m_bGameStart = false;
                    PacketSyncInfo.getInstance.InitReadyCount();
                    PacketSyncInfo.getInstance.InitShowOpenTime();
                }
            }
            // The idle timer gives the local player a deck card when it runs out; onPressed and
            // StageAnidraw reset it.
            PacketSyncInfo.getInstance.AddWaitTime(dt);
            if (PacketSyncInfo.getInstance.getWaitTime() >= PacketSyncInfo.getInstance.getWaitLimitTime())
            {
                PacketSyncInfo.getInstance.InitWaitTime();
                if (bFloorNotStartAni == false && bReadyStartAni == false)
                {
                    MyCardAutoCheck();
                }                
            }
            if (bFloorNotStartAni == false && bReadyStartAni == false)
            {
                MyCardAutoCheck2();
            }

            // After a miss, the local hand stays turned until the miss limit passes, and onPressed
            // ignores touches meanwhile.
            if (PacketSyncInfo.getInstance.IsCardMiss())
            {
                PacketSyncInfo.getInstance.AddMissTime(dt);
                if (PacketSyncInfo.getInstance.getMissTime() >= PacketSyncInfo.getInstance.getMissLimitTime())
                {
                    OpenCardShow(GetPlayerMyIndex(), false);
                    PacketSyncInfo.getInstance.InitMissTime();
                    PacketSyncInfo.getInstance.SetCardMiss(false);
                }
            }

        }
        // The computer acts on a fixed interval until seat 0's game is over, and never during a
        // start animation.
        if(PacketSyncInfo.getInstance.IsAiMode() && IsMyGameOverCheck() == false)
        {            
            if (StageInfo.getInstance.GetNetNowTime() >= StageInfo.getInstance.GetNetAiTime())
            {
                StageInfo.getInstance.InitNetNowTime();
                if (bFloorNotStartAni == false && bReadyStartAni == false)
                {
                    ComputerAICheck();
                }
            }
        }
        bool bFloorMove = false;
        // When the floor finishes its move, a card is removed and player drawing is skipped for
        // this frame.
        if (m_pFloor.draw())
        {
            m_pFloor.DeleteCard();
            bFloorMove = true;
            if (PacketSyncInfo.getInstance.IsAiMode())
            {
                // In AI mode, a finished computer seat ends the round as the opponent's win.
                if (IsComputerGameOver())
                {
                    if (m_bResultPopup == false)
                    {
                        PacketSyncInfo.getInstance.SetShuffle(false);
                        m_bResultPopup = true;
                        m_bGameStart = false;
                        OnResultPopup(Convert.ToInt32(StageInfo.getInstance.getOtherPID()));
                        SetHandCardTouchLock();
                        PacketSyncInfo.getInstance.SetWinID(Convert.ToInt32(StageInfo.getInstance.getOtherPID()));
                    }
                }
                else
                {
                    // If nobody has finished, the floor start animation plays and blocks input; if
                    // someone has, only the lock is released.
                    if (IsPlayerGameOverCheck())
                    {
                        if(IsHandCardLock())
                        {
                            InitHanCardTouchLock();
                        }
                    }
                    else
                    {
                        bFloorNotStartAni = true;
                    }
                }
            }
            else
            {
                if (IsPlayerGameOverCheck())
                {
                    if (IsHandCardLock())
                    {
                        InitHanCardTouchLock();
                    }
                }
                else
                {
                    bFloorNotStartAni = true;
                }
            }
        }        
        int nPlace = 0;
        for (int i = 0;i < 2;i++)
        {
            if(bDeckCardAni[i])
            {   
                // The deck draw effect is created only for the local seat; either way the draw is
                // completed in this frame.
                if(DeckCard[i] == null)
                {
                    if (i == GetPlayerMyIndex())
                    {
                        DeckCard[i] = new EffectParticle("my_deck_ani");
                        DeckCard[i].addPosition(0, 0);
                    }
                    if (DeckCard[i] != null)
                    {
                        DeckCard[i].play(false);
                    }
                    bDeckCardAni[i] = false;
                    // AI mode lets the player pick the slot; network mode uses the slot recorded
                    // by OnDeckNetworkCard so both peers fill the same slot.
                    if (PacketSyncInfo.getInstance.IsAiMode())
                    {
                        if (m_pPlayer[i].ChangeOpenCard() == false)
                        {
                            if (IsHandCardLock())
                            {
                                InitHanCardTouchLock();
                            }
                            m_pPlayer[i].InitPutCard(true);
                        }
                    }
                    else
                    {
                        // A missing slot (-1) is only logged, and the draw is dropped.
                        nCheckHandCardIndex = m_pPlayer[i].getDeckHandCardIndex();
                        if (nCheckHandCardIndex == -1)
                        {
                            Debug.Log("ELROTOR DECK INDEX ERROR!!");
                        }
                        else
                        { 
                            if (m_pPlayer[i].ChangeOpenCard(nCheckHandCardIndex) == false)
                            {
                                if (IsHandCardLock())
                                {
                                    InitHanCardTouchLock();
                                }
                                m_pPlayer[i].InitDeckHandCardIndex();
                                m_pPlayer[i].InitPutCard(true);
                            }       
                        }          
                    }
                }
                else
                {
                    // The effect already exists, so the draw is completed without starting a new
                    // one.
                    bDeckCardAni[i] = false;
                    if (PacketSyncInfo.getInstance.IsAiMode())
                    {
                        if (m_pPlayer[i].ChangeOpenCard() == false)
                        {
                            if (IsHandCardLock())
                            {
                                InitHanCardTouchLock();
                            }
                            m_pPlayer[i].InitPutCard(true);
                        }
                    }
                    else
                    {
                        nCheckHandCardIndex = m_pPlayer[i].getDeckHandCardIndex();
                        if(nCheckHandCardIndex == -1)
                        {
                            Debug.Log("ELROTOR DECK INDEX ERROR!!");
                        }
                        else
                        {
                            if (m_pPlayer[i].ChangeOpenCard(nCheckHandCardIndex) == false)
                            {
                                if (IsHandCardLock())
                                {
                                    InitHanCardTouchLock();
                                }
                                m_pPlayer[i].InitDeckHandCardIndex();
                                m_pPlayer[i].InitPutCard(true);
                            }                            
                        }                        
                    }
                }
            }
            // Finished deck effects are freed so a later draw can create a new one.
            if (DeckCard[i] != null && DeckCard[i].isPlay() == false)
            {
                DeckCard[i].destroy();
                DeckCard[i] = null;
            }
        }
        
        // Players are not drawn in the frame the floor finished moving.
        for (int i = 0; i < 2; i++)
        {
            if (bFloorMove == true)
                continue;

            // When a player's draw reports true, its put card has finished moving and is resolved
            // by its previous state.
            if (m_pPlayer[i].draw())
            {
                m_pPlayer[i].draw2();
                Card pPutCard = m_pPlayer[i].GetPutCard();
                if (pPutCard != null)
                {
                    
                    // card가 놓일 위치 체크 후 맞는 위치에 두도록 함 
                    switch (pPutCard.m_nPrevState)
                    {
                        // State 5 is a miss from OnOpenCardProcess: flag the miss effect at that
                        // floor slot and release the card and lock.
                        case 5:
                            bShowXCardAni[pPutCard.nCenterPlace] = true;
                            m_pPlayer[i].InitPutCard(true);
                            if(IsHandCardLock())
                            {
                                InitHanCardTouchLock();
                            }
                            break;
                        case 6:
                            if(IsHandCardLock())
                            {
                                InitHanCardTouchLock();
                            }
                            break;
                        // The placement result stored on the card is used; a local recheck that
                        // differs is only logged, so both peers still act on the same result.
                        case 2:
                            int nStateCheck = pPutCard.getStateCheck();
                            int nTestStateCheck = CheckFloor(pPutCard.idx, i);
                            if (nStateCheck != nTestStateCheck)
                            {
                                Debug.Log("ELROTOR ERROR NOT SYNC!!!  nStateCheck = " + nStateCheck + "nTestStateCheck = " + nTestStateCheck);
                            }
                            // A result of 2 means no slot fits: show the miss effect and set the
                            // hand card to state 6.
                            if (nStateCheck == 2)
                            {                                
                                int nHandCardIndex = pPutCard.m_nHandCard;
                                
                                bShowXCardAni[pPutCard.nCenterPlace] = true;                               
                                
                                if (m_pPlayer[i].m_pOpenCard[nHandCardIndex] != null)
                                {
                                    m_pPlayer[i].m_pOpenCard[nHandCardIndex].setState(6);
                                }
                                else
                                {
                                    Debug.Log("OpenCard Index ERROR index = " + nHandCardIndex);
                                }
                                m_pPlayer[i].InitPutCard(true);       
                                if (IsHandCardLock())
                                {
                                    InitHanCardTouchLock();
                                }
                            }
                            else
                            {                                                                
                                // Otherwise the card snaps to the chosen slot and a new Card built
                                // from its values goes onto the floor, while the hand slot is
                                // emptied.
                                int nClickCard = nStateCheck;
                                pPutCard.SetPos(nCenterCardXpos[nClickCard], nCenterCardYpos[nClickCard], true);
                                nPlace = nClickCard;
                                
                                if (m_pPlayer[i].m_pOpenCard[pPutCard.m_nHandCard] != null)
                                {
                                    m_pFloor.AddCard(nPlace, new Card(pPutCard.nCardNum, pPutCard.m_nXpos,pPutCard.m_nYpos,pPutCard.bBack,i,pPutCard.m_nCardPos,0));
                                    m_pPlayer[i].InitPutCard(true);
                                    m_pPlayer[i].InitPutFloorHand(pPutCard.m_nHandCard);
                                }
                                // Show cards are cleared for both seats after any successful
                                // placement.
                                for(int j = 0;j < 2;j++)
                                {
                                    m_pPlayer[j].RemoveShowCard();
                                }

                                

                                // A seat that is out of cards marks the floor, and when it is the
                                // local seat the push image starts.
                                if (m_pPlayer[i].IsGameOver())
                                {
                                    if (m_pFloor != null)
                                    {
                                        m_pFloor.SetOpenCardEmpty(true);
                                    }                                                                     
                                    if (i == GetPlayerMyIndex())
                                    {
                                        m_bPushDraw = true;
                                    }
                                }
                                // In AI mode the computer draws a replacement right after placing,
                                // if it still has deck cards and a free slot.
                                if (PacketSyncInfo.getInstance.IsAiMode() && i == 1 && m_pPlayer[1].m_pCloseCard.Count > 0 && m_pPlayer[1].GetOpenCardCount() < 4)
                                {
                                    bDeckCardAni[1] = true;
                                }

                                // If the placement leaves nobody able to play, the floor is
                                // refilled: directly in AI mode, or through FLOOR_ADD_CARD in
                                // network mode.
                                bool bCheck2 = IsCheckNoCorrectCard();

                                if (bCheck2)
                                {
                                    if (m_bResultPopup == false)
                                    {
                                        if (PacketSyncInfo.getInstance.IsAiMode())
                                        {
                                            nFloorCheckCount = 0;
                                            nFloorAniCompleteCount = 0;
                                            SetHandCardTouchLock();
                                            OnFloorAddCard();
                                        }
                                        else
                                        { 
                                            MainApp.net.Talk((int)MSG_TYPE.FLOOR_ADD_CARD, MainApp.my.RID, 0, 0, true);
                                        }
                                    }
                                    if (IsHandCardLock())
                                    {
                                        InitHanCardTouchLock();
                                    }
                                }
                                else
                                {
                                    if (IsHandCardLock())
                                    {
                                        InitHanCardTouchLock();
                                    }
                                }
                            }
                            break;
                        case 4://놓이는 위치 다름
                            m_pPlayer[i].InitPutCard(true);
                            // The same stalemate check runs for this state, after the put card is
                            // released.
                            bool bCheck = IsCheckNoCorrectCard();
                            if (bCheck)
                            {
                                if (m_bResultPopup == false)
                                {
                                    if (PacketSyncInfo.getInstance.IsAiMode())
                                    {
                                        nFloorCheckCount = 0;
                                        nFloorAniCompleteCount = 0;
                                        SetHandCardTouchLock();
                                        OnFloorAddCard();
                                    }
                                    else
                                    {
                                        MainApp.net.Talk((int)MSG_TYPE.FLOOR_ADD_CARD, MainApp.my.RID, 0, 0, true);
                                    }
                                }
                                if (IsHandCardLock())
                                {
                                    InitHanCardTouchLock();
                                }
                            }
                            else
                            {
                                if (IsHandCardLock())
                                {
                                    InitHanCardTouchLock();
                                }
                            }
                            break;
                    }
                }
            }
            else
            {
                m_pPlayer[i].draw2();
            }
        }
        // Children such as buttons and the in-game menu are drawn after the cards.
        base.onPaint();

        
        if (bettingimg != null && def.bKidVersion == false)
        {
            bettingimg.draw(GameManager.ASW - 256, 10);
            {
                int x = GameManager.ASW - 222;
                int y = 40;
                // A bet of 0 is displayed as 1.
                if (OptionInfo.getInstance.getBetting() == 0)
                    numDiamond.draw(OptionInfo.getInstance.getBetting() + 1, x + 28, y + 60, exPlane.Anchor.TopCenter);
                else if (nRoomBetting > 100)
                {
                    numDiamond.draw(OptionInfo.getInstance.getBetting(), x + 20, y + 60, exPlane.Anchor.TopCenter);
                }
                else
                    numDiamond.draw(OptionInfo.getInstance.getBetting(), x + 24, y + 60, exPlane.Anchor.TopCenter);
            }
        }
        if (m_bPushDraw)
        {
            // m_PushTime wraps every 0.6 s: it rises 4 px every 0.05 s up to 20 px by 0.3 s, then
            // falls back; at 0.12 s the image is 8 px up.
            m_PushTime += dt;
            if (m_PushTime > 0.6f)
                m_PushTime = 0;

            if (m_PushTime < 0.3f)
            {
                if (m_PushTime < 0.05f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.1f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-4).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.15f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-8).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.2f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-12).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.25f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-16).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.3f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-20).setZ(Image2D.depth - 0.2f);
            }
            else
            {
                if (m_PushTime < 0.35f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-20).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.4f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-16).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.45f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-12).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.5f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-8).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.55f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-4).setZ(Image2D.depth - 0.2f);
                else if (m_PushTime < 0.6f)
                    pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS).setZ(Image2D.depth - 0.2f);
            }


        }

        // Effect requests are consumed here: each flag creates its effect only if none is playing,
        // and finished effects are destroyed.
        for (int i = 0; i < 2; i++)
        {
            if (bShowCardAni[i] == true)
            {
                bShowCardAni[i] = false;
                if (ShowCard[i] == null)
                {
                    ShowCard[i] = new EffectParticle("crab");
                    ShowCard[i].setStartDelay(0.1f);
                    ShowCard[i].setPosition(nCenterCardXpos[i] + 43, nCenterCardYpos[i] + 65);
                    ShowCard[i].play(false);
                }
            }
            if (ShowCard[i] != null && ShowCard[i].isPlay() == false)
            {
                bShowCardAni[i] = false;
                ShowCard[i].destroy();
                ShowCard[i] = null;
                // In AI mode, the end of a crab effect also checks whether the computer has
                // finished, as a second path to the result.
                if (PacketSyncInfo.getInstance.IsAiMode() && IsComputerGameOver() && m_bResultPopup == false)
                {
                    PacketSyncInfo.getInstance.SetShuffle(false);
                    m_bResultPopup = true;
                    m_bGameStart = false;
                    OnResultPopup(Convert.ToInt32(StageInfo.getInstance.getOtherPID()));
                    SetHandCardTouchLock();
                    PacketSyncInfo.getInstance.SetWinID(Convert.ToInt32(StageInfo.getInstance.getOtherPID()));
                }
            }
            if (bShowXCardAni[i] == true)
            {
                bShowXCardAni[i] = false;
                if (ShowXCard[i] == null)
                {
                    Ctrl.theSoundMgr.playFX(SoundManager.SND_MISS);
                    ShowXCard[i] = new EffectParticle("miss");
                    ShowXCard[i].setPosition(nCenterCardXpos[i] + 43, nCenterCardYpos[i] + 65);
                    ShowXCard[i].play(false);
                }
            }
            if (ShowXCard[i] != null && ShowXCard[i].isPlay() == false)
            {
                bShowXCardAni[i] = false;
                ShowXCard[i].destroy();
                ShowXCard[i] = null;
            }
        }

        // The floor refill effect first removes any crab or miss effects still playing.
        if (bFloorCardMoveAni)
        {
            bFloorCardMoveAni = false;
            if (FloorCardMoveEff == null)
            {
                for (int i = 0; i < 2; i++)
                {
                    if (ShowCard[i] != null)
                    {
                        bShowCardAni[i] = false;
                        ShowCard[i].destroy();
                        ShowCard[i] = null;
                    }
                    if (ShowXCard[i] != null)
                    {
                        bShowXCardAni[i] = false;
                        ShowXCard[i].destroy();
                        ShowXCard[i] = null;
                    }
                }
                FloorCardMoveEff = new EffectParticle("no_card");
                FloorCardMoveEff.addPosition(0 ,42);
                FloorCardMoveEff.play(false);
            }
        }
        if(FloorCardMoveEff != null && FloorCardMoveEff.isPlay() == false)
        {
            bFloorCardMoveAni = false;
            FloorCardMoveEff.destroy();
            FloorCardMoveEff = null;
        }

        if(bWinAni)
        {
            bWinAni = false;
            if(WinEff == null)
            {
                WinEff = new EffectParticle("win");
                WinEff.play(false);
            }
        }
        if (WinEff != null && WinEff.isPlay() == false)
        {
            bWinAni = false;
            WinEff.destroy();
            WinEff = null;
        }

        if (bMissAni)
        {
            bMissAni = false;
            if (MissEff == null)
            {
                Ctrl.theSoundMgr.playFX(SoundManager.SND_MISS);
                MissEff = new EffectParticle("miss");
                MissEff.play(false);
            }
        }
        if (MissEff != null && MissEff.isPlay() == false)
        {
            bMissAni = false;
            MissEff.destroy();
            MissEff = null;
        }

        // The stage animation runs last so a finished ready-start can turn the cards face up for
        // the next frame.
        StageAnidraw();
        procBtnNotification();
    }
    
    /// <summary>
    /// Handles the head of the shared message queue. While the global lock or the floor start
    /// animation is active, only FLOOR_ANI_COMPLETE, RE_READY, READY, RE_GAME_REQUST and QUIT are
    /// handled; any other head message waits and holds back those behind it.
    /// </summary>
    private void NetCheck()
    {
        if (MainApp.getInstance.netMsgs.Count > 0)
        {
            if (MainApp.getInstance.netMsgs.Count >= 2)
            {
                ;
            }
            if (IsHandCardLock() == false && bFloorNotStartAni == false)
            {
                {
                    OnNetMessage((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Dequeue());
                }
            }
            else
            {
                if (((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Peek()).nNotifyType == (int)MSG_TYPE.FLOOR_ANI_COMPLETE ||
                    ((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Peek()).nNotifyType == (int)MSG_TYPE.RE_READY ||
                    ((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Peek()).nNotifyType == (int)MSG_TYPE.READY ||
                    ((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Peek()).nNotifyType == (int)MSG_TYPE.RE_GAME_REQUST ||
                    ((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Peek()).nNotifyType == (int)MSG_TYPE.QUIT)
                {
                    OnNetMessage((csNetwork.typeNotify)MainApp.getInstance.netMsgs.Dequeue());
                }
                else
                {

                }
            }
        }
    }

    public bool bReadyStartAni = false;
    private EffectParticle ReadyStartEff = null;

    public bool bFloorNotStartAni = false;

    private EffectParticle FloorCardMoveEff = null;
    public bool bFloorCardMoveAni = false;

    private EffectParticle WinEff = null;
    public bool bWinAni = false;
    private EffectParticle MissEff = null;
    public bool bMissAni = false;

    /// <summary>
    /// Plays the round-start or floor-start animation. When the round-start one ends, it resets the
    /// idle timer and turns cards face up; when the floor-start one ends, it also releases the
    /// touch lock. Both block touches while they play.
    /// </summary>
    private void StageAnidraw()
    {
        if (bReadyStartAni)
        {
            if (ReadyStartEff == null)
            {
                Ctrl.theSoundMgr.playFX(SoundManager.SND_START);
                ReadyStartEff = new EffectParticle("ready_start");
                ReadyStartEff.play(false);
            }
            if (ReadyStartEff != null && ReadyStartEff.isPlay() == false)
            {
                PacketSyncInfo.getInstance.InitWaitTime();
                bReadyStartAni = false;
                ReadyStartEff.destroy();
                ReadyStartEff = null;
                setBack(false);
            }
        }
        else if (bFloorNotStartAni)
        {
            // The finish check runs only on a later frame, since the else-if skips it in the frame
            // the effect is created.
            if (ReadyStartEff == null)
            {
                Ctrl.theSoundMgr.playFX(SoundManager.SND_START2);
                ReadyStartEff = new EffectParticle("ready_start2");
                ReadyStartEff.play(false);
            }
            else if (ReadyStartEff != null && ReadyStartEff.isPlay() == false)
            {
                bFloorNotStartAni = false;
                if (IsHandCardLock())
                {
                    InitHanCardTouchLock();
                }
                ReadyStartEff.destroy();
                ReadyStartEff = null;
                setBack(false);
            }
        }
    }

    /// <summary>
    /// Sends a pending notification id to MainApp.nScene once, then clears it to -1.
    /// </summary>
    private void procBtnNotification()
    {
        if (nNotificationID < 0)
            return;

        MainApp.getInstance.nScene = nNotificationID;

        nNotificationID = -1;
    }

    /// <summary>
    /// True when nHandCard is one above or one below nFloorCard, wrapping between 13 and 1: a floor
    /// 13 accepts 1 or 12, and a floor 1 accepts 2 or 13.
    /// </summary>
    public bool CheckCard(int nFloorCard, int nHandCard)
    {
        bool bReturn = false;
        int nNumber = nFloorCard + 1;
        if (nNumber == 14)
            nNumber = 1;

        int nNumber2 = nFloorCard - 1;
        if (nNumber2 == 0)
            nNumber2 = 13;

        if (nHandCard == nNumber || nHandCard == nNumber2)
        {
            bReturn = true;
        }
        return bReturn;
    }

    /// <summary>
    /// Checks only seat 0, the local seat in AI mode.
    /// </summary>
    public bool IsMyGameOverCheck()
    {
        bool bReturn = false;
        if (m_pPlayer[0] != null && m_pPlayer[0].IsGameOver())
        {
            bReturn = true;
        }
        return bReturn;
    }

    /// <summary>
    /// True if either seat reports IsGameOver.
    /// </summary>
    public bool IsPlayerGameOverCheck()
    {
        bool bReturn = false;
        for (int i = 0; i < 2; i++)
        {
            if (m_pPlayer[i] != null && m_pPlayer[i].IsGameOver())
            {
                bReturn = true;
            }
        }
        return bReturn;
    }

    /// <summary>
    /// Returns the floor slot (0 or 1) where a card fits, or 2 for no fit. With both slots filled,
    /// for example floor 5 and 9 and card 10, slot 0 fails and slot 1 is returned.
    /// </summary>
    public int CheckFloor(int nCardNum, int nPlayerKind)
    {
        int nReturn = 2;

        bool bFloor = false;
        // While any floor slot is empty and nobody has finished, a seat may only play to its own
        // slot.
        if (m_pFloor.GetCardNumber(0) == 0 || m_pFloor.GetCardNumber(1) == 0)
        {
            bFloor = true;
        }
        else
        {
            
        }
        for (int i = 0; i < 2;i++)
        {
            if (m_pPlayer[i] != null && m_pPlayer[i].IsGameOver())
            {
                bFloor = false;
            }
        }
        // Restricted case: the card goes to the seat's own slot if that slot is empty or adjacent
        // to the card.
        if (bFloor)
        {
            if(m_pFloor.GetCardNumber(nPlayerKind) == 0)
            {
                nReturn = nPlayerKind;
                return nReturn;
            }
            if (CheckCard(m_pFloor.GetCardNumber(nPlayerKind), nCardNum))
            {
                nReturn = nPlayerKind;
                return nReturn;
            }
        }
        else
        {
            // Open case: both slots empty gives the seat's own slot; otherwise the first empty
            // slot, then the first adjacent one.
            if (m_pFloor.GetCardNumber(0) == 0 && m_pFloor.GetCardNumber(1) == 0)
            {
                nReturn = nPlayerKind;
                return nReturn;
            }
            for (int j = 0; j < 2; j++)
            {
                if(m_pFloor.GetCardNumber(j) == 0)
                {
                    nReturn = j;
                    return nReturn;
                }
            }

            for (int j = 0; j < 2; j++)
            {                
                if (CheckCard(m_pFloor.GetCardNumber(j), nCardNum))
                {
                    nReturn = j;
                    return nReturn;
                }
            }
        }

        return nReturn;
    }
    /// <summary>
    /// Touches are ignored before the deal, during the start animations and during a miss penalty.
    /// A touch on a local hand card is played directly in AI mode, or sent as HAND_CARD_TOUCH in
    /// network mode.
    /// </summary>
    public override bool onPressed(int px, int py)
    {
        if(PacketSyncInfo.getInstance.IsShuffleSend() == false)
        {
            return true;
        }
        if (bReadyStartAni || bFloorNotStartAni)
        {
            return true;
        }
        if(PacketSyncInfo.getInstance.IsCardMiss())
        {
            return true;
        }
        try
        {
        for (int i = 0; i < 4; i++)
        {
            if (m_pPlayer[GetPlayerMyIndex()] != null && m_pPlayer[GetPlayerMyIndex()].m_pOpenCard[i] != null && m_pPlayer[GetPlayerMyIndex()].m_pOpenCard[i].IsTouch(px, py))
            {
                if (m_bResultPopup == false)
                {
                    if (PacketSyncInfo.getInstance.IsAiMode())
                    {
                        OnHandCardTouch(i, GetPlayerMyIndex());
                    }

                    else
                    {
                        if (bFloorNotStartAni == false)
                        {
                            // The lock stores the card number, and the message carries slot, seat
                            // and the locally computed CheckFloor result that every peer will
                            // apply.
                            SetMyHandCardTouchLock(m_pPlayer[GetPlayerMyIndex()].m_pOpenCard[i].nCardNum);
                            MainApp.net.Talk((int)MSG_TYPE.HAND_CARD_TOUCH, i, GetPlayerMyIndex(), 
                                CheckFloor(m_pPlayer[GetPlayerMyIndex()].m_pOpenCard[i].idx, GetPlayerMyIndex()), 0, true);
                        }
                    }
                    // Any hand touch restarts the idle timer that would otherwise draw a card
                    // automatically.
                    PacketSyncInfo.getInstance.InitWaitTime();
                }
                return true;
            }
        }
        }
        catch (NullReferenceException e)
        { }
        return base.onPressed(px, py);
    }    

    public override bool onDragged(int px, int py)
    {
        return base.onDragged(px, py); ;
    }

    /// <summary>
    /// Releases are swallowed during the start animations, so base controls cannot fire then.
    /// </summary>
    public override bool onReleased(int px, int py)
    {
        if (bReadyStartAni || bFloorNotStartAni)
        {
            return true;
        }
        return base.onReleased(px, py);
    }

    /// <summary>
    /// Records whether the local RID won and switches to the result popup scene at once.
    /// </summary>
    public void OnResultPopup(int nPlayerID)
    {
        if (MainApp.my.RID == nPlayerID)
        {
            m_bMyWin = true;
        }
        else
        {
            m_bMyWin = false;
        }

        nNotificationID = MainApp.eState.EN_RESULT_POPUP;
        procBtnNotification();
    }

    public void OnFloorAniComplete()
    {
        bFloorNotStartAni = false;
    }

    /// <summary>
    /// Starts the refill effect and sets the floor cards to their front state.
    /// </summary>
    public void OnFloorAddCard()
    {
        Ctrl.theSoundMgr.playFX(SoundManager.SND_CARDCHANGE);
        bFloorCardMoveAni = true;
        m_pFloor.SetCardState(_Card.CARD_STATE_FRONT);
    }
    
    public void OnDeckCard(int nPlayerIndex)
    {
        bDeckCardAni[nPlayerIndex] = true;        
    }

    /// <summary>
    /// Remembers the target hand slot so onPaint fills the same slot on every peer.
    /// </summary>
    public void OnDeckNetworkCard(int nPlayerIndex, int nHandCardIndex)
    {
        bDeckCardAni[nPlayerIndex] = true;
        m_pPlayer[nPlayerIndex].setDeckHandCardIndex(nHandCardIndex);
    }

    /// <summary>
    /// Plays hand slot i of the seat with a result code: 0 or 1 puts the card toward that floor
    /// slot and flags the crab effect; 2 is a miss that sets state 5, and on the local seat also
    /// turns its hand and starts the miss penalty. bPlayerDraw is false while the card changes.
    /// </summary>
    public void OnOpenCardProcess(int i, int nPlayerIndex, int nStateCheck)
    {
        switch (nStateCheck)
        {
            case 0:
                MainApp.getInstance.bPlayerDraw = false;
                m_pPlayer[nPlayerIndex].m_pOpenCard[i].setCenterPlace(nStateCheck);
                m_pPlayer[nPlayerIndex].m_pOpenCard[i].setState(2);
                m_pPlayer[nPlayerIndex].SetPutCard(i, 2, nStateCheck);
                bShowCardAni[nStateCheck] = true;
                MainApp.getInstance.bPlayerDraw = true;
                break;
            case 1:
                MainApp.getInstance.bPlayerDraw = false;
                m_pPlayer[nPlayerIndex].m_pOpenCard[i].setCenterPlace(nStateCheck);
                m_pPlayer[nPlayerIndex].m_pOpenCard[i].setState(2);
                m_pPlayer[nPlayerIndex].SetPutCard(i, 2, nStateCheck);
                bShowCardAni[nStateCheck] = true;
                MainApp.getInstance.bPlayerDraw = true;
                break;
            case 2:
                if (nPlayerIndex == GetPlayerMyIndex())
                {
                    OpenCardShow(GetPlayerMyIndex(), true);
                    PacketSyncInfo.getInstance.SetCardMiss(true);
                }
                MainApp.getInstance.bPlayerDraw = false;
                int nStateCheck2 = m_pPlayer[nPlayerIndex].m_pOpenCard[i].setState(5);   
                m_pPlayer[nPlayerIndex].SetPutCard(i, 5, nStateCheck);
                MainApp.getInstance.bPlayerDraw = true;
                break;
        }
    }

    /// <summary>
    /// Resolves a touch on hand slot i. An empty slot just releases the global lock. AI mode
    /// computes the result here; network mode uses nCardNum, the result the touching peer sent.
    /// </summary>
    public void OnHandCardTouch(int i, int nPlayerIndex, int nCardNum = 0)
    {
        if (m_pPlayer[nPlayerIndex].m_pOpenCard[i] == null)
        {
            if (IsHandCardLock())
            {
                InitHanCardTouchLock();
            }
            return;
        }
        int nStateCheck = CheckFloor(m_pPlayer[nPlayerIndex].m_pOpenCard[i].idx, nPlayerIndex);

        if (PacketSyncInfo.getInstance.IsAiMode())
        {
            OnOpenCardProcess(i, nPlayerIndex, nStateCheck);
        }
        else
        {
            OnOpenCardProcess(i, nPlayerIndex, nCardNum);
        }
    }
}
