/*
 * Shows a Facebook ranking screen in the main menu lobby. prepare reads the player's Facebook id
 * and name, requests the score list and sends the player's diamond count as a high score. Each
 * rankWnd call acts on the nFBStep state. While waiting it polls the score list and, on success,
 * passes the id, name and JSON to PacketSyncInfo and calls FB_Login. Once bShowRank is set it
 * fills a scrolling panel with up to 50 rankList rows per page and draws the player's own bar with
 * their Facebook picture. release destroys the two picture objects that rankWnd creates.
 */
using UnityEngine;
public class CtrlMainMenuFB : CtrlMainMenu  {

	/// <summary>
	/// MyfbImg loads the player's own picture from fb_id. MyfbShowImg is a 38x38 image that takes
	/// its texture once loading ends. rankWnd creates both lazily.
	/// </summary>
	private FacebookImage MyfbImg;
	private Image2D MyfbShowImg;

	// 랭킹 공개 단계
	private int nFBStep = 0;
	private string fb_id = string.Empty;
	private string fb_name = string.Empty;
	/// <summary>
	/// Raw score list text from FB_GetJsonData. An empty string sends the screen to step -2.
	/// </summary>
	private string fb_jsonData = string.Empty;

	public override void prepare()
	{
		base.prepare();
		nFBStep = 0;

		// These are starting values; rankWnd replaces both with XcodeBinding values once the score
		// list loads.
		fb_id = TStoreInAppManager.Instance.FB_GetFacebookMyID();
		fb_name = TStoreInAppManager.Instance.FB_GetFacebookMyName();

		TStoreInAppManager.Instance.FB_ReqScoreList();
		// nDiamondCount is cast to int before it is sent as the score.
		TStoreInAppManager.Instance.FB_SendHighScore((int)MainApp.getInstance.nDiamondCount);
	}

	public override void release()
	{
		base.release();
		
		if (MyfbImg != null)
		{
			MyfbImg.destroy();
			// Setting the fields to null lets rankWnd create the pictures again on later calls.
			MyfbImg = null;
		}
		if (MyfbShowImg != null)
		{
			MyfbShowImg.destroy();
			MyfbShowImg = null;
		}
	}

	/// <summary>
	/// 랭크 받기
	/// </summary>
	public void startNet()
	{
		// Resetting to 0 makes the next rankWnd call poll FB_GetScoreListState again and repeat
		// the login handoff when it reports success.
		nFBStep = 0;
	}

	/// <summary>
	/// nFBStep 0 waits for the list, 1 draws the ranking, -1 shows the FB_NODATA text and -2 shows
	/// NORANK. Only step 0 changes the step inside this method.
	/// </summary>
	public override void rankWnd()
	{
		int ww = 0;
		int wp = 0;
		int ck = 0;
		int nh = 51;	// 랭킹 간격
		// me is the array slot for the player's own fonts in fontRank, fontLevel, fontScore and
		// fontUserID.
		int me = 100;	// 마이 바
		// 값을 받아와 사용할수 있을때 까지 대기한다.
		switch (nFBStep) {
		// state: 0
		case 0:
			// The text bobs: getSystemTime % 500 < 250 adds 10 to y, so it sits lower for half of
			// each 500-unit cycle.
			fontReceiving.drawString(GameManager.cx - 180, GameManager.cy - 30 + ((def.getSystemTime() % 500 < 250) ? 10 : 0),exPlane.Anchor.MidCenter);
			
			int state = 0;
			state = TStoreInAppManager.Instance.FB_GetScoreListState();
			// A state other than 1, -1 or 0 is ignored, and the step stays at 0.
			switch(state)
			{
			case 1:
				// Data load Success!
				fb_jsonData = TStoreInAppManager.Instance.FB_GetJsonData();

				if(fb_jsonData.Length > 0)
				{
					fb_id = XcodeBinding.FB_GetFacebookMyID();
					fb_name = XcodeBinding.FB_GetFacebookMyName();

					PacketSyncInfo.getInstance.setfbid(fb_id);
					PacketSyncInfo.getInstance.setfbName(fb_name);
					PacketSyncInfo.getInstance.setfbjsonData(fb_jsonData);
					// All four values are stored before FB_Login is called and the step moves to
					// 1.
					PacketSyncInfo.getInstance.setFbData(true);	//정상으로 받았어요
					//서버로 요청
					MainApp.getInstance.FB_Login();
					nFBStep = 1;
				}
				else
				{
					nFBStep = -2;	// 데이터 없음!!
				}
				break;
				
			case -1:
				// Nodata
				nFBStep = -1;
				break;
				
			case 0:
				// 대기중
				break;
			}
			break;
			
		// state: 1
		case 1:
			// Until bShowRank is set, step 1 keeps showing the receiving text. It returns early
			// and skips both the panel and the player's bar.
			if (!bShowRank) {
				if (fontReceiving == null) {
					fontReceiving = new MSFont(def.getString(defText.Type.RECEIVE_RANK));
				}
				if (fontReceiving != null) {
					fontReceiving.drawString (
						GameManager.cx - 180, GameManager.cy - 30 + ((def.getSystemTime() % 500 < 250) ? 10 : 0), exPlane.Anchor.MidCenter);
				}
				return;
			}
			
			// 초기화 버튼 판
			ci.draw(def.IMAGE_COMMON, "reset_back", GameManager.cx - 74, 76, true);
			
			// 랭킹 갱신 시간 표시
			drawRankTime();
			
			//스크롤바
			if (rankPanel != null && rankPanel.isScroll()) {
				ci.draw(def.IMAGE_COMMON, "scroll_back", GameManager.cx + 96, 138, exPlane.Anchor.TopCenter, true);
				ci.draw(def.IMAGE_COMMON, "scroll_bar", GameManager.cx + 98, 138 + rankPanel.getActualScrl(259), exPlane.Anchor.TopCenter, true);
			}
			if (fontReceiving != null) {
				fontReceiving.hide();
			}
			
			if (rankPanel == null) {
				rankPanel = new ClippingPanel(64, 124, (GameManager.ASW - 40), 306);
			}
			else if (page != old_page) {
				_hideAll();
				for(int i = 0; i < 2; i++) {
					removeChild(getChildByID(110 + i));
				}
				rankPanel.clearAll();
				old_page = page;
			}
			
			if (rankPanel != null && !rankPanel.isShow()) {
				nPageSize = 50;
				
				// 현재 표시 가능한 최대 페이지
				for(wp = 0; wp < 100; wp++) {
					// wp counts leading entries that have a non-empty id and a positive score, and
					// stops at the first entry that fails. For example, 73 valid entries give 73 /
					// 50 = 1, plus 1 for the remainder, so nMaxPage is 2.
					if(rankList[wp].strID.Length <= 0 || rankList[wp].nData <= 0) {
						break;
					}
				}
				nMaxPage = wp / nPageSize;
				if(wp % nPageSize != 0) {	// 나머지가 있으면 페이지 하나 추가.
					nMaxPage++;
				}
				
				// 페이지 체인지 버튼
				addExtraBtn();
				
				ck = 0;	// 표시 카운트
				// state =1
				for(int i = page * nPageSize; i < (page * nPageSize) + nPageSize; i++) {
					// The first entry that is null, has an empty id or has a negative score ends
					// the page.
					if(rankList[i] != null && rankList[i].strID.Length > 0 && rankList[i].nData >= 0) {
						
						// Slot me builds its fonts from MainApp values instead of from rankList.
						if(i == me) {	// my rank
							// 유저 아이디
							if (fontUserID[i] == null) {
								fontUserID[i] = new MSFont(MainApp.getInstance.strUserName.ToString(), 2f, false);
								fontUserID[i].setColor(0xFF696969u);
							}
							if (fontRank[i] == null) {
								fontRank[i] = new MSFont(nMyRank.ToString(), 2f, false);
								fontRank[i].setColor(0xFF800000u);
							}
							if (fontLevel[i] == null) {
								fontLevel[i] = new MSFont(MainApp.getInstance.getMyLevel().ToString(), 1f, false);
								fontLevel[i].setColor(MSFont.color000000);
							}
							if (fontScore[i] == null) {
								fontScore[i] = new MSFont(MainApp.getInstance.nDiamondCount.ToString(), 1.2f, false);
							}
						} else {	// other rank
							// 순위
							if (fontRank[i] == null) {
								// The rank shown is the index plus one, so index 0 reads 1.
								fontRank[i] = new MSFont((i+1).ToString(), 2.6f, false);
								fontRank[i].setColor(0xFF800000u);
							}
							
							// 레벨
							if (fontLevel[i] == null) {
								fontLevel[i] = new MSFont(rankList[i].nLv.ToString(), 1.3f, false);
								fontLevel[i].setColor(MSFont.color000000);
							}
							
							// 스코어
							if (fontScore[i] == null) {
								fontScore[i] = new MSFont(rankList[i].nData.ToString(), 1.4f, false);
							}		
							
							// 유저 아이디
							if (fontUserID[i] == null) {
								fontUserID[i] = new MSFont(rankList[i].strUserName, 2f, false);
								fontUserID[i].setColor(0xFF696969u);
							}
						}
						
						// Only indices below 100 get panel rows, which keeps slot me out of the
						// scrolling list.
						if(i < 100) {
							
							Image2D bar = new Image2D("ranking_bar_other");
							// Each row sits ck * nh pixels down the panel, so the fourth row (ck
							// 3) starts at 153. The picture, flag and fonts are offset from there
							// by their own x and y.
							rankPanel.addPlane(bar, 15, ck * nh, exPlane.Anchor.TopLeft);
							bar.show(); // 141014
							
							FacebookImage mergeFBImg = new FacebookImage();
							mergeFBImg.prepare(rankList[i].strFID, false);
							rankPanel.addPlane(mergeFBImg, 90, 7 + ck * nh, exPlane.Anchor.TopLeft);
							
							Image2D bar_mark = 
								new Image2D(7, rankList[i].strLanguage, false);
							rankPanel.addPlane(bar_mark, 350, 10 + ck * nh, exPlane.Anchor.TopLeft);
							bar_mark.show(); // 141014
							
							rankPanel.addPlane(fontRank[i],
								 65, -6 + ck * nh, false,
								exPlane.Anchor.TopCenter);
							
							rankPanel.addPlane(fontLevel[i],
								474, 0 + ck * nh, false, 
								exPlane.Anchor.TopLeft);

							rankPanel.addPlane(fontScore[i],
								460, 22 + ck * nh, false,
								exPlane.Anchor.TopLeft);
							
							rankPanel.addPlane(fontUserID[i], 
								150, -18 + ck * nh, false, 
								exPlane.Anchor.TopLeft, true);		
						}
					} else {
						break;
					}
					ck++;
				}					
				// The scroll range comes from the row height and the number of rows added on this
				// page.
				rankPanel.setMaxScroll(nh, ck);
			}
			rankPanel.draw();
			
			// 5. 내정보 show
			// 내 순위
			
			//보여질 MyFBPicture
			if( MyfbImg == null )
			{					
				MyfbImg = new FacebookImage();
				MyfbImg.prepare(fb_id, false);
			}
			
			if( MyfbShowImg == null && MyfbImg != null )
			{
				// update() returning true means the picture has loaded. Only then is the 38x38
				// target created and given the texture, so MyfbShowImg stays null until that
				// point.
				if (MyfbImg.update()) {
					MyfbShowImg = Image2D.createEmpty(38,38);			// 비트맵 그릴 곳 있어야됨.
					MyfbShowImg.sprite.gameObject.renderer.material.mainTexture = MyfbImg._tex.tex;
				}			}
			
			// 시인성 그려주기.
			if (fontRank[me] == null) {
				// 유저 아이디
				if (fontUserID[me] == null) {
					// These fonts are built here when the panel page did not create slot me, so
					// the player's bar can still be drawn.
					fontUserID[me] = new MSFont(MainApp.getInstance.strUserName.ToString(), 2f, false);
					fontUserID[me].setColor(0xFF696969u);
				}
				if (fontRank[me] == null) {
					fontRank[me] = new MSFont(nMyRank.ToString(), 2f, false);
					fontRank[me].setColor(0xFF800000u);
				}
				if (fontLevel[me] == null) {
					fontLevel[me] = new MSFont(MainApp.getInstance.getMyLevel().ToString(), 1f, false);
					fontLevel[me].setColor(MSFont.color000000);
				}
				if (fontScore[me] == null) {
					fontScore[me] = new MSFont(MainApp.getInstance.nDiamondCount.ToString(), 1.2f, false);
				}
			}
			
			if (fontRank[me] != null) {
				int x = 79;
				// y = 7 * 51 + 134 - 20 = 471. The bar image is drawn at 441, and the texts are
				// placed a few pixels from it.
				int y = (7 * nh) + 134 - 20;
				
				ci.draw(def.IMAGE_NULL, "ranking_bar_mine", x, y - 30, exPlane.Anchor.TopLeft, true);
				
				// An empty user name shows the NORANK text in the name position, in place of the
				// rank, flag, picture, level and score.
				if (MainApp.getInstance.strUserName == string.Empty) {
					if (fontUserID[me] != null) {
						fontUserID[me].drawString(
							def.getString(defText.Type.NORANK), 214, y - 30 + 6, exPlane.Anchor.TopLeft).setZ(Image2D.depth);
					}
				} else {	
					// 유저 국가 표시
					ci.draw(7, MainApp.getInstance.strContryCode, 414, y + 10 - 32, exPlane.Anchor.TopLeft, false);
					
					// 순위
					fontRank[me].drawString(x + 50, y - 6, exPlane.Anchor.MidCenter).setZ(Image2D.depth);
					
					if(MyfbShowImg != null )
					{
						// The picture is drawn only after MyfbImg has finished loading.
						MyfbShowImg.draw(x + 80, y - 5, exPlane.Anchor.MidLeft).setZ (Image2D.depth);
					}
			
					
					// 레벨
					if (fontLevel[me] != null) {
						fontLevel[me].setColor(MSFont.color000000);
						fontLevel[me].drawString (538, y - 30 + 6, exPlane.Anchor.TopLeft).setZ(Image2D.depth);
					}
					
					// 스코어
					if (fontScore[me] != null) {
						fontScore[me].drawString (524, y + 22 - 30 + 4, exPlane.Anchor.TopLeft).setZ(Image2D.depth);
					}
					
					// 유저 아이디
					if (fontUserID[me] != null) {
						fontUserID[me].drawString (MainApp.getInstance.strUserName, 214, y - 30 + 6, exPlane.Anchor.TopLeft).setZ(Image2D.depth);
					}
				}
			}
			break;
			
		// Fail to load data.
		case -1:	// Nodata
			// Steps -1 and -2 stay in place until startNet or prepare resets nFBStep to 0.
			fontReceiving.drawString(def.getString(defText.Type.FB_NODATA), 
				GameManager.cx - 180, GameManager.cy - 30, exPlane.Anchor.MidCenter);
			break;
			
		// Data가 없는 것!
		case -2:	// Nodata
			fontReceiving.drawString(def.getString(defText.Type.NORANK), 
				GameManager.cx - 180, GameManager.cy - 30, exPlane.Anchor.MidCenter);
			break;
		}
	}
}
