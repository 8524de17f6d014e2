/*
 * Builds and runs the shop scene. prepare resets the lobby sync state and adds the menu, back,
 * leaderboard and achievement buttons as children, plus the betting-step control outside the kid
 * build. It also loads the panel, card and cash-pack images that onPaint draws each frame. Presses
 * are hit-tested against six cash-pack slots and four card slots before the children see them; a
 * hit stores the selection in PacketSyncInfo and sets nNotificationID. procBtnNotification then
 * turns that ID into a scene number on MainApp, or toggles the spade shop and rebuilds the card
 * labels, and clears it.
 */
using UnityEngine;


public class CtrlShop : CtrlScene 
{
	public static bool bError = false;
	
	/// <summary>
	/// True when the synced item count for that 0-based slot is positive.
	/// </summary>
	public bool IsHaveCard( int nIcon )
	{
		bool bHave = false;
		
		if ( PacketSyncInfo.getInstance.m_nHaveItem[nIcon] > 0 )
		{
			bHave = true;			
		}		
		return bHave;
	}
	
	/// <summary>
	/// Reloads the player's level icon. When nLVIcon is 0 or less, the old icon is dropped and no
	/// icon is drawn.
	/// </summary>
	public void ChangeMyIconImage ()
	{
		
		if ( imgMyIcon !=null ) {
			imgMyIcon.destroy();
			imgMyIcon = null;
		}
		
		if ( MainApp.getInstance.nLVIcon > 0 )
		{
			string cardname = "Icon" + MainApp.getInstance.nLVIcon;
			imgMyIcon = new Image2D( 23, cardname, false );						
		}
	}
	
	/// <summary>
	/// Card labels are always rebuilt, so a repeat call refreshes them. Card and cash-pack images
	/// are created only when missing and survive repeated calls until release.
	/// </summary>
	public void ShopPrepare()
	{
		for ( int i = 0; i < 4; i++ )
		{
			if( imgCardInfo[i] != null ) {
				imgCardInfo[i].destroy();
				imgCardInfo[i] = null;
			}

		}
		for ( int i = 0; i < 4; i++ )
		{
			if( imgCard[i] == null ) {
				imgCard[i] = new Image2D( 23, "shop_card_0"+(i+1), false );
			}
		}
		
		// Label for card slot i: owned and equipped (i + 1 equals the 1-based nCardKind) shows
		// use. Owned but not equipped shows get. Not owned shows a price image that depends on the
		// kid build.
		for ( int i = 0; i < 4; i++ )
		{
			if ( IsHaveCard(i) == true )
			{
				if ( i+1 == MainApp.getInstance.nCardKind )
				{
					imgCardInfo[i] = new Image2D( def.IMAGE_COMMON,"use", true );			
				}
				else
				{
					imgCardInfo[i] = new Image2D( def.IMAGE_COMMON,"get", true );			
				}
			}
			else
			{
				if (def.bKidVersion == true) {
					imgCardInfo[i] = new Image2D( 23, "price_free", false );
				} else {
					imgCardInfo[i] = new Image2D( 23, "price_chip", false );
				}
			}
		}

        // The two builds differ only in the images for slots 3 and 4.
        if (def.bKidVersion)
        {

            if (imgSpadeBuy[0] == null)             imgSpadeBuy[0] = new Image2D("cash_free");
            if (imgSpadeBuy[1] == null)             imgSpadeBuy[1] = new Image2D("cash_10");
            if (imgSpadeBuy[2] == null)             imgSpadeBuy[2] = new Image2D("cash_50");
            if (imgSpadeBuy[3] == null)             imgSpadeBuy[3] = new Image2D("cash_100");
            if (imgSpadeBuy[4] == null)             imgSpadeBuy[4] = new Image2D("cash_500");
            if (imgSpadeBuy[5] == null) imgSpadeBuy[5] = new Image2D("Adfree");
        }
        else
        {
            if (imgSpadeBuy[0] == null)             imgSpadeBuy[0] = new Image2D("cash_free");
            if (imgSpadeBuy[1] == null)             imgSpadeBuy[1] = new Image2D("cash_10");
            if (imgSpadeBuy[2] == null)             imgSpadeBuy[2] = new Image2D("cash_50");
            if (imgSpadeBuy[3] == null)             imgSpadeBuy[3] = new Image2D("cash_100_15");
            if (imgSpadeBuy[4] == null)             imgSpadeBuy[4] = new Image2D("cash_500_15");
            if (imgSpadeBuy[5] == null) imgSpadeBuy[5] = new Image2D("Adfree");
        }
        ChangeMsgAndButton();
	}
		
	public void ChangeMsgAndButton()
	{
	}
	
	/// <summary>
	/// Picks the follow-up by ownership and dispatches it at once: owned and equipped gives 117,
	/// owned otherwise gives 87, and not owned gives 91. For example, card 1 owned while nCardKind
	/// is 2 gives 117.
	/// </summary>
	public void ChangeCardSelect (int nSelect)
	{		
		PacketSyncInfo.getInstance.setShopSelectIcon( nSelect );
		ChangeMsgAndButton ();		
		
		if ( IsHaveCard(PacketSyncInfo.getInstance.getShopSelectIcon()) == true )
		{
			if ( PacketSyncInfo.getInstance.getShopSelectIcon() + 1 == MainApp.getInstance.nCardKind )
			{
				nNotificationID = 117;
				procBtnNotification ();
			}
			else            
			{
				nNotificationID = 87;
				procBtnNotification ();
			}
		}
		else            
		{
			nNotificationID = 91;
			procBtnNotification ();
		}		
	}
	
	/// <summary>
	/// Both branches store the slot and dispatch 81; they differ only in whether ChangeMsgAndButton
	/// runs before or after the slot is stored.
	/// </summary>
	public void ChangeSelect (int nSelect)
	{
        if (def.bKidVersion == true)
        {
            ChangeMsgAndButton ();
            PacketSyncInfo.getInstance.setShopSelectIcon(nSelect);
            nNotificationID = 81;
            procBtnNotification();
        }
        else
        {
            PacketSyncInfo.getInstance.setShopSelectIcon(nSelect);
            
            ChangeMsgAndButton ();		

            nNotificationID = 81;
            procBtnNotification ();
        }
	}	
	
	public override void prepare()
	{
        // Sync and other-player state is reset and the lobby entered before any control is built.
        PacketSyncInfo.getInstance.SetKidDiaRewardCheck(false);
		MainApp.getInstance.showLoadMyphoto();
		bAniPlay = true;
		
		// 스크린 바운드를 설정.
		setBounds(0, 0, GameManager.ASW, GameManager.ASH);

		PacketSyncInfo.getInstance.InitData ();
		PacketSyncInfo.getInstance.InitWinID ();
		PacketSyncInfo.getInstance.InitgpOtherRid ();
		MainApp.getInstance.InitOtherInfoReceive ();
		PacketSyncInfo.getInstance.setgpOtherImgURL (string.Empty);
		MainApp.getInstance.EnterLobby ();
		
		// Korean locale uses nMainBtnXpos/nMainBtnYpos and other locales use the arrays ending in
		// 2. Each button carries its notification number in its CtrlNotify, and the cash shop
		// button is added disabled.
		numDiamond = new NumberSprite ( 17, -1, 12, true );
		if ( Locale.isKorea() ) {
			CtrlButton btnMain_setting = new CtrlButton( nMainBtnXpos[0], nMainBtnYpos[0], new Image2D ( 23, "option", false ) );
			btnMain_setting.setNotify( new CtrlNotify( this, 10 ) );
			addChild( btnMain_setting );

			CtrlButton btnMain_faq = new CtrlButton( nMainBtnXpos[1], nMainBtnYpos[1], new Image2D ( 23, "faq", false ) );
			btnMain_faq.setNotify( new CtrlNotify( this, 720 ) );
			addChild( btnMain_faq );

			CtrlButton btnMain_SingleMod = new CtrlButton( nMainBtnXpos[2], nMainBtnYpos[2], new Image2D ( 23, "single_play", false ) );
			btnMain_SingleMod.setNotify( new CtrlNotify( this, 20 ) );
			addChild( btnMain_SingleMod );

			CtrlButton btnMain_BetSelectMod = new CtrlButton( nMainBtnXpos[3], nMainBtnYpos[3], new Image2D ( 23, "network_play", false ) );	// 베팅게임
			btnMain_BetSelectMod.setNotify( new CtrlNotify( this, 70 ) );
			addChild( btnMain_BetSelectMod );

			CtrlButton btnMain_mail = new CtrlButton( nMainBtnXpos[4], nMainBtnYpos[4], new Image2D ( 23, "mail", false ) );
			btnMain_mail.setNotify( new CtrlNotify( this, 252 ) );
			addChild( btnMain_mail );

			CtrlButton btnMain_Gift = new CtrlButton( nMainBtnXpos[5], nMainBtnYpos[5], new Image2D ( 23, "gift", false ) );
			btnMain_Gift.setNotify( new CtrlNotify( this, 740 ) );
			addChild( btnMain_Gift );

			CtrlButton btnCashShop = new CtrlButton( nMainBtnXpos[6], nMainBtnYpos[6], new Image2D ( 23, "cash_shop", false ) );
			btnCashShop.setNotify( new CtrlNotify( this, 60 ) );
			btnCashShop.setDisable(true);
			addChild( btnCashShop );
		} else {
			CtrlButton btnMain_setting = new CtrlButton( nMainBtnXpos2[0], nMainBtnYpos2[0], new Image2D ( 23, "option", false ) );
			btnMain_setting.setNotify( new CtrlNotify( this, 10 ) );
			addChild( btnMain_setting );
			
			CtrlButton btnMain_faq = new CtrlButton( nMainBtnXpos2[1], nMainBtnYpos2[1], new Image2D ( 23, "faq", false ) );
			btnMain_faq.setNotify( new CtrlNotify( this, 720 ) );
			addChild( btnMain_faq );
			
			CtrlButton btnMain_SingleMod = new CtrlButton( nMainBtnXpos2[2], nMainBtnYpos2[2], new Image2D ( 23, "single_play", false ) );
			btnMain_SingleMod.setNotify( new CtrlNotify( this, 20 ) );
			addChild( btnMain_SingleMod );
			
			CtrlButton btnMain_BetSelectMod = new CtrlButton( nMainBtnXpos2[3], nMainBtnYpos2[3], new Image2D ( 23, "network_play", false ) );	// 베팅게임
			btnMain_BetSelectMod.setNotify( new CtrlNotify( this, 70 ) );
			addChild( btnMain_BetSelectMod );
			
			CtrlButton btnMail = new CtrlButton( nMainBtnXpos2[4], nMainBtnYpos2[4], new Image2D ( 23, "mail", false ) );
			btnMail.setNotify( new CtrlNotify( this, 252 ) );
			addChild( btnMail );

			CtrlButton btnGift = new CtrlButton( nMainBtnXpos2[5], nMainBtnYpos2[5], new Image2D ( 23, "gift", false ) );
			btnGift.setNotify( new CtrlNotify( this, 740 ) );
			addChild( btnGift );
			
			CtrlButton btnCashShop = new CtrlButton( nMainBtnXpos2[6], nMainBtnYpos2[6], new Image2D ( 23, "cash_shop", false ) );
			btnCashShop.setNotify( new CtrlNotify( this, 60 ) );
			btnCashShop.setDisable(true);
			addChild( btnCashShop );
		}
		
		CtrlButton btnBackScene = new CtrlButton( 968, 16, new Image2D ( 23, "back_btn", false ) );
		btnBackScene.setNotify( new CtrlNotify( this, 80 ) );
		addChild( btnBackScene );
		
		if ( def.bKidVersion == true ) {
			infomationbox = new Image2D( 23, "information", false ); 
		} else {
			infomationbox = new Image2D( "information" ); 
		}		
		Badgesbox = new Image2D ( 23,"Shop_back", false ); 
		
		// btnBackScene is reused for the leaderboards button; the back button added earlier stays
		// attached as a child.
		btnBackScene = new CtrlButton( 676, 408, new Image2D ( def.IMAGE_COMMON, "bt_leaderboards", true ) );
		btnBackScene.setNotify( new CtrlNotify( this, 180 ) );
		addChild( btnBackScene );
		
		CtrlButton btnAchievement = new CtrlButton( 816, 408, new Image2D ( def.IMAGE_COMMON, "bt_achievements", true ) );
	 	btnAchievement.setNotify( new CtrlNotify( this, 190 ) );
		addChild( btnAchievement );
		
		// The betting-step control exists only outside the kid build. It takes bettingDiamond and
		// destroys it in its own release.
		if ( def.bKidVersion == true )
        {
		}
		else 
		{
			bettingDiamond = new Image2D( def.IMAGE_COMMON, "batting", true );		
			CtrlScrollDiamond ctrlScrollBetting = new CtrlScrollDiamond( bettingDiamond, DF_DIAMOND_SCROLL_XPOS, DF_DIAMOND_SCROLL_YPOS, DF_DIAMOND_SCROLL_WIDTH, DF_DIAMOND_SCROLL_HEIGHT );
			addChild( ctrlScrollBetting );
		}

		ShopPrepare();
		info_spade = new Image2D ( 23, "info_spade", false );

		// Same loading rule as ChangeMyIconImage, without the prior destroy.
		if ( MainApp.getInstance.nLVIcon > 0 )
		{
			string cardname = "Icon" + MainApp.getInstance.nLVIcon;
			imgMyIcon = new Image2D( 23, cardname, false );						
		}

		bRemindTimedraw = false;				
	}
	
	// Call it when Scene is changed.
	public override void release() {
		// Arrays are emptied, not reallocated, so the next prepare recreates every image through
		// the null checks in ShopPrepare.
		for ( int i = 0; i < imgSpadeBuy.Length; i++ )
		{
			if ( imgSpadeBuy[i] != null ) {
				imgSpadeBuy[i].destroy();
				imgSpadeBuy[i] = null;
			}
		}
		if ( info_spade!=null ) {
			info_spade.destroy();
			info_spade = null;
		}

		for ( int i = 0; i < 4; i++ )
		{
			if ( imgCard[i] != null ) {
				imgCard[i].destroy ();
				imgCard[i] = null;
			}
			if( imgCardInfo[i] != null ) {
				imgCardInfo[i].destroy();
				imgCardInfo[i] = null;
			}
		}
		if ( imgMyIcon!=null ) {
			imgMyIcon.destroy();
			imgMyIcon = null;
		}
		if( MyfbImg != null )			{		MyfbImg.destroy ();		MyfbImg = null;	}
		if( MyfbShowImg != null )		{		MyfbShowImg.destroy ();	MyfbShowImg =null;	}
		destroyAll();
		base.release();

		removeAllChild();

		Graphics2D.release();
		if ( numDiamond !=null )	numDiamond.destroy ();
		numDiamond = null;
		if ( infomationbox !=null ) {
			infomationbox.destroy();
			infomationbox = null;
		}
		if ( Badgesbox !=null ) {
			Badgesbox.destroy();
			Badgesbox = null;
		}
	}
	
	protected void destroyAll() {
	}
	
	/// <summary>
	/// Each call moves one step. It starts the download from the synced picture URL once and builds
	/// a 38 by 38 image from the texture once update reports true. Nothing is drawn until enough
	/// calls have polled the download; once ready, the picture is drawn at 172, 419. With a null or
	/// empty URL the method does nothing.
	/// </summary>
	public void MyProfileLoading() {
		
		if( PacketSyncInfo.getInstance.getgpImgURL() != null && PacketSyncInfo.getInstance.getgpImgURL().Length > 0 ) {			
			
			if( MyfbImg == null )	{
				MyfbImg = new FacebookImage();
				MyfbImg.prepare( PacketSyncInfo.getInstance.getgpImgURL() , true );
			}
			
			if( MyfbShowImg == null && MyfbImg != null && MyfbImg.update() == true )
			{
				MyfbShowImg = Image2D.createEmpty( 38, 38 );
				MyfbShowImg.sprite.gameObject.renderer.material.mainTexture = MyfbImg._tex.tex;
			}
			
			if ( MyfbShowImg != null ) {
				MyfbShowImg.draw( 172, 419 );
			}
		}
	}
	
	/// <summary>
	/// Slot i draws at nBadgeXpos[i], nBadgeYpos[i], so the position arrays need at least as many
	/// entries as imgSpadeBuy.
	/// </summary>
	public void ShopDraw() 
	{
		for ( int i = 0; i < imgSpadeBuy.Length; i++ )
		{
			if ( imgSpadeBuy[i] != null ) {
				imgSpadeBuy[i].draw( nBadgeXpos[i], nBadgeYpos[i] );				
			}
		}		
	}
	
	public void drawCardShop()
	{
		for ( int i = 0; i < 4; i++ )
		{
			if ( imgCard[i] != null ) {
				imgCard[i].draw( nCardXpos[i], nCardYpos[i] );
			}
			if( imgCardInfo[i] != null ) {
				// The label sits 5 pixels left of and 114 below the card, so card 0 gets its label
				// at 111, 228.
				imgCardInfo[i].draw( nCardXpos[i]-5, nCardYpos[i]+114 );
			}
		}
		
	}
	
	// It will be called ByScene's update()
	public override void onPaint() {
		// Panels are drawn before base.onPaint so the child buttons appear over them, while cash
		// packs, cards and the icon are drawn over the children. procBtnNotification runs last
		// each frame to handle any pending ID.
		infomationbox.draw(650, 30);		

		info_spade.draw (864, 350);
		
		Badgesbox.draw(50, 30);
		
		numDiamond.draw ( (int)MainApp.getInstance.nDiamondCount, 750, 316, exPlane.Anchor.MidCenter);
		
		base.onPaint();
		ShopDraw ();		
		drawCardShop ();		
		
		if ( imgMyIcon != null ) {
			imgMyIcon.draw( 902, 87 );
		}

		procBtnNotification();
	}
	
	public override bool onPressed( int px, int py ) {
		int nspec = -1;
		for (int i = 0; i < imgSpadeBuy.Length; i++ )
		{
			// Bounds are exclusive on every side. Slot 0 at 77, 300 accepts x 73..161 and y
			// 296..454.
			if ( px > nBadgeXpos[i] - 5 && px < nBadgeXpos[i] + 85 && py > nBadgeYpos[i] - 5 && py < nBadgeYpos[i] + 155 )
			{
				nspec = i;
				break;
			}
		}
		// A hit calls ChangeSelect, which sets the scene at once; the press still goes on to the
		// children below.
		if ( nspec >= 0 )
		{
			ChangeSelect ( nspec );
		}
		
		nspec = -1;
		for (int i = 0; i < 4; i++ )
		{
			// Card 0 at 116, 114 accepts x 112..192 and y 110..268, which does not overlap the
			// cash-pack rows.
			if ( px > nCardXpos[i] - 5 && px < nCardXpos[i] + 77 && py > nCardYpos[i] - 5 && py < nCardYpos[i] + 155 )
			{
				nspec = i;
				break;
			}
		}
		if ( nspec >= 0 )
		{
			ChangeCardSelect ( nspec );
		}		
		return base.onPressed( px, py );
	}
	
	public override bool onDragged( int px, int py ) {
		return base.onDragged( px, py );
	}
	
	public override bool onReleased( int px, int py ) {
		return base.onReleased( px, py );
	}
	
	/// <summary>
	/// A negative ID means nothing is pending. For 81, slot 0 gives scene 107 and slot n gives 81 +
	/// n, so slot 3 gives 84. For 91 the scene is 91 + card, and for 87 it is 101 + card, so card 2
	/// gives 103. IDs 5 and 6 flip the spade-shop flag only when it changes and rebuild the labels.
	/// Any other ID, 117 included, becomes the scene number directly.
	/// </summary>
	void procBtnNotification() {
		
		if( nNotificationID < 0 ) {	return;	}
		
		switch( nNotificationID ) {
		case 81:
		{
			if ( PacketSyncInfo.getInstance.getShopSelectIcon() == 0 )
			{
				nNotificationID = 107;
				MainApp.getInstance.nScene = nNotificationID;
			}
			else 
			{
				nNotificationID = nNotificationID + PacketSyncInfo.getInstance.getShopSelectIcon();
                Debug.Log("nNotificationID = " + nNotificationID);
				MainApp.getInstance.nScene = nNotificationID;
			}
		} break;
		case 91:
		{
			nNotificationID = 91 + PacketSyncInfo.getInstance.getShopSelectIcon();
            Debug.Log("Buy nNotificationID = " + nNotificationID);
			MainApp.getInstance.nScene = nNotificationID;
		} break;
		case 87:
		{
			nNotificationID = 101 + PacketSyncInfo.getInstance.getShopSelectIcon();
            Debug.Log("nNotificationID = " + nNotificationID);
			MainApp.getInstance.nScene = nNotificationID;
		} break;			
		case 5:
		{
			if ( !( PacketSyncInfo.getInstance.IsSpadeShop() ) ) {
				PacketSyncInfo.getInstance.setSpadeShop ( true );
				ShopPrepare ();
                Debug.Log("5");
			}			
		} break;
		case 6:
		{
			if ( PacketSyncInfo.getInstance.IsSpadeShop() ) {
				PacketSyncInfo.getInstance.setSpadeShop ( false );
				ShopPrepare ();
                Debug.Log("6");
			}
		} break;
		default:
		{
			MainApp.getInstance.nScene = nNotificationID;
		} break;
		}
		// Clearing the ID keeps the per-frame call in onPaint from repeating the action.
		nNotificationID = -1;
	}

	public int[] nMainMenuXpos = { 0, 826-540, 500, 500,  578,  754 };
	public int[] nMainMenuYpos = { 490, 494 , 450, 550, 494, 490};	
	
	/// <summary>
	/// Positions of the seven main buttons, indexed in the order prepare adds them.
	/// </summary>
	public int[] nMainBtnXpos = { 10, 140, 530, 854, 660, 270, 400 };
	public int[] nMainBtnYpos = { 510, 510, 510, 502, 510, 510, 510 };	

	public int[] nMainBtnXpos2 = { 10, 140, 530, 854, 660, 270, 400 };
	public int[] nMainBtnYpos2 = { 510, 510, 510, 502, 510, 510, 510 };
	
	/// <summary>
	/// Top-left corners of the six cash-pack slots, matched to imgSpadeBuy by index and also used
	/// for hit-testing.
	/// </summary>
	public int[] nBadgeXpos = { 77, 167, 257, 347, 437, 527 };
	public int[] nBadgeYpos = { 300, 300, 300, 300, 300, 300 };
	
	/// <summary>
	/// Top-left corners of the four card slots, matched to imgCard and imgCardInfo by index.
	/// </summary>
	public int[] nCardXpos = { 116, 243, 370,  497 };
	public int[] nCardYpos = { 114, 114, 114, 114 };
	
	protected MSFont[]	IconText	= new MSFont[2];	
	
	private Image2D[] imgSpadeBuy = new Image2D[6];
	private Image2D[] imgCard = new Image2D[4];
	private Image2D[] imgCardInfo = new Image2D[4];
	private Image2D infomationbox;
	private Image2D bettingDiamond;
	private Image2D Badgesbox;
	private Image2D imgMyIcon;
	private Image2D info_spade;
	
	public NumberSprite numDiamond;
	
	public bool bRemindTimedraw;
	public bool bAniPlay = true;

	public const int px		= 354;
	public const int py		= 260;
	public const int nYGap	= 66;
	
	public const int DF_OPTION			= 0;			
	public const int DF_SINGLE			= 1;		
	public const int DF_DIAMOND_UP		= 2;
	public const int DF_DIAMOND_DOWN	= 3;
	public const int DF_NETWORK_PLAY	= 4;
	public const int DF_CASH_SHOP		= 5;
	
	/// <summary>
	/// Area handed to the betting-step control; its inRect covers x 754..832 and y 494..557.
	/// </summary>
	public const int DF_DIAMOND_SCROLL_XPOS = 754;
	public const int DF_DIAMOND_SCROLL_YPOS = 494;
	public const int DF_DIAMOND_SCROLL_WIDTH = 79;
	public const int DF_DIAMOND_SCROLL_HEIGHT = 64;		
	public const int DF_DIAMOND_BOX_XPOS = 457;
	public const int DF_DIAMOND_BOX_YPOS = 500;	
	
	public const int DF_INFOMATION_BOX_XPOS	= 650;
	public const int DF_INFOMATION_BOX_YPOS	= 30;
	
	public const int DF_RANKING_BOX_XPOS	= 50;
	public const int DF_RANKING_BOX_YPOS	= 30;	
	public const int DF_RANKING_START_XPOS	= 84;
	public const int DF_RANKING_START_YPOS	= 106;
	public const int DF_RANKING_YGAP		= 51;
	
	/// <summary>
	/// Downloaded profile picture and the image that shows it, both created lazily by
	/// MyProfileLoading and destroyed in release.
	/// </summary>
	private FacebookImage MyfbImg;
	private Image2D MyfbShowImg;
}
