/*
 * Runs the main-menu scene. prepare resets network and session state, builds the buttons, images
 * and fonts, and asks MainApp for the ranking list. onPaint draws each frame and ends by passing
 * any pending notification ID to procBtnNotification, which either pages the ranking list or hands
 * the ID to MainApp as the next scene; release destroys what prepare and rankWnd built. Ranking
 * rows live in static arrays shared by every instance, with slot MAX_RANK - 1 shown as the
 * player's own bar, and rankWnd lazily fills one page of rows into a scrolling ClippingPanel. A
 * small _Friend holder pairs an id, name and score with an image, loading one from the id when
 * none is given.
 */
using UnityEngine;
using System;

/// <summary>
/// Touch input goes first to the tutorial overlay, then to the ranking panel, then to the base
/// scene, so each layer can swallow an event before the next sees it.
/// </summary>
public class CtrlMainMenu : CtrlScene {
	//@Override
	public override void prepare() {

        // Session state is wiped before any UI is built: the network-complete flag, message
        // handlers, bet, match data and opponent data are all reset, so re-entering the lobby
        // after a game starts from a clean state.
        TStoreInAppManager.Instance.showAdMobTopBanner();
		m_bIconChange = false;

		PacketSyncInfo.getInstance.setNetworkComplete (false);
		MainApp.getInstance.InitNetMsgs ();
		OptionInfo.getInstance.setBetting (0);
		PacketSyncInfo.getInstance.InitData ();
		PacketSyncInfo.getInstance.InitWinID ();
		bAniPlay = true;
		setBounds (0, 0, GameManager.ASW, GameManager.ASH);

        PacketSyncInfo.getInstance.InitgpOtherRid();
        MainApp.getInstance.InitOtherInfoReceive();
        PacketSyncInfo.getInstance.setgpOtherImgURL(string.Empty);
        MainApp.getInstance.EnterLobby();
		// numDiamond draws MainApp.nDiamondCount every frame in onPaint; release destroys it.
		numDiamond = new NumberSprite (17, -1, 12, true);

		// The badge exists only for a non-negative nLVIcon, and onPaint checks imgMyIcon for null,
		// so a negative level shows no badge. For example, nLVIcon 2 loads "Icon2".
		if (MainApp.getInstance.nLVIcon >= 0) {
			string strIcon = "Icon" + MainApp.getInstance.nLVIcon;
			imgMyIcon = new Image2D ( 23, strIcon, false);
			imgMyIconBtnEffect = new Image2D ( 23, "BadgeButton", false);
		}

		// Both coordinate tables hold identical values, so either branch places the same seven
		// buttons at the same spots. When their CtrlNotify IDs (10, 720, 20, 70, 252, 740, 60)
		// reach procBtnNotification, they fall to its default case and become MainApp.nScene.
		if (Locale.isKorea ()) {
			CtrlButton btnOption = new CtrlButton (nMainBtnXpos[0], nMainBtnYpos[0], new Image2D (23, "option", false));
			btnOption.setNotify (new CtrlNotify (this, 10));
			addChild (btnOption);
			
			CtrlButton btnFAQ = new CtrlButton (nMainBtnXpos[1], nMainBtnYpos[1], new Image2D (23, "faq", false));
			btnFAQ.setNotify (new CtrlNotify (this, 720));
			addChild (btnFAQ);
			
			CtrlButton btnSinglePlay = new CtrlButton (nMainBtnXpos[2], nMainBtnYpos[2], new Image2D (23, "single_play", false));
			btnSinglePlay.setNotify (new CtrlNotify (this, 20));
			addChild (btnSinglePlay);
			
			CtrlButton btnMultiPlay = new CtrlButton (nMainBtnXpos[3], nMainBtnYpos[3], new Image2D (23, "network_play", false));
			btnMultiPlay.setNotify (new CtrlNotify (this, 70));
			addChild (btnMultiPlay);
			
			CtrlButton btnSendMail = new CtrlButton (nMainBtnXpos[4], nMainBtnYpos[4], new Image2D (23, "mail", false));
			btnSendMail.setNotify (new CtrlNotify (this, 252));
			addChild (btnSendMail);
			
			CtrlButton btnSendGift = new CtrlButton (nMainBtnXpos[5], nMainBtnYpos[5], new Image2D (23, "gift", false));
			btnSendGift.setNotify (new CtrlNotify (this, 740));
			addChild (btnSendGift);
			
			CtrlButton btnShopping = new CtrlButton (nMainBtnXpos[6], nMainBtnYpos[6], new Image2D (23, "cash_shop", false));
			btnShopping.setNotify (new CtrlNotify (this, 60));
			addChild (btnShopping);
		}
		else {
			
			CtrlButton btnOption = new CtrlButton (nMainBtnXpos2[0], nMainBtnYpos2[0], new Image2D (23, "option", false));
            btnOption.setNotify(new CtrlNotify(this, 10));
			addChild (btnOption);
			
			CtrlButton btnFAQ = new CtrlButton (nMainBtnXpos2[1], nMainBtnYpos2[1], new Image2D (23, "faq", false));
            btnFAQ.setNotify(new CtrlNotify(this, 720));
			addChild (btnFAQ);
			
			CtrlButton btnSinglePlay = new CtrlButton (nMainBtnXpos2[2], nMainBtnYpos2[2], new Image2D (23, "single_play", false));
            btnSinglePlay.setNotify(new CtrlNotify(this, 20));
			addChild (btnSinglePlay);
			
			CtrlButton btnMultiPlay = new CtrlButton (nMainBtnXpos2[3], nMainBtnYpos2[3], new Image2D (23, "network_play", false));
            btnMultiPlay.setNotify(new CtrlNotify(this, 70));
			addChild (btnMultiPlay);
			
			CtrlButton btnSendMail = new CtrlButton (nMainBtnXpos2[4], nMainBtnYpos2[4], new Image2D (23, "mail", false));
            btnSendMail.setNotify(new CtrlNotify(this, 252));
			addChild (btnSendMail);
			
			CtrlButton btnSendGift = new CtrlButton (nMainBtnXpos2[5], nMainBtnYpos2[5], new Image2D (23, "gift", false));
            btnSendGift.setNotify(new CtrlNotify(this, 740));
			addChild (btnSendGift);
			
			CtrlButton btnShopping = new CtrlButton (nMainBtnXpos2[6], nMainBtnYpos2[6], new Image2D (23, "cash_shop", false));
            btnShopping.setNotify(new CtrlNotify(this, 60));
			addChild (btnShopping);
		}

		// The leaderboard and achievements buttons sit outside the locale branch, so every locale
		// gets them.
		CtrlButton btnLeaderBoard = new CtrlButton (676, 436, new Image2D (def.IMAGE_COMMON, "bt_leaderboards", true));
		btnLeaderBoard.setNotify (new CtrlNotify (this, 80));;
		addChild (btnLeaderBoard);
		
		CtrlButton btnAchievements = new CtrlButton (816, 436, new Image2D (def.IMAGE_COMMON, "bt_achievements", true));
		btnAchievements.setNotify (new CtrlNotify (this, 90));
		addChild (btnAchievements);



		if (def.bKidVersion == true) {
			infomationbox = new Image2D (23, "information", false);
		}
		else {
			infomationbox = new Image2D ("information");
		}
		info_spade = new Image2D (23, "info_spade", false);
		rankingbox = new Image2D ("ranking");
		myrankingbar = new Image2D ("ranking_bar_mine");
		
		myLocation = new Image2D (7, MainApp.getInstance.strContryCode, false);
		// The kid version gets no betting scroller; otherwise a CtrlScrollDiamond child covers the
		// DF_DIAMOND_SCROLL_* rectangle.
		if (def.bKidVersion) {
		}
		else {
			bettingDiamond = new Image2D (def.IMAGE_COMMON, "batting", true);
			CtrlScrollDiamond bts = new CtrlScrollDiamond (bettingDiamond, DF_DIAMOND_SCROLL_XPOS, DF_DIAMOND_SCROLL_YPOS, DF_DIAMOND_SCROLL_WIDTH, DF_DIAMOND_SCROLL_HEIGHT);
			addChild (bts);
		}

		// fontRankingTime starts empty because drawRankTime passes its text on each call.
		// fontReceiving holds the waiting message that rankWnd shows until rankings are displayed.
		fontRankingTime = new MSFont (string.Empty, 1f, false);
		fontReceiving = new MSFont (def.getString (defText.Type.RECEIVE_RANK));
		
		// The tutorial overlay is made only below stage 2 and only if one isn't already held.
		// While it exists, onPressed and onReleased swallow input.
		if ( imgTutorial == null && StageInfo.getInstance.GetStage() < 2) {
			if (def.bKidVersion) {
				imgTutorial = new Image2D ("tutorial_KID");
			}
			else {
				imgTutorial = new Image2D ("tutorial");
			}
		}
		// rankList is static, so placeholder rows are built only on the first entry; later entries
		// reuse the same objects, and release resets them to placeholders. The nData of -1 marks a
		// placeholder, and rankWnd stops at the first such row.
		if(rankList[0] == null)
		{
			for(int i = 0; i < MAX_RANK; i++)
			{
				rankList[i] = new RankData();
				rankList[i].nData = -1;
				rankList[i].nLv = i + 1;
				rankList[i].nRank = i + 1;
				rankList[i].strID = "player" + (i + 1);
				rankList[i].strUserName = "Name" + (i + 1);
				rankList[i].strLanguage = "KR";
				rankList[i].strImgURL ="http://cdn.example/HeroTacTics3/default_profile.png";
			}
		}
		// nMaxRank = 101 makes tempMaxRank in rankWnd equal 100, the slot drawn as the player's
		// own bar. bShowRank false keeps rankWnd on the receiving message until the flag is set
		// true again.
		nMyRank = 0;
		nMaxRank = MAX_RANK;
		bShowRank = false;
		bRefreshRank = false;
		CtrlNetworkGame.m_bGameStart = false;
		bRemindTimedraw = false;
		MainApp.getInstance.SendRanking (0, 100);
		PacketSyncInfo.getInstance.setFirstMatch (true);
		// The ad call runs only when MainApp's previous state was 24 or 20.
		if(MainApp.getInstance.getPreState() == 24 || MainApp.getInstance.getPreState() == 20)
			TStoreInAppManager.Instance.GP_ShowInsertAd();

        Debug.Log("showDirectBanner Call !!");
	}

	/// <summary>
	/// Latches at most once per prepare through m_bIconChange. When the completed icon kind exceeds
	/// the stored previous kind, it stores the new kind and queues notification 1200 + kind - 1;
	/// for example, kind 3 queues 1202.
	/// </summary>
	public void IconChangeCheck()
	{
		if ( ! m_bIconChange )
		{
			if(MainApp.getInstance.getCompleteIconKind() > MainApp.getInstance.getPrevCompleteIconKind())
			{
				m_bIconChange = true;
				MainApp.getInstance.setPrevCompleteIconKind(MainApp.getInstance.getCompleteIconKind());
				
				if ( MainApp.getInstance.getCompleteIconKind() > 0)
				{
					nNotificationID = 1200 + (MainApp.getInstance.getCompleteIconKind()-1);
				}
			}
		}
	}
	
	/// <summary>
	/// Static, so it works without a scene instance. Clearing bShowRank sends rankWnd back to its
	/// receiving branch, and the error and name-input flags are cleared too.
	/// </summary>
	public static void refeshRank() {
		bRefreshRank = true;
		bShowRank = false;
		bError = false;
		bInputUserName = false;
	}
	
	/// <summary>
	/// The instance variant only sets bRefreshRank and leaves bShowRank and the other flags
	/// untouched.
	/// </summary>
	public void _refreshRank() {
		bRefreshRank = true;
	}
	
	/// <summary>
	/// Draws the time left until Sunday 19:00 UTC, rounded down to the largest whole unit. The
	/// bRemindTimedraw latch means only the first call after prepare draws anything.
	/// </summary>
	public void drawRankTime()
	{
		if(bRemindTimedraw == false)
		{
			bRemindTimedraw = true;
			int remindday = 0;
			int remindhour = 0;
			int remindminute = 0;
			
			// Only UTC is read, so the countdown does not depend on the device's time zone.
			DateTime cdateTime = System.DateTime.UtcNow;
			DayOfWeek day = cdateTime.DayOfWeek;
			int nhour = cdateTime.Hour;
			int nminute = cdateTime.Minute;
			//monday룰 기준
			if(day == DayOfWeek.Monday)
			{
				// Monday to Friday count whole days. For example, Wednesday 20:00 gives 3 (3 days
				// 23 hours remain) and Wednesday 10:00 gives 4 (4 days 9 hours).
				if(nhour >= 19)
				{
					remindday = 5;
				}
				else
				{
					remindday = 6;
				}
			}
			else if(day == DayOfWeek.Tuesday)
			{
				if(nhour >= 19)
				{
					remindday = 4;
				}
				else
				{
					remindday = 5;
				}
			}
			else if(day == DayOfWeek.Wednesday)
			{
				if(nhour >= 19)
				{
					remindday = 3;
				}
				else
				{
					remindday = 4;
				}
			}
			else if(day == DayOfWeek.Thursday)
			{
				if(nhour >= 19)
				{
					remindday = 2;
				}
				else
				{
					remindday = 3;
				}
			}
			else if(day == DayOfWeek.Friday)
			{
				if(nhour >= 19)
				{
					remindday = 1;
				}
				else
				{
					remindday = 2;
				}
			}
			else if(day == DayOfWeek.Saturday)
			{
				if(nhour >= 19)
				{
					// Saturday from 19:00 switches to hours, with 42 - hour counting to Sunday
					// 18:00; for example, 20:00 gives 22.
					remindday = 0;
					remindhour = 42 - nhour;
				}
				else
				{
					remindday = 1;
				}
			}
			else if(day == DayOfWeek.Sunday)
			{
				if(nhour >= 19)
				{
					// From Sunday 19:00 the count restarts at 6 days.
					remindday = 6;
				}
				else
				{
					// Sunday before 19:00 counts hours to 18:00, so 10:00 gives 8. At 18:xx the
					// hours reach 0 and 59 - minute is used instead; for example, 18:30 gives 29
					// minutes.
					remindhour = 18 - nhour;
					remindday = 0;
					if(remindhour == 0)
					{
						remindminute = 59 - nminute;
						if(remindminute < 0)
						{
							remindminute = 0;
						}
					}
				}
			}
			string strremindtime;
			strremindtime = String.Empty;
			// The Korea prefix comes first, then the first non-zero unit: days, else hours, else
			// minutes.
			if(Locale.isKorea())
			{
				strremindtime += def.getString(defText.Type.INFO_RANK_KOREA_TEXT);
			}
			if(remindday > 0)
			{
				strremindtime += remindday;
				strremindtime += def.getString(defText.Type.INFO_RANK_REMIND_DAY);
			}
			else if(remindhour > 0)
			{
				strremindtime += remindhour;
				strremindtime += def.getString(defText.Type.INFO_RANK_REMIND_HOUR);
			}
			else
			{
				strremindtime += remindminute;
				strremindtime += def.getString(defText.Type.INFO_RANK_REMIND_MINUTE);
			}
			fontRankingTime.drawString (strremindtime, GameManager.cx - 10, 82, exPlane.Anchor.TopCenter);
		}
	}
	
	//@Override
	public override void release() {
        // Ranking rows are reset to placeholders rather than freed, because rankList is static and
        // the next prepare reuses it; strImgURL is left as it is.
        Debug.Log("HideDirectBanner Call !!");
        TStoreInAppManager.Instance.hideAdMobTopBanner();
		for(int  i = 0; i < MAX_RANK; i++)
		{
			if ( rankList[i] != null)
			{
				rankList[i].nData = -1;
				rankList[i].nLv = i + 1;
				rankList[i].nRank = i + 1;
				rankList[i].strID = "player" + (i + 1);
				rankList[i].strUserName = "Name" + (i + 1);
				rankList[i].strLanguage = "KR";
			}
		}
		
		if ( imgMyIcon != null )
		{
			imgMyIcon.destroy();
			imgMyIcon = null;
		}
		
		if ( imgMyIconBtnEffect != null )
		{
			imgMyIconBtnEffect.destroy();
			imgMyIconBtnEffect = null;
		}
		
		if ( MyfbImg != null)
		{
			MyfbImg.destroy();
			MyfbImg = null;
		}
		
		if(MyfbShowImg != null)
		{
			MyfbShowImg.destroy();
			MyfbShowImg = null;
		}
		
		if(rankPanel != null )
		{
			rankPanel.destroy();
		}
		rankPanel = null;
		
		// Font slots are destroyed only up to nMaxRank here; destroyAll below then sweeps all
		// MAX_RANK slots of each array and skips the ones already nulled.
		for(int i = 0; i < nMaxRank; i++)
		{
			if(fontRank != null && fontRank[i] != null)
			{
				fontRank[i].destroy();
				fontRank[i] = null;
			}
			if(fontLevel != null && fontLevel[i] != null)
			{
				fontLevel[i].destroy();
				fontLevel[i] = null;
			}
			if(fontWin != null && fontWin[i] != null)
			{
				fontWin[i].destroy();
				fontWin[i] = null;
			}
			if(fontScore != null && fontScore[i] != null)
			{
				fontScore[i].destroy();
				fontScore[i] = null;
			}
			if(fontUserID != null && fontUserID[i] != null)
			{
				fontUserID[i].destroy();
				fontUserID[i] = null;
			}
		}
		// The font caches are cleared before base.release and removeAllChild run, and
		// Graphics2D.release follows them.
		destroyAll();
		base.release();
		removeAllChild();
		Graphics2D.release();
		
		if ( imgTutorial != null)
		{
			imgTutorial.destroy();
		}
		imgTutorial = null;
		
		if ( numDiamond != null) {
			numDiamond.destroy();
		}
		numDiamond = null;
		if(infomationbox != null)
		{
			infomationbox.destroy();
			infomationbox = null;
		}
		if(info_spade != null)
		{
			info_spade.destroy();
			info_spade = null;
		}
		if(rankingbox != null)
		{
			rankingbox.destroy();
			rankingbox = null;
		}
		if(myrankingbar != null)
		{
			myrankingbar.destroy();
			myrankingbar = null;
		}
		if(myLocation != null)
		{
			myLocation.destroy();
			myLocation = null;
		}
		// rankingbar has four slots; each one still set is destroyed and nulled.
		for(int i = 0; i < 4; i++)
		{
			if(rankingbar[i] != null)
			{
				rankingbar[i].destroy();
				rankingbar[i] = null;
			}
		} 
		
		if(fontRankingTime != null)
		{
			fontRankingTime.destroy();
		}
		fontRankingTime = null;
		if(fontReceiving != null)
		{
			fontReceiving.destroy();
		}
		fontReceiving = null;
	}
	

	//////////////////////////////////////////////
	// Member variable
	//////////////////////////////////////////////
	public const int px = 354, py = 288;
	public const int nYGap = 66;
	/// <summary>
	/// Gives 101 slots: indices 0 to 99 hold listed rows and 100 holds the player's own row, since
	/// prepare sets nMaxRank to this value.
	/// </summary>
	public const int MAX_RANK = 101;
	
	public bool m_bIconChange;
	protected MSFont fontReceiving;
	
	/// <summary>
	/// Per-slot font caches built lazily by rankWnd. A non-null slot is reused without its text
	/// being refreshed, until destroyAll or release clears it.
	/// </summary>
	protected MSFont[] fontScore = new MSFont[MAX_RANK];
	protected MSFont[] fontLevel = new MSFont[MAX_RANK];
	
	protected MSFont[] fontWin = new MSFont[MAX_RANK];
	protected MSFont[] fontUserID = new MSFont[MAX_RANK];
	protected MSFont[] fontRank = new MSFont[MAX_RANK];
	
	protected MSFont fontRankingTime;
	
	public ClippingPanel rankPanel;
	/// <summary>
	/// Static, so the ranking data and flags are shared by every instance and reachable from
	/// refeshRank.
	/// </summary>
	public static RankData[] rankList = new RankData[MAX_RANK];
	public static bool bRefreshRank = true;
	public static bool bShowRank = false;
	public static bool bError = false;
	public static bool bInputUserName = false;
	
	public int[] nMainMenuXpos = {0, 286, 500, 500, 578, 754};
	public int[] nMainMenuYpos = {490, 494, 450, 550, 494, 490};

	/// <summary>
	/// Index i places button i in prepare's order: option, FAQ, single play, network play, mail,
	/// gift and shop.
	/// </summary>
	public int[] nMainBtnXpos = { 10, 140, 530, 854, 660, 270, 400};
	public int[] nMainBtnYpos = { 510, 510, 510, 502, 510, 510, 510};

	public int[] nMainBtnXpos2 = { 10, 140, 530, 854, 660, 270, 400};
	public int[] nMainBtnYpos2 = { 510, 510, 510, 502, 510, 510, 510};
	
	//DF
	public const int DF_OPTION = 0;
	public const int DF_SINGLE = 1;
	public const int DF_DIAMOND_UP = 2;
	public const int DF_DIAMOND_DOWN = 3;
	public const int DF_NETWORK_PLAY = 4;
	public const int DF_CASH_SHOP = 5;
	
	private Image2D infomationbox;
	private Image2D info_spade;
	private Image2D rankingbox;
	private Image2D bettingDiamond;
	private Image2D myrankingbar;
	private Image2D myLocation;
	
	public Image2D imgTutorial = null;
	
	private Image2D[] rankingbar = new Image2D[4];
	
	public bool bAniPlay = true;
	
    public const int DF_DIAMOND_SCROLL_XPOS = 754;
	public const int DF_DIAMOND_SCROLL_YPOS = 494;
	/// <summary>
	/// rankWnd also reuses this value, 79, as the x of the player's own bar.
	/// </summary>
	public const int DF_DIAMOND_SCROLL_WIDTH = 79;
	public const int DF_DIAMOND_SCROLL_HEIGHT = 64;
	
	public const int DF_DIAMOND_BOX_XPOS = 457;
	public const int DF_DIAMOND_BOX_YPOS = 500;
	
    public const int DF_INFOMATION_BOX_XPOS= 650;
	public const int DF_INFOMATION_BOX_YPOS= 58;
	
    public const int DF_RANKING_BOX_XPOS= 50;
	public const int DF_RANKING_BOX_YPOS= 58;
	
	public const int DF_RANKING_START_XPOS= 84;
	/// <summary>
	/// With DF_RANKING_YGAP, this gives the own bar's base y in rankWnd: 51 * 7 + 134 - 20 = 471.
	/// </summary>
	public const int DF_RANKING_START_YPOS= 134;
	public const int DF_RANKING_YGAP= 51;
	
	private bool bAddBtn = true;
	public BKAnimationList pAni = null;
	public NumberSprite numDiamond = null;
	
	//@Override
	public virtual void rankWnd() {
		// When bShowRank is true, this draws the scroll bar, rebuilds the current page's rows into
		// rankPanel when the panel isn't showing, draws the panel and then draws the player's own
		// bar below it. When bShowRank is false, it shows only the blinking receiving message.
		int i;
		int rankCount = 0;
		
		const int nYGap = 51;
		
		// This is the own-row slot, which is 100 after prepare.
		int tempMaxRank = (nMaxRank - 1);
		if (bShowRank) {
			if (rankPanel != null && rankPanel.isScroll()) {
				// The scroll thumb's y is 138 + getActualScrl(259).
				ci.draw(def.IMAGE_COMMON, "scroll_back", GameManager.cx + 96, 138, exPlane.Anchor.TopCenter, true);
				ci.draw(def.IMAGE_COMMON, "scroll_bar", GameManager.cx + 98, 138 + rankPanel.getActualScrl(259), exPlane.Anchor.TopCenter, true);
			}
			
			if (rankPanel == null) {
				rankPanel = new ClippingPanel(64, 124, GameManager.ASW - 40, 306);
			}
			else if( page != old_page)
			{
				// After a page change, cached fonts are hidden and the prev/next buttons (IDs 110
				// and 111) are removed so addExtraBtn can re-add the right ones, then the panel is
				// cleared.
				_hideAll();
				for(i = 0; i < 2; i++)
				{
					removeChild(getChildByID(110 + i));
				}
				rankPanel.clearAll();
				old_page = page;
			}
			
			if (rankPanel != null && !rankPanel.isShow()) {
				// The page size comes from DF_RANKING_BOX_XPOS, which is 50, replacing the field's
				// default of 5.
				nPageSize = CtrlMainMenu.DF_RANKING_BOX_XPOS;
				// Counts rows up to the first non-null entry with an empty id or a negative nData;
				// a null entry does not stop the count.
				for(i = 0;i < nMaxRank ; i++)
				{
					if(rankList[i] != null && ((rankList[i].strID.Length <= 0) || rankList[i].nData < 0))
					{
						break;
					}
				}
				
				// Ceiling division: 73 rows give 73 / 50 = 1 plus 1 for the remainder, so two
				// pages, while exactly 100 rows also give two.
				nMaxPage = i / nPageSize;
				if(i % nPageSize != 0)
				{
					nMaxPage++;
				}
				
				addExtraBtn();
				
				// Walks one page (page 1 covers indices 50 to 99) and stops at the first invalid
				// row. rankCount is the row's position on the page and sets its y as rankCount *
				// 51.
				for (i = (page * nPageSize); i < page * nPageSize + nPageSize; i++) {
					if (rankList[i] != null && rankList[i].strID.Length > 0 && rankList[i].nData >= 0) {
						// The own-row slot takes its text from MainApp and nMyRank instead of
						// rankList, and the i < nMaxRank - 1 check below keeps it out of the
						// panel.
						if(i == tempMaxRank)
						{
							if(fontUserID[i] == null)
							{
								fontUserID[i] = new MSFont (MainApp.getInstance.strUserName.ToString(),1.8f);
								fontUserID[i].setColor(4285098345);
							}
							if(fontRank[i] == null)
							{
								fontRank[i] = new MSFont (nMyRank.ToString(),2.0f);
								fontRank[i].setColor(4286578688);
							}
							if(fontLevel[i] == null)
							{
								fontLevel[i] = new MSFont (MainApp.getInstance.strContryCode.ToString(),1.4f);
								fontLevel[i].setColor(MSFont.color000000);
							}
							if(fontWin[i] == null)
							{
								fontWin[i] = new MSFont (MainApp.getInstance.nWinCount.ToString(),1.0f);
								fontWin[i].setColor(MSFont.color000000);
							}
							if(fontScore[i] == null)
							{
								fontScore[i] = new MSFont (MainApp.getInstance.nDiamondCount.ToString(),1.2f);
							}
						}
						else
						{

							// Fonts are created only in empty slots, so a row's text stays fixed
							// until the caches are destroyed.
							if(fontRank[i] == null)
							{
								fontRank[i] = new MSFont ((i+1).ToString(),2.6f);
								fontRank[i].setColor(4286578688);
							}
							if(fontLevel[i] == null)
							{
								fontLevel[i] = new MSFont (rankList[i].strLanguage.ToString(),1.3f);
								fontLevel[i].setColor(MSFont.color000000);
							}
							if(fontWin[i] == null)
							{
								fontWin[i] = new MSFont (rankList[i].nLv.ToString(),1.3f);
								fontWin[i].setColor(MSFont.color000000);
							}
							if(fontScore[i] == null)
							{
								fontScore[i] = new MSFont (rankList[i].nData.ToString(),1.4f);
							}
							if(fontUserID[i] == null)
							{
								fontUserID[i] = new MSFont (rankList[i].strUserName,1.8f);
								fontUserID[i].setColor(4285098345);
							}
						}
						
						// Each row adds its bar, an image named by strLanguage, four fonts and a
						// FacebookImage loaded from strImgURL, all offset from the row's y.
						if (i < nMaxRank - 1) {
							Image2D getimage = new Image2D ("ranking_bar_other");
							rankPanel.addPlane (getimage, 15, (rankCount*nYGap), exPlane.Anchor.TopLeft);
							getimage.show();
							
							getimage = new Image2D ( 7 ,rankList[i].strLanguage, false);
							rankPanel.addPlane (getimage, 350, 10 + (rankCount*nYGap), exPlane.Anchor.TopLeft);
							getimage.show();
							
							rankPanel.addPlane (fontRank[i], 65, - 6 + (rankCount*nYGap), false, exPlane.Anchor.TopCenter, false);
							rankPanel.addPlane (fontLevel[i], 402, 0 + (rankCount*nYGap) + 20, false, exPlane.Anchor.TopLeft, false);
							rankPanel.addPlane (fontWin[i], 472, 0 +  (rankCount*nYGap), false, exPlane.Anchor.TopLeft, false);
							rankPanel.addPlane (fontScore[i], 472, 20 +  (rankCount*nYGap), false, exPlane.Anchor.TopLeft, false);
							
							FacebookImage getfbimage = new FacebookImage();
							getfbimage.prepare(rankList[i].strImgURL, true);
							rankPanel.addPlane (getfbimage, 108, 6 + (rankCount*nYGap), exPlane.Anchor.TopLeft);
							
							rankPanel.addPlane (fontUserID[i], 156, - 22 + (rankCount*nYGap), false, exPlane.Anchor.TopLeft, true);
						}
					}
					else 
					   break;
				
					rankCount++;
				}
				
				if (rankPanel != null) {
					// The scroll range is set from the row height of 51 and the number of rows
					// walked.
					rankPanel.setMaxScroll(nYGap, rankCount);
				}
			}
			
			if (rankPanel != null) {
				rankPanel.draw();
			}
			
			// If the page loop never filled the own slot, its fonts are built here from
			// PacketSyncInfo's name and MainApp's values.
			if(fontRank[tempMaxRank] == null)
			{
				if(fontUserID[tempMaxRank] == null)
				{
					fontUserID[tempMaxRank] = new MSFont (PacketSyncInfo.getInstance.getgpName().ToString(),1.8f);
					fontUserID[tempMaxRank].setColor(4285098345);
				}
				if(fontRank[tempMaxRank] == null)
				{
					fontRank[tempMaxRank] = new MSFont (nMyRank.ToString(),2.0f);
					fontRank[tempMaxRank].setColor(4286578688);
				}
				if(fontLevel[tempMaxRank] == null)
				{
					fontLevel[tempMaxRank] = new MSFont (MainApp.getInstance.strContryCode.ToString(),1.2f);
					fontLevel[tempMaxRank].setColor(MSFont.color000000);
				}
				if(fontWin[tempMaxRank] == null)
				{
					fontWin[tempMaxRank] = new MSFont (MainApp.getInstance.nWinCount.ToString(),1.0f);
					fontWin[tempMaxRank].setColor(MSFont.color000000);
				}
				if(fontScore[tempMaxRank] == null)
				{
					fontScore[tempMaxRank] = new MSFont (MainApp.getInstance.nLossCount.ToString(),1.0f);
				}
			}
			
			if(fontRank[tempMaxRank] != null)
			{
				int X = DF_DIAMOND_SCROLL_WIDTH;
				// X = 79 and Y = 471, so the bar image sits at (79, 441) and the rank text is
				// centred at (129, 465).
				int Y = DF_RANKING_YGAP * 7 + DF_RANKING_START_YPOS - 20;
				
				ci.draw(-1,"ranking_bar_mine", X, Y - 30, exPlane.Anchor.TopLeft, true);
				
				// An empty name shows the no-rank text in place of the stats and picture.
				if(PacketSyncInfo.getInstance.getgpName() == string.Empty)
				{
					if(fontUserID[tempMaxRank] != null)
					{
						fontUserID[tempMaxRank].drawString(def.getString(defText.Type.NORANK), 214, Y - 30 + 6, exPlane.Anchor.TopLeft).setZ( Image2D.depth );
					}
				}
				else
				{
					ci.draw(7, MainApp.getInstance.strContryCode, 414, Y + 10 - 32, exPlane.Anchor.TopLeft, false);
					
					fontRank[tempMaxRank].drawString(X + DF_RANKING_BOX_XPOS, Y - 6, exPlane.Anchor.MidCenter).setZ( Image2D.depth );
					
					if(fontLevel[tempMaxRank] != null)
					{
						fontLevel[tempMaxRank].setColor(MSFont.color000000);
						fontLevel[tempMaxRank].drawString(466, Y - 30 + 6 + 16, exPlane.Anchor.TopLeft).setZ( Image2D.depth );
					}
					if(fontWin[tempMaxRank] != null)
					{
						fontWin[tempMaxRank].setColor(MSFont.color000000);
						fontWin[tempMaxRank].drawString(536, Y - 30 + 6, exPlane.Anchor.TopLeft).setZ( Image2D.depth );
					}
					if(fontScore[tempMaxRank] != null)
						fontScore[tempMaxRank].drawString(536, Y + 22 - 30 + 4, exPlane.Anchor.TopLeft).setZ( Image2D.depth );
					
					MyProfileLoading();
					
					if(fontUserID[tempMaxRank] != null)
						fontUserID[tempMaxRank].drawString(PacketSyncInfo.getInstance.getgpName(), 220, Y - 30 + 8, exPlane.Anchor.TopLeft).setZ( Image2D.depth );
					
				}
			}
			
			// Once rankings show, the receiving font is destroyed, and only prepare creates it
			// again.
			if (fontReceiving != null) {
				fontReceiving.destroy();
				fontReceiving = null;
			}
		}
		else {
			if (fontReceiving != null) {
				// The message bobs by 10 pixels: it is offset 10 while getSystemTime() % 500 is
				// below 250, and 0 otherwise.
				fontReceiving.drawString(GameManager.cx - 180, GameManager.cy -30 + (def.getSystemTime() % 500 < 250 ? 10 : 0), exPlane.Anchor.MidCenter).setZ( Image2D.depth );
			}
		}
	}
	
	protected void addExtraBtn() {
		
		// Adds the prev button (ID 110) only when page > 0 and the next button (ID 111) only when
		// page < nMaxPage - 1. The getChildByID checks stop repeat calls from adding duplicates;
		// for example, page 0 of 2 gets only next.
		if (page > 0 && getChildByID(110) == null) {
			CtrlButton btnPrev = null;
			if (Locale.isJapan()) {
				btnPrev = new CtrlButton(GameManager.cx - 286, 73, 60, CtrlMainMenu.DF_RANKING_BOX_XPOS, new Image2D(def.IMAGE_COMMON, "left", true));
			}
			else {
				btnPrev = new CtrlButton(GameManager.cx - 276, 73, 60, CtrlMainMenu.DF_RANKING_BOX_XPOS, new Image2D(def.IMAGE_COMMON, "left", true));
			}
			btnPrev.setNotify(new CtrlNotify(this, 110));
			addChild(btnPrev);
		}
		if (page < nMaxPage - 1 && getChildByID(111) == null) {
			CtrlButton btnNext = null;
			if (Locale.isJapan()) {
				btnNext = new CtrlButton(GameManager.cx - 96, 73, 60, CtrlMainMenu.DF_RANKING_BOX_XPOS, new Image2D(def.IMAGE_COMMON, "right", true));
			}
			else {
				btnNext = new CtrlButton(GameManager.cx - 120, 73, 60, CtrlMainMenu.DF_RANKING_BOX_XPOS, new Image2D(def.IMAGE_COMMON, "right", true));
			}
			
			btnNext.setNotify(new CtrlNotify(this, 111));
			addChild(btnNext);
		}
	}
	
	protected void destroyAll() {
		// Destroys and nulls every slot of all five font caches across the full MAX_RANK range.
		for(int i = 0 ; i < MAX_RANK; i ++)
		{
			if(fontScore[i] != null)
			{
				fontScore[i].destroy();
				fontScore[i] = null;
			}
		}
		for(int i = 0 ; i < MAX_RANK; i ++)
		{
			if(fontLevel[i] != null)
			{
				fontLevel[i].destroy();
				fontLevel[i] = null;
			}
		}
		for(int i = 0 ; i < MAX_RANK; i ++)
		{
			if(fontWin[i] != null)
			{
				fontWin[i].destroy();
				fontWin[i] = null;
			}
		}
		for(int i = 0 ; i < MAX_RANK; i ++)
		{
			if(fontUserID[i] != null)
			{
				fontUserID[i].destroy();
				fontUserID[i] = null;
			}
		}
		for(int i = 0 ; i < MAX_RANK; i ++)
		{
			if(fontRank[i] != null)
			{
				fontRank[i].destroy();
				fontRank[i] = null;
			}
		}
	}
	
	protected void _hideAll() {
		// Hides cached fonts in slots 0 to 99 without destroying them, so rankWnd's lazy checks
		// can reuse them; slot 100, drawn directly as the own row, is not touched.
		for(int i = 0 ; i < 100; i ++)
		{
			if(fontScore[i] != null)
			{
				fontScore[i].hide();
			}
		}
		for(int i = 0 ; i < 100; i ++)
		{
			if(fontLevel[i] != null)
			{
				fontLevel[i].hide();
			}
		}
		for(int i = 0 ; i < 100; i ++)
		{
			if(fontWin[i] != null)
			{
				fontWin[i].hide();
			}
		}
		for(int i = 0 ; i < 100; i ++)
		{
			if(fontUserID[i] != null)
			{
				fontUserID[i].hide();
			}
		}
		for(int i = 0 ; i < 100; i ++)
		{
			if(fontRank[i] != null)
			{
				fontRank[i].hide();
			}
		}
	}
	
	/// <summary>
	/// page is the page shown and old_page is the last one built. nMaxPage bounds both the next
	/// button and page stepping in procBtnNotification.
	/// </summary>
	public int page = 0;
	public int old_page;
	public int nPageSize = 5;
	public int nMaxPage = 1;
	
	public void MyProfileLoading() {
		// Does nothing without a picture URL. Otherwise it starts one FacebookImage, and on the
		// first call where update() returns true it copies that texture into a new 38×38 image,
		// which every later call draws at (172, 447).
		if(PacketSyncInfo.getInstance.getgpImgURL() != null  && PacketSyncInfo.getInstance.getgpImgURL().Length > 0)
		{
			if(MyfbImg == null)
			{
				MyfbImg = new FacebookImage();
				MyfbImg.prepare(PacketSyncInfo.getInstance.getgpImgURL(), true);
			}
			
			if(MyfbShowImg == null && MyfbImg != null && MyfbImg.update())
			{
				MyfbShowImg = Image2D.createEmpty(38, 38);
				MyfbShowImg.sprite.gameObject.renderer.material.mainTexture = MyfbImg._tex.tex;
			}
			
			if(MyfbShowImg != null)
			{
				MyfbShowImg.draw(172 , 447);
			}
		}
	}
	
	
	public static int nMaxRank = 0;
	public static int nMyRank = 0;
	public bool bRemindTimedraw = false;
	
	private FacebookImage MyfbImg = null;
	private Image2D MyfbShowImg = null;
	
	private Image2D imgMyIcon = null;
	private Image2D imgMyIconBtnEffect = null;
	
	void procBtnNotification() {
		// A negative ID means nothing is pending. IDs 110 and 111 step page within 0 to nMaxPage -
		// 1, so 111 on the last page does nothing, and any other ID becomes MainApp.nScene.
		if (nNotificationID < 0) return;
		
		switch(nNotificationID) {
		case 110: {
			if (page > 0) {
				page--;
			}
			break;
		}
		case 111: {
			if (page < nMaxPage - 1) {
				page++;
			}
			break;
		}
		default:
			MainApp.getInstance.nScene = nNotificationID;
			break;
		}
		// The pending ID is reset afterwards, so each one acts only once.
		nNotificationID = -1;
	}
	
	
	//@Override
	public override void onPaint() { 
		
		// Draw order sets the layering: the boxes, the ranking window, scroll processing, the
		// diamond count, the base children, then the badge and tutorial on top.
		infomationbox.draw(DF_INFOMATION_BOX_XPOS, DF_INFOMATION_BOX_YPOS);
		info_spade.draw(DF_INFOMATION_BOX_XPOS + 214 , DF_INFOMATION_BOX_YPOS + 320);
		rankingbox.draw(50, 58);
		rankWnd();
		if (rankPanel != null) {
			rankPanel.scrollProc();
		}
		
		numDiamond.draw((int)MainApp.getInstance.nDiamondCount, 750, 344, exPlane.Anchor.TopCenter);
		
		base.onPaint();
		
		// Runs only while MainApp.bReferCheck is false and then sets it true. A referral string
		// longer than 3 characters queues 1980 and sends the update; otherwise pending invites
		// queue 1990, and failing both, the icon check runs.
		if(MainApp.bReferCheck == false)
		{
			MainApp.bReferCheck = true;
			string strReceiveUser = TStoreInAppManager.Instance.getRefer ();
			if(strReceiveUser.Length > 3) {
				nNotificationID = 1980;
				MainApp.getInstance.SendOtherUpdate(strReceiveUser);
			}else if( MainApp.getInstance.nInviteFriendCount > 0 ) {
                nNotificationID = 1990;
            }
            else
            {
                IconChangeCheck();
            }
		}
		else {
			IconChangeCheck();
		}
		
		if ( imgMyIcon != null  ) {
			// A level-0 badge and its effect use slightly different positions from other levels.
			if ( MainApp.getInstance.nLVIcon == 0  ) {
				imgMyIcon.draw(899, 114);
				imgMyIconBtnEffect.draw(899, 114);
			} else {
				imgMyIcon.draw(902, 115);
				imgMyIconBtnEffect.draw(899, 113 );
			}
		}
		
		if ( StageInfo.getInstance.GetStage() < 2 && imgTutorial != null ) {
			imgTutorial.draw(def.PAD_L, 0).setZ(0.0f);
		}
		
		
		if ( bShowRank ) {
			IconChangeCheck();
		}
		
		// Runs last, so an ID set earlier in this frame acts in the same frame.
		procBtnNotification();
	}
	
	//@Override
	public override bool onPressed(int px, int py) {
		// Presses are swallowed while the tutorial exists, and onReleased then destroys it, so one
		// tap dismisses it.
		if (imgTutorial != null) {

			return true;
		}
		
		if (rankPanel != null && rankPanel.onPressed(px, py)) {
			return true;
		}
		return base.onPressed(px, py);
	}
	
	//@Override
	public override bool onDragged(int px, int py) {
		
		// A drag the panel handles goes no further; anything else falls to the base scene.
		if ( rankPanel != null && rankPanel.onDragged(px, py) ) {
			return true;
		}
		
		return base.onDragged(px, py);
	}
	
	//@Override
	public override bool onReleased(int px, int py) {
		if ( imgTutorial != null ) {
			imgTutorial.destroy();
			imgTutorial = null;
			
			return true;
		}

		// A fixed hit box (x from ASW - 145 up to ASW - 60, y from 94 up to 179) is checked before
		// the panel and sends scene ID 96 at once through procBtnNotification.
		if ( px >= (GameManager.ASW - 145) && px < (GameManager.ASW - 60) && py >= 94 && py < 94 + 85) {
			nNotificationID = 96;
			procBtnNotification();
			return true;
		}

		if (rankPanel != null && rankPanel.onReleased(px, py)) {
			return true;
		}
		return base.onReleased(px, py);
	}
}

/// <summary>
/// Holds a friend's id, name and score with either a supplied image or a FacebookImage prepared
/// from the id.
/// </summary>
public class _Friend {
	public _Friend(string id, string name, int score, Image2D img) {
		this.id = id;
		this.name = name;
		this.score = score;
		
		// With no image, fbImg is started from the id; otherwise fbImg stays null and img holds
		// the supplied image.
		if (img == null) {
			fbImg = new FacebookImage();
			fbImg.prepare(id, false );
		}
		else
			this.img = img;
	}
	/// <summary>
	/// Both fields are nulled, so a second call, such as the finalizer after an explicit destroy,
	/// does nothing.
	/// </summary>
	public void destroy() {
		if (img != null) img.destroy();
		img = null;
		if (fbImg != null) fbImg.destroy();
		fbImg = null;
	}
	
	public string id;
	public string name;
	public int score;
	public FacebookImage fbImg;
	public Image2D img;	
	
	/// <summary>
	/// The finalizer runs destroy when the object is collected.
	/// </summary>
	~_Friend() {
		destroy();
	}
	
	/// <summary>
	/// Returns true when a supplied image exists or the FacebookImage reports bComplete.
	/// </summary>
	public bool isValidImage() {
		return img != null || fbImg.bComplete;
	}
}
