/*
 * Runs the badge screen: twelve badges unlock as MainApp's win count reaches the thresholds in
 * def.nWinIcon, and the player can make an unlocked one their icon, stored in MainApp.nLVIcon.
 * prepare builds the buttons, images and two text lines, and resets sync data before calling
 * MainApp.EnterLobby; release tears them down. A tap on a badge goes from onReleased to
 * ChangeSelect, which sets nIconSelect and then refreshes the text and OK button through
 * ChangeMsgAndButton. Each onPaint draws the scene and then turns any pending button notification
 * into a scene number in MainApp.nScene.
 */
using UnityEngine;
using System;

public class CtrlArchivementMenu : CtrlScene
{
	public const int px = 354;
	public const int py = 260;
	public const int nYGap = 66;
	
	public const int DF_OPTION = 0;
	public const int DF_SINGLE = 1;
	public const int DF_DIAMOND_UP = 2;
	public const int DF_DIAMOND_DOWN = 3;
	public const int DF_NETWORK_PLAY = 4;
	public const int DF_CASH_SHOP = 5;
	
	public const int DF_DIAMOND_SCROLL_XPOS = 754;
	public const int DF_DIAMOND_SCROLL_YPOS = 494;
	public const int DF_DIAMOND_SCROLL_WIDTH = 79;
	public const int DF_DIAMOND_SCROLL_HEIGHT = 64;
	
	public const int DF_DIAMOND_BOX_XPOS = 457;
	public const int DF_DIAMOND_BOX_YPOS = 500;
	
	public const int DF_INFOMATION_BOX_XPOS = 650;
	public const int DF_INFOMATION_BOX_YPOS = 30;
	
	public const int DF_RANKING_BOX_XPOS = 50;
	public const int DF_RANKING_BOX_YPOS = 30;
	public const int DF_RANKING_START_XPOS = 84;
	public const int DF_RANKING_START_YPOS = 106;
	public const int DF_RANKING_YGAP = 51;
	
	Image2D infomationbox;
	Image2D bettingDiamond;
	Image2D Badgesbox;
	
	Image2D imgMyIcon;

	Image2D	imgCursor;
	
	public NumberSprite numDiamond ;
	
	public int[] nMainMenuXpos = { 00, 286, 500, 500, 578, 754 } ;	//888
	public int[] nMainMenuYpos = { 490, 494, 450, 550, 494, 490 } ;	//888
	
	public int[] nMainBtnXpos = { 10, 140, 530, 854, 660, 270, 400 } ;
	public int[] nMainBtnYpos = { 510, 510, 510, 502, 510, 510, 510 } ;
	
	public int[] nMainBtnXpos2 = { 10, 140, 530, 854, 660, 270, 400 } ;
	public int[] nMainBtnYpos2 = { 510, 510, 510, 502, 510, 510, 510 } ;
	
	/// <summary>
	/// Top-left corners of the twelve badges, indexed 0 to 11, in three rows of four; the middle
	/// row runs right to left. onReleased uses each corner as the origin of an 80 by 80 tap area.
	/// </summary>
	public int[] nBadgeXpos = { 114, 240, 370, 494, 494, 370, 240, 114, 114, 240, 370, 494 };	//888
	public int[] nBadgeYpos = { 110, 110, 110, 110, 230, 230, 230, 230, 360, 360, 360, 360 };	//888
	
	/// <summary>
	/// Cursor frame corners for a badge that is unlocked; the tables ending in 2 are used for a
	/// locked one, so the frame sits a few pixels differently depending on state.
	/// </summary>
	public int[] nBadgeCursorXpos = { 100, 226, 356, 480, 480, 356, 226, 100, 100, 226, 356, 480 };	//888
	public int[] nBadgeCursorYpos = { 100, 100, 100, 100, 218, 218, 218, 218, 344, 344, 344, 344 };	//888
	
	
	public int[] nBadgeCursorXpos2 = { 104, 228, 354, 478, 478, 354, 228, 104, 104, 229, 353, 478 };	//888
	public int[] nBadgeCursorYpos2 = { 98, 98, 98, 98, 220, 220, 220, 220, 344, 344, 344, 344 };	//888
	
	
	/// <summary>
	/// One slot per badge, filled in prepare only for badges unlocked at that time; a null slot is
	/// skipped when drawing.
	/// </summary>
	Image2D[] imgCompleteIcon = new Image2D[12] ;
	public bool bAniPlay = true;
	
	public bool		bRemindTimedraw ;
	
	/// <summary>
	/// One-based badge number (1 to 12). The badge position arrays are zero-based, so they are read
	/// at nIconSelect - 1, while def.nWinIcon is indexed by this value directly.
	/// </summary>
	private int		nIconSelect = 1 ;
	
	/// <summary>
	/// Message line and second line shown under the information box; the second is empty when the
	/// selected badge is already the player's icon.
	/// </summary>
	protected MSFont[] IconText = new MSFont[2];
	
	FacebookImage MyfbImg ;
	Image2D		MyfbShowImg ;
	
	CtrlButton btnIconOK;

	public CtrlArchivementMenu()
	{
	}
	
	public static bool bError = false ;
	
	/// <summary>
	/// True when the win count has reached the threshold of the selected badge; for example, if
	/// def.nWinIcon[3] held 30, then 30 or more wins unlock badge 3.
	/// </summary>
	public bool IsCompleteIcon()
	{
		bool b = false;
		
		if( MainApp.getInstance.nWinCount >= def.nWinIcon[nIconSelect])
		{
			b = true;
		}
		
		return b;
	}
	
	/// <summary>
	/// Takes a zero-based badge index and adds one to match def.nWinIcon, so index 0 checks
	/// def.nWinIcon[1].
	/// </summary>
	public bool IsCompleteIcon(int nIcon)
	{
		bool b = false;
		nIcon = nIcon + 1;
		if( MainApp.getInstance.nWinCount >= def.nWinIcon[nIcon])
		{
			b = true;
		}
		
		return b;
	}
	/// <summary>
	/// Destroys the current own-icon image first, then loads the one named after nLVIcon, e.g.
	/// "Icon5" for 5; with nLVIcon of 0 or less no icon is shown.
	/// </summary>
	public void ChangeMyIconImage()
	{
		if(imgMyIcon != null) 
		{
			imgMyIcon.destroy();
			imgMyIcon = null ;
		}
		
		if(MainApp.getInstance.nLVIcon > 0)
		{
			string c = "Icon"+MainApp.getInstance.nLVIcon;
			imgMyIcon = new Image2D(23, c , false);
		}
		
	}
	
	/// <summary>
	/// Chooses the text and OK button state from two facts: whether the selected badge is unlocked
	/// and whether it is already the player's icon. The button is hidden by moving it to
	/// (-1000,-1000) rather than removing it, so it stays a child and can be moved back. btnIconOK
	/// and both IconText entries must exist first, which prepare arranges before its own call.
	/// </summary>
	public void ChangeMsgAndButton()
	{
		
		if(IsCompleteIcon())
		{
			if(nIconSelect == MainApp.getInstance.nLVIcon)
			{
				IconText[0].setString( String.Format( def.getString(defText.Type.WIN_ACHIVE_COMPLETE_MSG1), def.nWinIcon[nIconSelect] ));
				IconText[1].setString( string.Empty );
				
				// Already equipped, so there is nothing to confirm and only the first line shows.
				btnIconOK.setPos(-1000,-1000);
			}
			else
			{
				IconText[0].setString( String.Format( def.getString(defText.Type.WIN_ACHIVE_COMPLETE_MSG1), def.nWinIcon[nIconSelect] ));
				IconText[1].setString( String.Format( def.getString(defText.Type.WIN_ACHIVE_COMPLETE_MSG2), def.nWinIcon[nIconSelect] ));
				
				// Unlocked but not equipped: the OK button comes back so the player can equip it.
				btnIconOK.setPos(698,414);
			}
		}
		else
		{
			IconText[0].setString( String.Format( def.getString(defText.Type.WIN_ACHIVE_MSG1), def.nWinIcon[nIconSelect] ));
			IconText[1].setString( String.Format( def.getString(defText.Type.WIN_ACHIVE_MSG2), def.nWinIcon[nIconSelect] ));
			
			btnIconOK.setPos(-1000,-1000);	
		}
	}
	
	/// <summary>
	/// Expects a one-based badge number, as passed by onReleased.
	/// </summary>
	public void ChangeSelect(int nSelect)
	{
		nIconSelect = nSelect;
		ChangeMsgAndButton();
	}
	
	/// <summary>
	/// Starts on the player's current icon, or on badge 1 when none is set.
	/// </summary>
	public override void prepare()
	{
		if( MainApp.getInstance.nLVIcon > 0)
		{
			nIconSelect = MainApp.getInstance.nLVIcon;
		}
		else
		{
			nIconSelect = 1;
		}
		
		bAniPlay = true ;
		
		setBounds( 0, 0, GameManager.ASW, GameManager.ASH);		
		
		// Sync data and other players' info are reset and the lobby is entered before any controls
		// are built.
		PacketSyncInfo.getInstance.InitData();
		// 2012 05 15 added --------------------------- >>>>
		PacketSyncInfo.getInstance.InitWinID();
		PacketSyncInfo.getInstance.InitgpOtherRid();
		MainApp.getInstance.InitOtherInfoReceive();

		PacketSyncInfo.getInstance.setgpOtherImgURL(string.Empty);
		MainApp.getInstance.EnterLobby();
		// 2012 05 15 added --------------------------- <<<<
		numDiamond = new NumberSprite( 17, -1L , 12,true);
		
		// The Korean and other layouts read separate position tables, so either can be moved
		// without touching the other. Each button's notify ID is used as the next scene number in
		// procBtnNotification.
		if( Locale.isKorea() )
		{
			CtrlButton btn = new CtrlButton(nMainBtnXpos[0], nMainBtnYpos[0],  new Image2D(23, "option", false));
			btn.setNotify( new CtrlNotify( this, 10));
			addChild( btn);
			
			CtrlButton btn5 = new CtrlButton(nMainBtnXpos[1], nMainBtnYpos[1],  new Image2D(23, "faq", false));
			btn5.setNotify( new CtrlNotify( this, 720));
			addChild( btn5);
			
			CtrlButton btn2 = new CtrlButton(nMainBtnXpos[2], nMainBtnYpos[2],  new Image2D(23, "single_play", false));
			btn2.setNotify( new CtrlNotify( this, 20));
			addChild( btn2);
			
			
			CtrlButton btn3 = new CtrlButton(nMainBtnXpos[3], nMainBtnYpos[3],  new Image2D(23, "network_play", false));
			btn3.setNotify( new CtrlNotify( this, 70));
			addChild( btn3);
			
			CtrlButton btn6 = new CtrlButton(nMainBtnXpos[4], nMainBtnYpos[4],  new Image2D(23, "mail", false));
			btn6.setNotify( new CtrlNotify( this, 252));
			addChild( btn6);
			
			CtrlButton btn7 = new CtrlButton(nMainBtnXpos[5], nMainBtnYpos[5],  new Image2D(23, "gift", false));
			btn7.setNotify( new CtrlNotify( this, 740));
			addChild( btn7);
			
			CtrlButton btn4 = new CtrlButton(nMainBtnXpos[6], nMainBtnYpos[6],  new Image2D(23, "cash_shop", false));
			btn4.setNotify( new CtrlNotify( this, 60));
			addChild( btn4);
		}
		
		else
		{
			CtrlButton btn = new CtrlButton(nMainBtnXpos2[0], nMainBtnYpos2[0],  new Image2D(23, "option", false));
			btn.setNotify( new CtrlNotify( this, 10));
			addChild( btn);
			
			CtrlButton btn5 = new CtrlButton(nMainBtnXpos2[1], nMainBtnYpos2[1],  new Image2D(23, "faq", false));
			btn5.setNotify( new CtrlNotify( this, 720));
			addChild( btn5);
			
			
			CtrlButton btn2 = new CtrlButton(nMainBtnXpos2[2], nMainBtnYpos2[2],  new Image2D(23, "single_play", false));
			btn2.setNotify( new CtrlNotify( this, 20));
			addChild( btn2);
			
			CtrlButton btn3 = new CtrlButton(nMainBtnXpos2[3], nMainBtnYpos2[3],  new Image2D(23, "network_play", false));
			btn3.setNotify( new CtrlNotify( this, 70));
			addChild( btn3);
			
			CtrlButton btn6 = new CtrlButton(nMainBtnXpos2[4], nMainBtnYpos2[4],  new Image2D(23, "mail", false));
			btn6.setNotify( new CtrlNotify( this, 252));
			addChild( btn6);
			
			
			CtrlButton btn7 = new CtrlButton(nMainBtnXpos2[5], nMainBtnYpos2[5],  new Image2D(23, "gift", false));
			btn7.setNotify( new CtrlNotify( this, 740));
			addChild( btn7);
			
			CtrlButton btn4 = new CtrlButton(nMainBtnXpos2[6], nMainBtnYpos2[6],  new Image2D(23, "cash_shop", false));
			btn4.setNotify( new CtrlNotify( this, 60));
			addChild( btn4);
		}
		
		// Back button; its ID 80 goes to nScene like the others.
		CtrlButton btn0 = new CtrlButton( 968, 16, new Image2D(23, "back_btn", false));
			
		btn0.setNotify( new CtrlNotify( this, 80));
		addChild( btn0);
		
		
		// Created at its visible spot; the ChangeMsgAndButton call at the end of prepare moves it
		// away when it does not apply.
		btnIconOK = new CtrlButton( 698, 414, new Image2D(4, "ok", true));
		btnIconOK.setNotify( new CtrlNotify( this, 81));	
		addChild( btnIconOK);
		
		// The kid version loads the information box from another source and skips the diamond
		// scroll control below.
		if(def.bKidVersion == true)
		{
			infomationbox = new Image2D( 23, "information", false);
		}
		else
		{
			infomationbox = new Image2D( "information");
		}
		
		Badgesbox = new Image2D( 23, "badge_bg", false);
		
		// Unlock state is read once here; a badge unlocked while the scene is open is not drawn
		// until prepare runs again.
		for(int i = 0; i < 12; i++)
		{
			if(IsCompleteIcon(i))
			{
				imgCompleteIcon[i] = new Image2D(23, "badge"+(i+1), false);
			}
		}
		
		imgCursor = new Image2D( 23, "badge_select", false);
		
		if(def.bKidVersion == true)
		{
			;
		}
		else
		{
			
			bettingDiamond = new Image2D( def.IMAGE_COMMON, "batting", true);
						
			CtrlScrollDiamond  scrollDiamond = new CtrlScrollDiamond( bettingDiamond, DF_DIAMOND_SCROLL_XPOS, DF_DIAMOND_SCROLL_YPOS, DF_DIAMOND_SCROLL_WIDTH, DF_DIAMOND_SCROLL_HEIGHT );	//914	
			addChild( scrollDiamond );
		}
		
		// English text uses a smaller scale (1.2 against 1.4); an entry that already exists is
		// kept.
		for(int i = 0; i < 2; i++)
		{
			if(Locale.isEnglish())
			{
				if( IconText[i] == null)
				{
					IconText[i] = new MSFont( string.Empty, 1.2f, false);	
					IconText[i].setColor( 0xffffffff);
				}
			}
			else
			{
				if( IconText[i] == null)
				{
					IconText[i] = new MSFont( string.Empty, 1.4f, false);	
					IconText[i].setColor( 0xffffffff);
				}
			}
		}
		
		if( MainApp.getInstance.nLVIcon > 0 )
		{
			string c = "Icon"+MainApp.getInstance.nLVIcon;
			imgMyIcon = new Image2D(23, c , false);
		}
		
		// Must come after btnIconOK and IconText are created, since it uses both.
		ChangeMsgAndButton();
		
		bRemindTimedraw = false;
	}
	
	/// <summary>
	/// Destroys the images and texts this scene owns, then releases the scene and its children.
	/// btnIconOK is only nulled, since it was added as a child rather than drawn directly.
	/// </summary>
	public override void release()
	{
		if (imgCursor		!= null ){	imgCursor.destroy();					imgCursor		= null ; 	}
		
		for( int i = 0 ; i < 12; i++)
		{
			if (imgCompleteIcon	[i]	!= null ){	imgCompleteIcon	[i].destroy();		imgCompleteIcon	[i] = null ; 	}
		}
		
		if (imgMyIcon	!= null ){	imgMyIcon.destroy();					imgMyIcon = null ; 	}
		
		for( int i = 0 ; i < 2; i++)
		{
			if (IconText	[i]	!= null ){	IconText	[i].destroy();		IconText	[i] = null ; 	}
		}

		if (MyfbImg	!= null ){	MyfbImg.destroy();		MyfbImg		= null ; 	}
		if (MyfbShowImg	!= null ){	MyfbShowImg.destroy();	MyfbShowImg		= null ; 	}

		
		destroyAll();
		base.release();
		
		
		removeAllChild();
		
		Graphics2D.release();
		if(numDiamond != null)
		{
			numDiamond.destroy();
		}
		numDiamond = null;	
		
		if(infomationbox != null)
		{
			infomationbox.destroy();	
			infomationbox = null;
		}
		
		if(Badgesbox != null)
		{
			Badgesbox.destroy();	
			Badgesbox = null;
		}
		
		btnIconOK = null;
	}
	
	protected void destroyAll()
	{
	}
	
	/// <summary>
	/// Loads the profile picture over several calls: the first call starts loading from the stored
	/// image URL, and later calls poll update() until it returns true, then wrap the texture in a
	/// 38 by 38 image once. With a null or empty URL it does nothing.
	/// </summary>
	public void MyProfileLoading()
	{
		if( PacketSyncInfo.getInstance.getgpImgURL() != null && PacketSyncInfo.getInstance.getgpImgURL().Length > 0)
		
		{
			if(MyfbImg == null) 
			{
				MyfbImg = new FacebookImage() ;
				MyfbImg.prepare( PacketSyncInfo.getInstance.getgpImgURL(), true ) ;
			}
			
			if( MyfbShowImg == null && MyfbImg != null && MyfbImg.update() )
			{
				MyfbShowImg = Image2D.createEmpty( 38 , 38 ) ;

				
				MyfbShowImg.sprite.gameObject.renderer.material.mainTexture = MyfbImg._tex.tex ;
			}

			if( MyfbShowImg != null )
			{
			}
		}
	}
	
	
	
	/// <summary>
	/// Draw order sets the layering: boxes and diamond count first, then child controls via
	/// base.onPaint, then text, badges, cursor and own icon on top. Button notifications are
	/// handled last, after the frame is drawn.
	/// </summary>
	public override void onPaint()
	{
		infomationbox.draw( DF_INFOMATION_BOX_XPOS, DF_INFOMATION_BOX_YPOS);//914
		Badgesbox.draw( DF_RANKING_BOX_XPOS, DF_RANKING_BOX_YPOS);//914
		
		numDiamond.draw( (int) MainApp.getInstance.nDiamondCount , 750, 316, exPlane.Anchor.TopCenter );

		base.onPaint();
		
		IconText[0].drawString( 810, 348, exPlane.Anchor.TopCenter ).setZ(Image2D.depth) ;
		IconText[1].drawString( 810, 378, exPlane.Anchor.TopCenter ).setZ(Image2D.depth) ;
		
		for( int i = 0 ; i < 12; i++)
		{
			if (imgCompleteIcon[i]!= null ) imgCompleteIcon[i].draw( nBadgeXpos[i], nBadgeYpos[i]);
		}
		
		
		
		// A selection of 1 reads entry 0 of the cursor tables.
		if(nIconSelect > 0)
		{
			if(IsCompleteIcon())
			{
				imgCursor.draw( nBadgeCursorXpos[nIconSelect-1], nBadgeCursorYpos[nIconSelect-1]);
			}
			else
			{
				imgCursor.draw( nBadgeCursorXpos2[nIconSelect-1], nBadgeCursorYpos2[nIconSelect-1]);
			}
		
		}
		
		if(imgMyIcon != null)
		{
			imgMyIcon.draw(902, 87);
		}
		
		procBtnNotification();
		
	}
	
	public override bool onPressed( int px, int py)
	{
		return base.onPressed( px, py);
	}
	
	public override bool onDragged( int px, int py)
	{
		return base.onDragged( px, py);
	}
	
	/// <summary>
	/// Hit tests the badges with strict bounds, so edge pixels miss, and the first match wins. For
	/// example, a release at (150,150) lies inside badge 0 (x 114 to 194, y 110 to 190) and selects
	/// badge 1. The event is still passed to the base class so buttons receive it.
	/// </summary>
	public override bool onReleased( int px, int py)
	{
		int nSelect = -1;
		
		for(int i = 0; i < 12; i++)
		{
			if( px > nBadgeXpos[i] && px < nBadgeXpos[i]+80 &&  py > nBadgeYpos[i] && py < nBadgeYpos[i]+80)
			{
				nSelect = i;
				break;
			}
		}
		if(nSelect >= 0)
		{
			ChangeSelect( nSelect + 1);
		}
		
		return base.onReleased( px, py);
	}
	
	
	
	/// <summary>
	/// nNotificationID comes from the base scene, and a negative value means nothing is pending;
	/// resetting it to -1 at the end makes each press act once.
	/// </summary>
	private void procBtnNotification()
	{
		if( nNotificationID < 0)
		{
			return;
		}
		
		int nBtn = nNotificationID;
		
		// The OK button (81) first stores the selection as the player's icon and reloads its
		// image, then is passed on as a scene number like every other ID.
		if( nBtn == 81)
		{
			MainApp.getInstance.nLVIcon = nIconSelect;
			ChangeMyIconImage();
			
			MainApp.getInstance.nScene = nNotificationID;
		}
		else
		{
			MainApp.getInstance.nScene = nNotificationID;
		}
		
		nNotificationID = -1;
	}
}
