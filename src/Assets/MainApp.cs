/*
 * Runs the whole card game from one singleton. Each frame, onPaint picks its work from the current
 * game state and a scene number. While a question popup is open, the popup takes over that work,
 * and its answer returns as a follow-up scene plus a selection in nParam. A static MainJob queue,
 * drained one job per update and throttled by IDLE_1SEC, orders the connect, handshake, match
 * search and game start. Server replies to URL requests arrive in OnNetwork_AckURL and are parsed
 * into the player record and the turn counters, while settings and progress live in RMS records
 * and PlayerPrefs whose field order each save and load pair must keep in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;



public partial class MainApp : MainBase
{
	 
	/// <summary>
	/// Incoming network game messages in arrival order. OnNetwork_Talk adds binary payloads and
	/// OnPlayerDisconect adds a made-up QUIT message. InitNetMsgs clears the queue, and
	/// InitQuitNetMsgs removes one QUIT.
	/// </summary>
	[HideInInspector] public System.Collections.Queue netMsgs = new System.Collections.Queue();
	[HideInInspector] public System.Collections.Queue netVoice = new System.Collections.Queue();
	//---------------------------------

	public bool m_bShow;
	/// <summary>
	/// Server error reply kept by OnNetwork_AckURL until the SERVER_MSG job turns it into the error
	/// dialog. It is static so the job loop reads the same reply the callback stored.
	/// </summary>
	private static TextFile aspMsg;
	/// <summary>
	/// Loading particle effect that ShowWait(true) creates once and ShowWait(false) destroys.
	/// </summary>
	private EffectParticle DeckAlarm;
	public bool bPlayerDraw = true;
	/// <summary>
	/// Raised once an opponent profile reply (solitaire types 18 and 25) has been applied.
	/// InitOtherInfoReceive clears it before a new request, so a caller can poll IsOtherInfoReceive
	/// for the answer.
	/// </summary>
	public bool bOtherInfoReceive;
	public string strIDText = "";
	public GUIText IDText;
	public bool isTyping = false;
	public bool isKeyboardShow = false;
	/// <summary>
	/// Set by the first status draw below the five-turn cap, which sends one UpdateTurn. onPaint
	/// only asks for a refreshed turn count on timer expiry once this flag is set.
	/// </summary>
	public bool bUpdateTurn;
	/// <summary>
	/// Seconds until the next free turn. Server replies fill it, and onPaint counts it down. A
	/// negative value stops the countdown until a reply sets it again.
	/// </summary>
	public float tmGetClover;
	/// <summary>
	/// nCloverCount holds free turns and nCloverCount2 purchased turns. Both are stored in the form
	/// returned by def.protectData and are read back through def.getProtectData before any
	/// comparison or display. Mixing raw and converted values breaks the checks below.
	/// </summary>
	public long nElroroCount;
	public long nCloverCount;
	public long nCloverCount2;
	public long nReserved;
	public long nReserved2;
	public long nGameScore;
	public long nGetMoney;
	public long nExp;
	public long nBestScore;
	public long nWinCount;
	public long nLossCount;
	public int nLVIcon;
	public int nCardKind;
	public int nInviteFriendCount;
	/// <summary>
	/// Diamond balance. Unlike the turn counters it is kept unconverted, and it is overwritten from
	/// the server on login and by game reports.
	/// </summary>
	public long nDiamondCount;
	public bool bDiamondInit;
	/// <summary>
	/// True when the stored game record was last saved on another calendar day or was missing. The
	/// title uses it to decide whether the daily bonus opens before the main menu.
	/// </summary>
	public bool bAttendance;
	/// <summary>
	/// Month and day written by saveGameData. loadGameData compares the stored pair with today to
	/// decide attendance.
	/// </summary>
	private int nNowMonth = 0;
	private int nNowDay = 0;
	public int nSpecialItem;
	public int nTuto;
	public string strGameID;
	public bool m_bVideoShow;
	public bool bAgree;
	public long nSendFBScore;
	public long nSendScore;
	public long _nRunTimeBestScore;
	public int nTapPoints;
	public int nBuySpItem;
	/// <summary>
	/// 0 while no prompt is open. It becomes PROMPT_QUESTION while a LoadQuestion popup owns the
	/// frame, which sends onPaint to SystemQWindow instead of the state handlers.
	/// </summary>
	private int nPopupState;
	/// <summary>
	/// Text scene of the open popup. SystemQWindow also uses it to pick timer and answer handling:
	/// 5000 and above is the match wait, 330 and 340 are rematch countdowns, and 410 is the
	/// purchase confirmation.
	/// </summary>
	private int nQScene;
	private EffectParticle TitleFireEff = null;
	public Image2D imgGameBG;
	public Image2D introclipimg;
	public CtrlMainMenu ctrlMainMenu;
	public CtrlArchivementMenu ctrlArchivementMenu;
	public CtrlShop ctrlShop;
	public CtrlSingleGame ctrlSingleGame;
	public CtrlNetworkGame ctrlNetworkGame;
	public Image2D option_popup;
	private long savedTime;
	private int nTimeManagerState;
	private MSFont fontTime;
	private int nTempTime;
	public WebView webView;
	/// <summary>
	/// Tells gameMain to call retry on the freshly focused CtrlGameMain. popupPause scene 110 sets
	/// it, and gameMain clears it after use.
	/// </summary>
	private bool bRetry;
	private CtrlGameMain ctrlGameMain;
	public CtrlOption ctrlOption;
	private CtrlGameInMenu ctrlGameInMenu;
	private CtrlResult ctrlResult;
	/// <summary>
	/// Scene entered when the current popup closes. LoadQuestion sets it, and closePopup copies it
	/// into nScene.
	/// </summary>
	private int nNextScene;
	/// <summary>
	/// Popup answer copied from the text box selection, or -1 on a forced close. The follow-up
	/// scene named by nNextScene branches on this value.
	/// </summary>
	private int nParam;
	/// <summary>
	/// Seconds the popup has been open. It is reset when SystemQWindow builds the text box and
	/// feeds the match wait clock and the rematch countdowns.
	/// </summary>
	private float MatchingTimer;
	private float WatingTimer;
	/// <summary>
	/// Shared record store, sound and text services. The constructor publishes them through Ctrl
	/// statics so every control uses these same instances.
	/// </summary>
	public RMS g_rms = new RMS();
	public SoundManager g_snd = new SoundManager();
	public TextFile g_text = new TextFile();
	public long nLevel = 1L;
	public string strUserName = "";
	/// <summary>
	/// Device id for guest play. loadUUID reads or creates it, and OnStart copies it into my.UUID
	/// when def.bGuest is set.
	/// </summary>
	private string UUID = "";
	public string strContryCode = "KR";
	public string strServerSendContryCode = "KR";
	private string inputStr = "";
	private string pTempStr = "*";
	/// <summary>
	/// Heart sprites. Slots 0 to 4 hold empty hearts and slots 5 to 9 full hearts drawn over them
	/// at the same positions.
	/// </summary>
	private Image2D[] imgHeart = new Image2D[10];
	/// <summary>
	/// Slot 0 carries the body text (strRData) and the subject text (strRData2) handed to the next
	/// popup's text box. They must be filled before LoadQuestion, because the box is built from
	/// them on the popup's first frame.
	/// </summary>
	public string[] strRData = new string[10];
	public string[] strRData2 = new string[10];

	/// <summary>
	/// Set when the attendance reply (solitaire type 19) arrives. Outside the bKidVersion build,
	/// title and login handling check it so the post-login request is not repeated, and logging out
	/// or resetting clears it.
	/// </summary>
	public static bool bLogin = false;
	/// <summary>
	/// Sent as TM in the login and reset requests.
	/// </summary>
	public static int MARKET = 4;
	public static string strLocale = "";
	/// <summary>
	/// VERSION_NAME goes into login requests as VN. Together with VERSION_CODE it also forms the
	/// about popup text in gameOption.
	/// </summary>
	public static string VERSION_NAME = "1.00.14";
	public static string VERSION_CODE = "20151111";

	//============ State Ctrl
    private MainApp()
    {
		// Publishes this instance and its services through Ctrl statics before anything else runs.
		// loadConfiguration below reads through Ctrl.theRMS and Ctrl.theSoundMgr and would find
		// nothing otherwise.
		Ctrl.theMainApp = this;
		Ctrl.theRMS = g_rms;
		Ctrl.theText = g_text;
		Ctrl.theSoundMgr = g_snd;
		//-------------------------------------------------- start
		UnityEngine.Random.seed = (int)(DateTime.Now.Ticks & 0x0fffffff);
		// The seed comes from the low 28 bits of the clock ticks set just before, so this value
		// differs per launch. Range with int bounds excludes the top, giving 162 to 1161. It must
		// be set before loadConfiguration, which passes stored counters through def.protectData.
		def.PROTECTION_DATA = 152 + UnityEngine.Random.Range(10, 1000);

		// A missing config or video-ad record is created from the defaults that the failed load
		// has just set.
		if (loadConfiguration() == false) {
			saveConfiguration();
		}
		if (loadVideoAd() == false) 
		{
			saveVideoAd();
		}

        // Chat and player-drop callbacks are bound once here, so every later binary message from
        // the opponent lands in netMsgs.
        net.cbTalk = OnNetwork_Talk;
        net.cbDisconnect = OnPlayerDisconect;
    }



	/// BELOW SINGLETON
	private static object syncRoot = new System.Object();
	private static MainApp instance = null;

	/// <summary>
	/// Builds the single instance lazily under a lock. The private constructor runs on first
	/// access, so saved settings are loaded and the Ctrl statics wired at that moment.
	/// </summary>
	public static MainApp getInstance
	{
		get
		{
			lock (syncRoot)
			{
				if (instance == null)
				{
					instance = new MainApp();
				}

				return instance;
			}
		}
	}

	/// <summary>
	/// Caches the first non-null texture and never replaces it, so passing null reuses the cached
	/// one. The popup image is built once and only a later rebuild after destruction picks up new
	/// sizes.
	/// </summary>
	public void setMyPopupPhoto(Texture2D pTexture, int nWidth, int nHeight)
	{
		if (pTexture!= null && imgMyPhotoTexture2D == null) {
			imgMyPhotoTexture2D = pTexture;
		}

		if (imgPopupMyPhoto == null && imgMyPhotoTexture2D != null) 
		{
			imgPopupMyPhoto = new Image2D (imgMyPhotoTexture2D, nWidth, nHeight);
		}
	}

	/// <summary>
	/// True in the single-player states and their overlays: stage popup, in-game result, in-game
	/// menu and stage play. Result and menu also count here during a network game, since the check
	/// only looks at the state.
	/// </summary>
	public bool IsSingleGame()
	{
		bool bSingle = false;
		if (getInstance.nGameState == GAMESTATE_IN_GAME_POPUP ||
			(getInstance.nGameState == GAMESTATE_INGAME_RESULT) ||
		    (getInstance.nGameState == GAMESTATE_INGAME_MENU) ||
			(getInstance.nGameState == GAMESTATE_SELECT_STAGE))
		{
			bSingle = true;
		}
		return bSingle;
	}

	/// <summary>
	/// Result or menu overlays count, as does the popup state value 4096.
	/// </summary>
	public bool IsNetworkPopUp()
	{
		bool bNetworkPopUp = false;
		if (getInstance.nGameState == GAMESTATE_INGAME_RESULT || 
           (getInstance.nGameState == GAMESTATE_INGAME_MENU) ||
		   (nPopupState == 4096)
		   )
		{
			bNetworkPopUp = true;
		}

		return bNetworkPopUp;
	}
  	/// <summary>
  	/// Continuous level from a win or experience count: the log base 1.3 of (Exp*50+1300)/1000. Exp
  	/// 0 gives exactly 1, Exp 6 about 1.79 and Exp 8 about 2.02.
  	/// </summary>
  	public float Level(int Exp) {
        return Mathf.Log((Exp * 50 + 1300f) / 1000f) / Mathf.Log(1.3f);
    }

    /// <summary>
    /// Truncated form of Level, so Exp 0 to 7 give level 1 and Exp 8 gives level 2.
    /// </summary>
    public static int GetLevel(int Exp) {
        return (int)(Mathf.Log((Exp * 50 + 1300f) / 1000f) / Mathf.Log(1.3f));
    }
	
	public bool IsOtherInfoReceive(){

		return bOtherInfoReceive;
	}

	public void InitOtherInfoReceive() {
		bOtherInfoReceive = false;
	}
	
	public void setOtherInfoReceive() {
		bOtherInfoReceive = true;
	}

	/// <summary>
	/// Only the in-game network state counts. Its result and menu overlays return false.
	/// </summary>
	public bool IsNetworkGame()
	{
		bool bRet = false;
		if (getInstance.nGameState == GAMESTATE_NETWORK_IN_GAME) {
			bRet = true;
		}
		return bRet;

	}
	/// <summary>
	/// Drops the cached texture as well as both images, so the next setMyPhoto or setMyPopupPhoto
	/// call has to supply a new texture.
	/// </summary>
	public void ReleaseMyPhoto() {
		imgMyPhotoTexture2D = null;
		if (imgMyPhoto != null) {
			imgMyPhoto.destroy();
			imgMyPhoto = null;
		}

		if (imgPopupMyPhoto != null) {
			imgPopupMyPhoto.destroy();
			imgPopupMyPhoto = null;
		}
	}

	public void ReleaseOtherPhoto() {
		imgOtherPhotoTexture2D = null;
		if (imgOtherPhoto != null) {
			imgOtherPhoto.destroy();
			imgOtherPhoto = null;
		}
	}

	/// <summary>
	/// Same caching as setMyPopupPhoto: the first texture wins and the image is built once. State
	/// handlers pass null to rebuild from the cache after destroying the image, and they check the
	/// cached texture first.
	/// </summary>
	public void setMyPhoto(Texture2D pTexture, int nWidth, int nHeight)
	{
		if (pTexture!= null && imgMyPhotoTexture2D == null) {
			imgMyPhotoTexture2D = pTexture;
		}
		
		if (imgMyPhoto == null) 
		{
			imgMyPhoto = new Image2D (imgMyPhotoTexture2D, nWidth, nHeight);
		}
	}
	/// <summary>
	/// The default size 56x62 is the portrait size gameNetwork uses for both players.
	/// </summary>
	public void setOtherPhoto(Texture2D pTexture,
	                          int nWidth=56,
	                          int nHeight=62)
	{

		if (pTexture!= null && imgOtherPhotoTexture2D == null) {
			imgOtherPhotoTexture2D = pTexture;
		}
		
		if (imgOtherPhoto == null) 
		{
			imgOtherPhoto = new Image2D (imgOtherPhotoTexture2D, nWidth, nHeight);
		}
	}

	/// <summary>
	/// Public entry to the base class's returnState for callers outside this class.
	/// </summary>
	public void returnState2()
	{
		returnState ();
	}


	/// <summary>
	/// Runs once per frame. It advances the free-turn timer and steps the base class, then handles
	/// either pending scenes and the current state or, while a popup is open, the popup. The
	/// focused control paints last. Scenes handled in the first block act in any state and are set
	/// back to 1 so each fires only once.
	/// </summary>
	public override void onPaint() {

		// The countdown is clamped to 600 seconds. When it drops below zero with fewer than five
		// free turns, one UpdateTurn asks for the refreshed count. The timer then stays negative
		// until the reply resets it, so the request is not repeated every frame.
		if (tmGetClover >= 0) {
			if (tmGetClover > 600f) {
				tmGetClover = 600f;
			}
			tmGetClover -= Time.deltaTime;
			if (tmGetClover < 0.0f && def.getProtectData (nCloverCount) < 5 && bUpdateTurn) {
				UpdateTurn ();
			}
		}
        OnNextFrame();

        if (nPopupState == 0)
        {
			switch (nScene)
			{
			// Scenes 20053 and 20054 come from SimplePopup. Both black out the screen and ask the
			// ad-release question, whose answer arrives as scene 4967.
			case 20053:
				nScene = 1;
				Graphics2D.setColor(0);
				Graphics2D.fillRect(def.PAD_L,0,GameManager.ASW,GameManager.ASH);
				strRData[0] = def.getString(defText.Type.AD_RELEASE_MSG);
				LoadQuestion(950,4967);
				break;
			case 20054:
				nScene = 1;
				Graphics2D.setColor(0);
				Graphics2D.fillRect(def.PAD_L,0,GameManager.ASW,GameManager.ASH);
				strRData[0] = def.getString(defText.Type.AD_RELEASE_MSG);
				LoadQuestion(950,4967);
				break;

			// Follow-up of the network-failure popup. Answer 0 quits, and answer 1 retries as a
			// handshake if the socket is still up, or as a fresh connect otherwise. The return
			// skips state and control painting for this frame.
			case 10000:
				nScene = 1; 
				if (nParam == 0) 
				{
					Application.Quit();
				}
				else if (nParam == 1) 
				{
					if (net.isConnected()) 
					{
						MainJob.Enqueue(JOB.HANDSHAKE); 
					}
					else 
					{
						MainJob.Enqueue(JOB.CONNECT);
					}
				}
				return;
			// Raised when the opponent asks for a rematch on the result screen. The result overlay
			// is popped and the countdown question 330 opens, answered in scene 4567.
			case 5678:
				nScene = 1;
				returnState();
				this.ctrlResult = null;
				strRData[0] = "    [" + StageInfo.getInstance.getOtherID() + "]" + def.getString(defText.Type.REMATCH_RECEIVE) + "(" + def.getString(defText.Type.REMATCH_RECEIVE_COUNT);
				LoadQuestion(330, 4567);
				return;
			case 10001:
				nScene = 1; 
				Application.Quit();
				return;
			// Scene 3557 is set by CreateServerDialog, and the subject and message gathered there
			// fill the popup. Closing it reaches 3556, which quits the application.
			case 3557:
				nScene = 1;
				strRData2[0] = strErrSubject.ToString();
				strRData[0] = strErrMsg.ToString();
				LoadQuestion(680, 3556);
				break;
			case 3556:
				nScene = 1; 
				Application.Quit();
				return;
			// Scene 4557 is set by the SERVER_UPDATE job when login reports a required update.
			// Confirming reaches 4556, which calls the store manager's UpdateGame.
			case 4557:
				nScene = 1;
				strRData2[0] = def.getString(defText.Type.NEW_VERSION_DOWN_SUBJECT);
				strRData[0] = def.getString(defText.Type.NEW_VERSION_DOWN);
				LoadQuestion(910, 4556);
				break;
			case 4556:
				nScene = 1; 
				TStoreInAppManager.Instance.UpdateGame();
				break;

			// Scene 5002 follows a declined invitation (GoogleJoinCancel, then SystemQWindow 5001)
			// and shows the name that declined.
			case 5002:
				nScene = 1;
				strRData2[0] = def.getString(defText.Type.GOOGLE_PLUS_INVITED);
				strRData[0] = "       " + 
					PacketSyncInfo.getInstance.getCancelUserName() + 
					"\n" + 
					def.getString(defText.Type.GOOGLE_PLUS_INVITATION_DECLINED);
				LoadQuestion(810, 1);
				break;
			// Answer to the incoming invitation from GooglePlusInvited. Answer 0 declines; answer
			// 1 accepts and shows the wait spinner until the room callback.
			case 801:
				nScene = 1; 
				if (nParam == 0 ) {
					TStoreInAppManager.Instance.GP_InvitedNO();
					closePopup();
				} else if (nParam == 1) {
					TStoreInAppManager.Instance.GP_InvitedYES();
					closePopup();
					ShowWait(true);					
				}
				break;
			// Answer to the ad-release question. On yes, the first acceptance is saved once
			// through m_bVideoShow and then the full ad plays.
			case 4967:
				nScene = 1; 
				if (nParam == 0 ) {
					closePopup();
				} else if (nParam == 1 ) {
					if (getInstance.m_bVideoShow == false) {
						getInstance.m_bVideoShow = true;
						TStoreInAppManager.Instance.SaveViewFullAd(1);
					}
					closePopup();
					TStoreInAppManager.Instance.ShowViewFullAd();
				}
				break;
			// Answer to the rematch offer. Answer 0 goes to 1000, which leaves the room. Answer 1
			// restarts only when at least one free or purchased turn is left; otherwise an
			// out-of-turns popup leads to 1000.
			case 4567:
				nScene = 1;
				if (nParam == 0) {
					nScene = 1000;
				} else if (nParam == 1) {
					if (def.getProtectData (nCloverCount) + def.getProtectData (nCloverCount2) == 0) {
						strRData[0] = def.getString (defText.Type.SPADE_NOT_IN);
						LoadQuestion (320, 1000);
					} else {
						this.ctrlResult = null;
						ctrlNetworkGame.ReStartGame ();
						ctrlNetworkGame.ReGameSend ();
					}
				}
				return;
				
			}
			// Scene 77788 restarts the current network controller against an AI and charges one
			// turn through _startGame.
			if (nScene == 77788) {
				nScene = 1;

				if (ctrlNetworkGame != null) {
					_startGame(0,1,true,true);
					ctrlNetworkGame.ReAiMode();
				}

			} else if (nScene == 131) {
				// Scenes 131 and 132 start a match search after an invitation reply, and 132 first
				// goes back to the lobby room. IsPopUpShow prevents a second matching popup. The
				// AI index (0 to 19) is drawn now so START_GAME can size the AI if the search
				// falls back to it. nFMTimes restarts the retry count, and stale messages are
				// dropped before popup 5000 opens.
				nScene = 1;
				saveGameData();
				if( PacketSyncInfo.getInstance.IsPopUpShow() == false )
				{
					PacketSyncInfo.getInstance.setPopUpShow(true);
					int nAi = UnityEngine.Random.Range ( 0,20 ) ;
					if ( nAi == 20 )
					{
						nAi = 19;
					}
					PacketSyncInfo.getInstance.setAiIndex ( nAi );

					MainJob.Enqueue(JOB.FIND_MATCH);
					if( Locale.isKorea() == true )
					{
						strRData[0] =  def.getString(defText.Type.DLG_MATCH);
					}else{
						strRData[0] =  def.getString(defText.Type.DLG_MATCH);
					}
					nFMTimes = 0;
					InitNetMsgs();
					LoadQuestion(5000, 1);
				}
				
				return;
			}else if (nScene == 133)
			{
				// Scene 133 means the invited room no longer existed, so only a notice is shown.
				nScene = 1;
				strRData[0] = def.getString(defText.Type.GOOGLE_PLUS_INVITED_NO_ROOM);
				LoadQuestion(820, 1);
			}else if (nScene == 132) {
				nScene = 1;
				saveGameData();
				if( PacketSyncInfo.getInstance.IsPopUpShow() == false )
				{
					EnterLobby();
					PacketSyncInfo.getInstance.setPopUpShow(true);
					
					int nAi = UnityEngine.Random.Range ( 0,20 ) ;
					if ( nAi == 20 )
					{
						nAi = 19;
					}
					PacketSyncInfo.getInstance.setAiIndex ( nAi );
					MainJob.Enqueue(JOB.FIND_MATCH);
					if( Locale.isKorea() == true )
					{
						strRData[0] =  def.getString(defText.Type.DLG_MATCH);
					}else{
						strRData[0] =  def.getString(defText.Type.DLG_MATCH);
					}
					nFMTimes = 0;
					InitNetMsgs();
					LoadQuestion(5000, 1);
				}
				
				return;
			}
        	// Normal per-state work. Each handler reads nScene: 0 builds the screen, 1 idles, and
        	// other values are actions raised by taps, popup answers or network callbacks.
        	switch (nGameState)
        	{
                 
				case GAMESTATE_IN_GAME_POPUP:
					 gameSinglePopup();
					 break;
   				case GAMESTATE_AGREEMENT:
					 gameAgree();
					 break;
				case GAMESTATE_INGAME_RESULT:
					 gameInResult();
					break;
				case GAMESTATE_INGAME_MENU:
					gameInMenu();
					break;
				case GAMESTATE_NETWORK_IN_GAME:
					gameNetwork();
					break;				
				case GAMESTATE_SELECT_STAGE:
					 gameSingle();
					break;
				case GAMESTATE_LOADING:
					gameLoading();
					break;
				case GAMESTATE_LOGO:
					gameLogo();
					break;
                case GAMESTATE_TITLE:
					 if( def.bKidVersion == true )
					 {
						gameTitle_KID();
					 }
					 else
					 {
                    	gameTitle();
					 }
                    break;
					

                case GAMESTATE_MAIN_MENU:
                    gameMainMenu();
                    break;

                case GAMESTATE_OPTION:
                    gameOption();
                    break;

                case GAMESTATE_SHOP:
                    gameShop();
                    break;
				case GAMESTATE_INPUT_ID:
					gameIdInput();
					break;
				case GAMESTATE_SLOT_MACHINE:
					gameSlotMachine();
					break;
                case GAMESTATE_GAME_MAIN:
                    gameMain();
                    break;
                case GAMESTATE_GAME_RESULT:
                    gameResult();
                    break;
				case GAMESTATE_GOOGLE_POPUP:
					 gameGooglePopup();
					 break;				
				case GAMESTATE_ACHIVE_ICON:
					gameAchiveIcon();
					break;
				case GAMESTATE_CARD_SHOP:
					gameCardShop();
					break;
				case GAMESTATE_CHARACTERSELECT:
					gameCharacterSelect();
					break;
            }            
       }
       else 
       {   
			// While a popup is open only PROMPT_QUESTION is handled, and the state handlers are
			// paused until it closes.
			int nPopState = nPopupState;

			switch ( nPopState )
			{
			case PROMPT_QUESTION:
				SystemQWindow();
				break;
			default:
				break;			
			
			}
		}


		// The focused control paints after the state work so it sees this frame's scene changes.
		if (focusedCtrl != null) {
			focusedCtrl.onPaint();                                 
		}
    }

	/// <summary>
	/// IMGUI events go only to the focused control.
	/// </summary>
	public override void onGUI ()
	{
		if (focusedCtrl != null) {
			focusedCtrl.onGUI();                                 
		}
	}



	/// <summary>
	/// The old background is destroyed before a new one replaces it, so only one background image
	/// exists at a time.
	/// </summary>
	public void InitBackGroundImage() {
		if (imgGameBG != null) {
			imgGameBG.destroy();
			imgGameBG = null;
		}
	}
	/// <summary>
	/// Returns the new image so callers can chain draw and setZ on it.
	/// </summary>
	Image2D setBackGroundImage(string strImg) {
	
		if (imgGameBG != null) {
			imgGameBG.destroy();
			imgGameBG = null;
		}
		imgGameBG = new Image2D(strImg);
		return imgGameBG;
	}
	Image2D setBackGroundImage(int nAtlas,string strImg, bool bInsert = true) {
		if (imgGameBG != null) {
			imgGameBG.destroy();
			imgGameBG = null;
		}
		imgGameBG = new Image2D (nAtlas,strImg,bInsert);
		return imgGameBG;
	}

	/// <summary>
	/// Reads one bool from the ad record. A missing record leaves the flag false and returns false
	/// so the caller writes it.
	/// </summary>
	public bool loadVideoAd()
	{
		if (Ctrl.theRMS.open(def.strADV, false))
		{
			m_bVideoShow = Ctrl.theRMS.readBool();
			Ctrl.theRMS.close();
			return true;
		}

		m_bVideoShow = false;
		return false;
	}
	public bool saveVideoAd()
	{
		if (Ctrl.theRMS.open(def.strADV, true))
		{
			Ctrl.theRMS.writeBool(m_bVideoShow);
			Ctrl.theRMS.close();
			return true;
		}
		return false;
	}

    /// <summary>
    /// Record layout, read back by loadConfiguration in the same order: BGM volume, FX volume,
    /// locale, five counters converted by def.getProtectData, then the sound switch. A field added
    /// here must be added at the same position there.
    /// </summary>
    public bool saveConfiguration()
    {
        if (Ctrl.theRMS.open(def.strCFG, true))
        {
			Ctrl.theRMS.writeInt (Ctrl.theSoundMgr.volBGM);
			Ctrl.theRMS.writeInt (Ctrl.theSoundMgr.volFX);
			Ctrl.theRMS.writeInt(Locale.getLocale());	  
			Ctrl.theRMS.writeLong(def.getProtectData(nCloverCount));			
			Ctrl.theRMS.writeLong(def.getProtectData(nCloverCount2));
			Ctrl.theRMS.writeLong(def.getProtectData(nElroroCount));
			Ctrl.theRMS.writeLong(def.getProtectData(nReserved));	
			Ctrl.theRMS.writeLong(def.getProtectData(nReserved2));			
			Ctrl.theRMS.writeBool(OptionInfo.getInstance.IsSoundOn())	;
			
			Ctrl.theRMS.close();
            return true;
        }
        return false;
    }


    /// <summary>
    /// Reads the layout saveConfiguration writes and converts counters back through
    /// def.protectData. The stored locale is read to move past it and is then replaced by the
    /// default locale. A missing record loads defaults and returns false.
    /// </summary>
    public bool loadConfiguration()
    {
        if (Ctrl.theRMS.open(def.strCFG, false))
        {
			Ctrl.theSoundMgr.volBGM = Ctrl.theRMS.readInt();
			Ctrl.theSoundMgr.volFX  = Ctrl.theRMS.readInt();
			Locale.setLocale(Ctrl.theRMS.readInt());
			Locale.setLocale(Locale.getDefaultLocale());
			nCloverCount = def.protectData(Ctrl.theRMS.readLong());
			nCloverCount2 = def.protectData(Ctrl.theRMS.readLong());
			nElroroCount = def.protectData(Ctrl.theRMS.readLong());			
			nReserved = def.protectData(Ctrl.theRMS.readLong());
			nReserved2 = def.protectData(Ctrl.theRMS.readLong());
			OptionInfo.getInstance.SetSoundOn (Ctrl.theRMS.readBool());
			Ctrl.theRMS.close();
			return true;
        }
		setDefault();
        return false;

    }
    	/// <summary>
    	/// Defaults are five free turns, no purchased turns, both volumes at 50 and sound on.
    	/// </summary>
    	private void setDefault() {
		nCloverCount = def.protectData(5);
		nCloverCount2 = def.protectData(0);

		Locale.setLocale(Locale.getDefaultLocale());
		nElroroCount = 0;
		Ctrl.theSoundMgr.volBGM = 50;
		Ctrl.theSoundMgr.volFX  = 50;
		
		OptionInfo.getInstance.SetSoundOn( true );
	}
    /// <summary>
    /// Keeps a device id across launches. A stored value wins; otherwise a new GUID is made and
    /// stored. If that write fails, the id lasts only for this session.
    /// </summary>
    public void loadUUID()
    {
		if (Ctrl.theRMS.open("UUID", false))
        {
            UUID = Ctrl.theRMS.readVarString();
            Ctrl.theRMS.close();
            return;
        }

        UUID = System.Guid.NewGuid().ToString();

        if (Ctrl.theRMS.open("UUID", true))
        {
            Ctrl.theRMS.writeVarString(UUID);
            Ctrl.theRMS.close();
        }
    }

	
	/// <summary>
	/// Layout: bought special items, tap points, two converted scores, then the agreement flag.
	/// loadGameData2 reads the fields in this order.
	/// </summary>
	public bool saveGameData2()
	{
		if (Ctrl.theRMS.open(def.strGameData2, true))
		{
			Ctrl.theRMS.writeInt (nBuySpItem);
			Ctrl.theRMS.writeInt (nTapPoints);
			Ctrl.theRMS.writeLong (def.getProtectData(nSendFBScore));
			Ctrl.theRMS.writeLong (def.getProtectData(nSendScore));
			Ctrl.theRMS.writeBool(bAgree);
			Ctrl.theRMS.close();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// On a missing record, the agreement flag and the counters are reset and written back so the
	/// next launch finds a record. nSendFBScore keeps its current value.
	/// </summary>
	public bool loadGameData2()
	{
		if (Ctrl.theRMS.open(def.strGameData2, false))
		{
			nBuySpItem = Ctrl.theRMS.readInt();
			nTapPoints = Ctrl.theRMS.readInt();
			nSendFBScore = def.protectData( Ctrl.theRMS.readLong() );
			nSendScore = def.protectData( Ctrl.theRMS.readLong() );
			bAgree = Ctrl.theRMS.readBool();
			Ctrl.theRMS.close();
			return true;
		}else{
			bAgree = false;
			nSendScore = 0;
			nTapPoints = 0;
			nBuySpItem = 0;
			saveGameData2();
		}
		
		return false;
	}
	
    /// <summary>
    /// Layout: diamonds, month, day, cleared stage, then the name. The name is taken from StageInfo
    /// at save time, so strUserName is overwritten with it.
    /// </summary>
    public bool saveGameData()
    {
		if (Ctrl.theRMS.open(def.strGameData, true))
        {
            Ctrl.theRMS.writeLong(nDiamondCount);
            Ctrl.theRMS.writeInt(this.nNowMonth);
            Ctrl.theRMS.writeInt(this.nNowDay);
			Ctrl.theRMS.writeInt(StageInfo.getInstance.GetStage());
			this.strUserName = StageInfo.getInstance.getMyID();
		    Ctrl.theRMS.writeVarString(this.strUserName);

            Ctrl.theRMS.close();
            return true;
        }
        return false;
    }
	public static int nGameRID = 0;
    /// <summary>
    /// Reads the saveGameData layout. The stored date decides attendance: for example, stored 3/14
    /// with today 3/15 sets bAttendance. Today's date is then kept for the next save. bAttendCheck
    /// false, as in the handshake, leaves bAttendance untouched. A missing record saves defaults,
    /// clears my.UUID and returns false.
    /// </summary>
    public bool loadGameData(bool bAttendCheck=true)
    {
        if (Ctrl.theRMS.open(def.strGameData, false))
        {
            nDiamondCount = Ctrl.theRMS.readLong();
            int nPrevMonth = Ctrl.theRMS.readInt();
            int nPrevDay = Ctrl.theRMS.readInt();
			// nStageNo holds the stored month, which is compared with today's month.
			int nStageNo = nPrevMonth;
			if (nStageNo == System.DateTime.Now.Month  && 
			     nPrevDay == System.DateTime.Now.Day) {
				if (bAttendCheck) {
					bAttendance = false;
				}
			}else{
				if (bAttendCheck) {
					bAttendance = true;
				}
			}
            this.nNowDay = System.DateTime.Now.Day;
            this.nNowMonth = System.DateTime.Now.Month;

			StageInfo.getInstance.SetStage(Ctrl.theRMS.readInt());

			this.strUserName = Ctrl.theRMS.readVarString();
			if (this.strUserName != null) {
				this.strUserName = this.strUserName.Trim();
			}
            Ctrl.theRMS.close();
            return true;
        }

        nLevel = def.protectData(1);
        nBestScore = nDiamondCount = nExp = 0;
		this.bDiamondInit = true;
        strGameID = "elroro";
        strUserName = "";

        nNowMonth = System.DateTime.Now.Month;
        nNowDay = System.DateTime.Now.Day;
		this.bAttendance = true ;

		StageInfo.getInstance.SetStage(1);
        saveGameData();
		my.UUID = "";
        return false;
    }
    /// <summary>
    /// Applies the same defaults as a missing record in loadGameData plus the configuration
    /// defaults, and writes both records back at once.
    /// </summary>
    public void InitGameData() {
		setDefault();
		saveConfiguration();

        nLevel = def.protectData(1);
        nBestScore = nDiamondCount = nExp = 0;
		this.bDiamondInit = true;
        strGameID = "elroro";
        strUserName = "";
        nNowMonth = System.DateTime.Now.Month;
        nNowDay = System.DateTime.Now.Day;
		this.bAttendance = true ;
		StageInfo.getInstance.SetStage(1);
        saveGameData();
		my.UUID = "";
    }
    /// <summary>
    /// Returns the stored time from record "_lt", or the current time when no record exists.
    /// </summary>
    private long readLocalTime()
    {
        long t = def.getSystemTime();
		if (Ctrl.theRMS.open("_lt", false))
		{
			t = Ctrl.theRMS.readLong();
			Ctrl.theRMS.close();
		}
		return t;
	}
    
    private long writeLocalTime()
	{
		long t = def.getSystemTime();

		if (Ctrl.theRMS.open("_lt", true))
		{
			Ctrl.theRMS.writeLong(t);
			Ctrl.theRMS.close();
		}
		return t;
	}
    private void writeLocalTime(long t)
    {
        if (Ctrl.theRMS.open("_lt", true))
        {
            Ctrl.theRMS.writeLong(t);
            Ctrl.theRMS.close();
        }
    }

	/// <summary>
	/// Returns 0, so the status draws below always take their timer branch.
	/// </summary>
	private int cloverTimeManager()
	{
		return 0;
	}

	/// <summary>
	/// Records the local time when the free-turn count reads 4, which is the case right after a
	/// spend from the full five.
	/// </summary>
	private void _saveTime()
	{
		if (def.getProtectData(nCloverCount) == 4) {
			savedTime = writeLocalTime();
		}
	}

	/// <summary>
	/// Empties the shared builder in place so the same instance is reused for each formatted
	/// message.
	/// </summary>
	public static void strFontNameClear()
	{
		int nFontNameLen = strFontNameBuilder.Length;
		strFontNameBuilder.Remove(0 , nFontNameLen);
	}
	public static StringBuilder strFontNameBuilder = new StringBuilder(""); 
	public static StringBuilder strURL = new StringBuilder(""); 
	public static StringBuilder strErrMsg = new StringBuilder(""); 
	public static StringBuilder strErrSubject = new StringBuilder(""); 

	/// <summary>
	/// Rebinds the connection and system-notification callbacks when a connection already exists.
	/// </summary>
	public void onAwake() {


        if (net.isConnected())
        {
            net.SetCallBacks(OnConnected, OnSystemNotify);
        }else{
            
        }
		
    }
  	public static bool bReferCheck = false;
	public static int nPurchased_Item = 0; 




    public int nPrevCompleteIconCount = 0;
	public int nCardPrice = 0;
    
    /// <summary>
    /// Closes the socket when the application exits.
    /// </summary>
    private void OnApplicationQuit()
    {
        net.Disconnect();
    }

    /// <summary>
    /// Restores the last game room id from PlayerPrefs and reports whether a player id is already
    /// set.
    /// </summary>
    public static bool getUserData()
    {
		nGameRID = PlayerPrefs.GetInt("idLastGame");
        return (my.UUID != "");
    }
    /// <summary>
    /// Both branches take the id from the stored login id. The stats reset to a fresh record with
    /// RP 1500 and are saved to PlayerPrefs.
    /// </summary>
    public static void resetUserData()
    {
		if( def.bKidVersion == true )
		{
			my.UUID = PacketSyncInfo.getInstance.getgpid();
		}
		else
		{
       		my.UUID = PacketSyncInfo.getInstance.getgpid();
		}

        my.Win = 0;
        my.Lose = 0;
        my.Victory = 0;
        my.Purchased = 0;
        my.RP = 1500;
        my.UsedStar = 0;
        
        setUserData();
    }
    public static void setUserData()
    {
        PlayerPrefs.SetString("UUID", my.UUID);
        PlayerPrefs.SetInt("idLastGame", nGameRID);
        PlayerPrefs.Save();
    }
    Vector3 guiscale = Vector2.zero;

    /// <summary>
    /// Starts a session after the title's login choice. Guests use the device id from loadUUID and
    /// an avatar path picked by the id hash modulo 1033, so values run 0 to 1032; others use the
    /// login id. The job block is lifted and a connect or handshake queued, unless a connection
    /// failure is already pending.
    /// </summary>
    public void OnStart()
    {
        getUserData();
        if (my.UUID != "")
        {
        }else{
            resetUserData();
        }
		if (def.bGuest == true) {
			my.UUID = this.UUID;
			PacketSyncInfo.getInstance.setgpName("Guest");
			PacketSyncInfo.getInstance.setgpid("");
			PacketSyncInfo.getInstance.setgpImgURL("http://www.elroro.example/ms4/" + Mathf.Abs(this.UUID.GetHashCode() % 1033) + ".jpg");	
		}else{
			my.UUID = PacketSyncInfo.getInstance.getgpid();
		}
        tmJobBlock = 0;
        if (MainJob.Contains(JOB.CONNECT_FAIL) == false)
        {
            if (net.isConnected())
            {
                MainJob.Enqueue(JOB.HANDSHAKE);
            }
            else
            {
                MainJob.Enqueue(JOB.CONNECT);
            }
        }
    }

    public static Stack LevelHistory = new Stack();
    /// <summary>
    /// Loads another scene and pushes the current index onto LevelHistory. Asking for the scene
    /// that is already loaded does nothing.
    /// </summary>
    public static void CallLevel(int nLevel)
    {
        if (Application.loadedLevel == nLevel)
        {
            return;
        }

        LevelHistory.Push(Application.loadedLevel);
        Application.LoadLevel(nLevel);
    }
    public static void returnLevel()
    {
    }

    /// <summary>
    /// Process-wide network client and player records. They are static so the static network
    /// callbacks can reach them.
    /// </summary>
    public static csNetwork net = new csNetwork();
    public static player my = new player();
    public static player otherPlayer = new player();

    public static int nStar = 0;
	

    /// <summary>
    /// Match search settings reused by FindMatch, FindReMatch and parseLogIn.
    /// </summary>
    private static csNetwork.typeFindMatch fmcon;
	/// <summary>
	/// Work queue that OnMainMenu drains one item at a time. Network callbacks add to it, and
	/// several paths clear it.
	/// </summary>
	public static Queue MainJob = new Queue();
	public static Queue ShortMsgQue = new Queue();

    
    /// <summary>
    /// Jobs run only while scene index 1 is loaded; other scenes only watch for a connection
    /// failure. The network is polled every update either way.
    /// </summary>
    public override void onUpdate()
    {
         switch (Application.loadedLevel)
         {
             case 1: OnMainMenu(); 
				 break;
            
             default: OnDefault(); 
				 break;
         }
		net.Poll();
    }
    
    private void OnDefault()
    {
        if (MainJob.Count > 0)
        {
			if (MainJob.Contains(JOB.CONNECT_FAIL))
            {
                MainApp.returnLevel();
            }
        }
    }


    private static bool bCreated = false;
    /// <summary>
    /// Raised by the reply parsers when player data changes and cleared in OnMainMenu.
    /// </summary>
    private static bool bDirty = true;
	/// <summary>
	/// Realtime until which OnMainMenu skips jobs. IDLE_1SEC moves it one second ahead, and OnStart
	/// clears it.
	/// </summary>
	private static float tmJobBlock = 0;

    /// <summary>
    /// Handles at most one job per call. Jobs that wait queue themselves again behind an IDLE_1SEC:
    /// the idle job blocks the queue for a second, then CONNECTING checks the socket and queues the
    /// pair again, about once per second.
    /// </summary>
    private void OnMainMenu()
    {
        if (tmJobBlock >= Time.realtimeSinceStartup)
        {
            return;
        }

        if (MainJob.Count > 0)
        {
            switch ((JOB)MainJob.Dequeue())
            {
                // Fetches a country code, opens the socket with connect and notification
                // callbacks, and queues the one-second wait and the CONNECTING poll. OnConnected
                // clears the queue when the attempt ends and replaces the poll with HANDSHAKE or a
                // failure.
                case JOB.CONNECT:
					TStoreInAppManager.Instance.getKRCode();
                             	net.Connect(
					 "203.0.113.3", 
						17470, 
					 new csNetwork.OnNetwork_Connected(OnConnected),
					 new csNetwork.OnNetwork_Notification(OnNotification)
					 );
                    MainJob.Enqueue(JOB.IDLE_1SEC);
                  MainJob.Enqueue(JOB.CONNECTING);
                    break;

                case JOB.CONNECTING:
                    if (net.isConnected() == false)
                    {
                        MainJob.Enqueue(JOB.IDLE_1SEC);
                        MainJob.Enqueue(JOB.CONNECTING);
                    }
                    break;

                // In or around a network game the room is torn down. Otherwise any open question
                // is closed and the failure question opens, whose answer scene 10000 quits or
                // retries.
                case JOB.CONNECT_FAIL:
					if( this.ctrlNetworkGame != null || IsNetworkGame() )
					{
						RoomDisconnectLeave();
					}else{
						if (nPopupState == MainApp.PROMPT_QUESTION) {
							closePopup ();
						}
						nScene = 1;
						strRData[0] = def.getString(defText.Type.NETWORK_NOT_CONNECT);
						LoadQuestion (360, 10000);
					}
                    break;

                // Reloads settings, then saves and reloads the game record without the attendance
                // check so bAttendance keeps its value. It then enters lobby room 0 and requests
                // the login. The player name is Base64 URL-safe encoded so spaces and symbols
                // survive the query string.
                case JOB.HANDSHAKE:
					if (loadConfiguration() == false) {
							saveConfiguration();
					}
					if (loadVideoAd() == false) 
					{
						saveVideoAd();
					}

					saveGameData();
					loadGameData(false);

                    net.SetLocale();
                    net.EnterRoom(0, null);

					Debug.Log("Login URL = " +  
                               "ACC_Solitair_Login4.asp" + 
					           "?lormetec="+ ((def.bLormetec == true ) ? 1:0) + 
                                "&DATA=1" + 
				                        	 "&UDID=" + my.UUID + 
                              "&LOC=" + getInstance.strServerSendContryCode +
                              "&TM=" +  MARKET +
                              "&VN=" + VERSION_NAME +
							  "&GPID=" + PacketSyncInfo.getInstance.getgpid() +
							  "&GPImgURL=" + PacketSyncInfo.getInstance.getgpImgURL() + 
					          "&GPName=" + TextFile.StringToBase64URLSafe(PacketSyncInfo.getInstance.getgpName()));
					
                    net.ReqURL( "ACC_Solitair_Login4.asp" + 
					           "?lormetec="+ ((def.bLormetec == true ) ? 1:0) + 
                                "&DATA=1" + 
                        	 "&UDID=" + my.UUID + 
                     "&LOC=" + getInstance.strServerSendContryCode +
                     "&TM=" + MARKET +
                     "&VN=" + VERSION_NAME +
							"&GPID=" + PacketSyncInfo.getInstance.getgpid() +
						    "&GPImgURL=" + PacketSyncInfo.getInstance.getgpImgURL() +
					 "&GPName=" + TextFile.StringToBase64URLSafe(PacketSyncInfo.getInstance.getgpName()), OnNetwork_AckURL);
                   
                    break;

                // Resumes a game room when PlayerPrefs held a nonzero id.
                case JOB.AFTER_HANDSHAKE:
                    if (nGameRID != 0)
                    {
                        ResumeMatch();
                    }
                    break;

                case JOB.SHOW_INAPPS:
                    break;

                // Blocks the queue for one realtime second, spacing out whatever was queued behind
                // this job.
                case JOB.IDLE_1SEC:
                    tmJobBlock = Time.realtimeSinceStartup+1.0f;
					break;

                // Searches only while the matching popup is still open. If the player closed it,
                // the retry count goes to 0 so the next search callback stops.
                case JOB.FIND_MATCH:
                	if (nPopupState == PROMPT_QUESTION) {
	               		FindMatch();
					}else{
						nFMTimes = 0;
					}
					
                    break;
				case JOB.FIND_MATCH_FAIL:
					break;
				// Runs only when no single game is active. For AI play the bet is zeroed, and the
				// AI index sets opponent wins and AI move time in four bands: 0-4 gives 11 wins
				// and 4.0 s, 5-9 gives 31 and 3.0, 10-14 gives 51 and 2.0, 15-19 gives 71 and 1.0.
				// Without a network controller, scene 9990 is chosen while the question popup is
				// open and 99900 otherwise; with a controller, the AI game restarts in place.
				case JOB.START_GAME:
					if (this.ctrlSingleGame == null) {
						if (this.ctrlNetworkGame == null) {
							if (PacketSyncInfo.getInstance.IsAiMode()) {

 							    CtrlNetworkGame.nRoomBetting = 0;
								if ( PacketSyncInfo.getInstance.getAiIndex() < 5 )
								{
									StageInfo.getInstance.SetOtherWin ( 11 );
									StageInfo.getInstance.SetNetAiTime ( 4.0f );
								}else if ( PacketSyncInfo.getInstance.getAiIndex() < 10 ){
									StageInfo.getInstance.SetOtherWin ( 31 );
									StageInfo.getInstance.SetNetAiTime ( 3.0f );
								}else if ( PacketSyncInfo.getInstance.getAiIndex() < 15 ){
									StageInfo.getInstance.SetOtherWin ( 51 );
									StageInfo.getInstance.SetNetAiTime ( 2.0f );
								}else if ( PacketSyncInfo.getInstance.getAiIndex() < 20 ){
									StageInfo.getInstance.SetOtherWin ( 71 );
									StageInfo.getInstance.SetNetAiTime ( 1.0f );
								}
								
							}				
							if (nPopupState == PROMPT_QUESTION) {
								nScene = 9990;
							} else {
								nScene = 99900;
							}
						} else {
							if (PacketSyncInfo.getInstance.IsAiMode()) {

								CtrlNetworkGame.nRoomBetting = 0;
								if ( PacketSyncInfo.getInstance.getAiIndex() < 5 )
								{
									StageInfo.getInstance.SetOtherWin ( 11 );
									StageInfo.getInstance.SetNetAiTime ( 4.0f );
								}else if ( PacketSyncInfo.getInstance.getAiIndex() < 10 ){
									StageInfo.getInstance.SetOtherWin ( 31 );
									StageInfo.getInstance.SetNetAiTime ( 3.0f );
								}else if ( PacketSyncInfo.getInstance.getAiIndex() < 15 ){
									StageInfo.getInstance.SetOtherWin ( 51 );
									StageInfo.getInstance.SetNetAiTime ( 2.0f );
								}else if ( PacketSyncInfo.getInstance.getAiIndex() < 20 ){
									StageInfo.getInstance.SetOtherWin ( 71 );
									StageInfo.getInstance.SetNetAiTime ( 1.0f );
								}

								closeNetAiModeNetworkIn();
							}			
						}
					}
					break;
				case JOB.CLEAR:
					JobClear();
					break;
				// The stored error reply is turned into dialog text here, outside the network
				// callback.
				case JOB.SERVER_MSG:
					CreateServerDialog(aspMsg);
					break;
				case JOB.SERVER_UPDATE:
					AppNewVersionUpdate();
					break;
			}
        }

        // Only clears the change flag that the parsers raise.
        if (bDirty)
        {
            bDirty = false;
        }
    }

    public void setPrevCompleteIconKind(int nKind)
    {
        this.nPrevCompleteIconCount = nKind;
    } 
    public int getPrevCompleteIconKind()
    {
        return this.nPrevCompleteIconCount;
    }   
	/// <summary>
	/// Counts the win thresholds in def.nWinIcon slots 1 to 12 that nWinCount reaches, giving 0 to
	/// 12; slot 0 is not checked. Login saves this count for later comparison.
	/// </summary>
	public int getCompleteIconKind()
	{
		int nCompleteIconCount = 0;
		for (int i = 1; i < 13; i++) {
			if (getInstance.nWinCount >= def.nWinIcon [i]) {
				nCompleteIconCount++;
			}
		}
        return nCompleteIconCount;
    }   
	private void AppNewVersionUpdate() {
		nScene = 4557;
    }
	/// <summary>
	/// Builds the error dialog text from the reply: scene 1 gives the subject and scene 10 the
	/// message. Either may be absent and then stays empty. The dialog opens on the next frame
	/// through scene 3557.
	/// </summary>
	private void CreateServerDialog(TextFile asp) {
		strErrMsgClear();
		strErrSubjectClear();
		if (asp.readScene(1))
		{
			strErrSubject.Append ( asp.readWholeSceneText() );
		}
		if (asp.readScene(10))
		{
			strErrMsg.Append ( asp.readWholeSceneText() );
		}
		nScene = 3557;
    }


    /// <summary>
    /// Maps a result code to an exit: -999 quits, 998 resets the stored user and goes back, and 999
    /// goes back. Every path returns false.
    /// </summary>
    public static bool OnEventResult(int nResult, TextFile src)
    {
        switch (nResult)
        {
            case  -999: 
                Application.Quit();
                return false;
            case  998: 
                resetUserData(); returnLevel();
                return false; 
            case  999: 
                returnLevel();
                return false;
        }
        return false;
    }


    /// <summary>
    /// Queued jobs are discarded first so a stale CONNECTING poll cannot run after the attempt
    /// ended.
    /// </summary>
    public static void OnConnected(bool bConnected)
    {
        MainJob.Clear();
        if (bConnected)
        {
            MainJob.Enqueue(JOB.HANDSHAKE);
        }
        else
        {
            MainJob.Enqueue(JOB.IDLE_1SEC);
			MainJob.Enqueue(JOB.CONNECT_FAIL);
        }
    }

    /// <summary>
    /// Type 1 announces a shutdown. A remaining time of zero or less disconnects at once; otherwise
    /// a message with the minutes is queued, for example 300 seconds shows 5.
    /// </summary>
    public static void OnSystemNotify(csNetwork.typeNotify msg)
    {
        switch (msg.nNotifyType)
        {
            case 1:
				if (msg.nParam1 <= 0)
				{

						net.Disconnect();
				}else{
					ShortMsgQue.Enqueue(string.Format(csText.get(csText.Type.SERVER_DOWN),(msg.nParam1/60)));
				}
                break;
        }
    }

    /// <summary>
    /// Plain server messages queue for display elsewhere.
    /// </summary>
    public static void OnNotification(string strMessage)
    {
        ShortMsgQue.Enqueue(strMessage);
    }

	//---- Network
	public void OnNetwork_AckURL(TextFile src)
	{
		if (src.readScene(1) == false) {
			return;
		}
		Debug.Log(">>>>>>>>>>>>>>>>Whole src = " + src.readWholeSceneText());
		ASP nSceneKey = (ASP)src.getIntArg(0);
		switch (nSceneKey)
		{
		case ASP.LogIn:
			Debug.Log("OnNetwork_AckURL() NSceneKey ASP.LogIn");
			// A nonzero argument 2 means the client must update first, so nothing from the login
			// is applied.
			int nUpdateGame = src.getIntArg(2);
			Debug.Log("nUpdateGame = " + nUpdateGame);
			if (nUpdateGame == 0) {
				parseLogIn(src);
				MainJob.Enqueue(JOB.AFTER_HANDSHAKE);
				// On the title screen the current icon count is saved for comparison, and scene
				// 87690 asks for the attendance reply. Without bKidVersion this only happens
				// before the first completed login, since that reply sets bLogin.
				if (def.bKidVersion == true) {
					if (nGameState == GAMESTATE_TITLE) {
						setPrevCompleteIconKind(getCompleteIconKind());
						nScene = 87690;
					}
				} else if (nGameState == GAMESTATE_TITLE && bLogin == false) {
					setPrevCompleteIconKind(getCompleteIconKind());
					nScene = 87690;
				}
			} else {
				MainJob.Enqueue(JOB.SERVER_UPDATE);
			}
			return;
		case ASP.UpdateInfo:
			parseInfo(src);
			return;
		case ASP.SolitaireDataUpdateInfo:
			parseSolitaireInfo(src);
			return;
		case ASP.RankInfo:
			parseRankInfo(src);
			return;
		case ASP.Report:
			parseRecord(src);
			return;
		case ASP.Error:
			// The reply object is kept and processed by the job loop rather than inside the
			// callback.
			aspMsg = src;
			MainJob.Enqueue(JOB.SERVER_MSG);
			return;
		default:
			Debug.LogError("Unknown Scene Key" + nSceneKey);
			return;
		}
	}

	/// <summary>
	/// Turns the stage-progress value from login into a stage number. 0 and 1 give 1; each value
	/// 2^n-2 from 2 up to 510 gives n (2 gives 2, 6 gives 3, 14 gives 4); 1022, 2046 and anything
	/// above 2046 give 10. Any other value, such as 3, gives 1.
	/// </summary>
	private int GetStageAC(long lAC)
	{
		int nStage = 1;
		switch (lAC)
		{
		case 0: nStage = 1; break;
		case 1: break;
		case 2: nStage = 2; break;
		case 6: nStage = 3; break;
		case 14: nStage = 4; break;
		case 30: nStage = 5; break;
		case 62: nStage = 6; break;
		case 126: nStage = 7; break;
		case 254: nStage = 8; break;
		case 510: nStage = 9; break;
		case 1022: nStage = 10; break;
		case 2046: nStage = 10; break;
		}
		if (lAC > 2046) {
			nStage = 10;
		}
		return nStage;
	}

	/// <summary>
	/// Expects at least four comma-separated integers. int.Parse throws on anything that is not a
	/// number, and fewer fields throw an index error.
	/// </summary>
	public void parseHaveItem(string strParsor)
	{
		string[] strItems = strParsor.Split(new char[] { ',' });
		for (int i = 0; i < 4; i++) {
			PacketSyncInfo.getInstance.m_nHaveItem[i] = int.Parse(strItems[i]);
		}
	}

	/// <summary>
	/// Inverse of parseHaveItem: item values 1, 0, 0, 1 become the text 1,0,0,1.
	/// </summary>
	public StringBuilder getStrHaveItem()
	{
		StringBuilder strHaveItem = new StringBuilder("");
		for (int i = 0; i < 4; i++) {
			strHaveItem.Append(PacketSyncInfo.getInstance.m_nHaveItem[i]);
			if (i != 3) {
				strHaveItem.Append(",");
			}
		}
		return strHaveItem;
	}

	/// <summary>
	/// Reports the four item values with both player ids. It shares the static strURL buffer, which
	/// is emptied first and turned into a string before the request. Exceptions from the request
	/// are swallowed.
	/// </summary>
	public void UpdateHaveItem()
	{
		strURLClear();
		strURL.Append("Solitair_Update.asp?Type=6&Param=").Append((object)getStrHaveItem()).Append("&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString());
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	/// <summary>
	/// Scene 2 holds the name line, then integer arguments in fixed slots: 0 id, 1 RP, 2 LC, 3
	/// victories, 4 wins, 5 losses, 6 free turns, 7 purchased turns, 8 stage progress, 9 invited
	/// friends, 10 turn timer, 11 level icon, 12 card kind. Scene 3 holds the item list and scene
	/// 20 three matched ids. A missing scene ends parsing at that point.
	/// </summary>
	private void parseLogIn(TextFile src)
	{
		if (src.readScene(2) == false) {
			return;
		}
		my.Name = src.readNextLine();
		my.RID = src.getIntArg(0);
		my.RP = src.getIntArg(1);
		my.LC = src.getIntArg(2);
		my.Victory = src.getIntArg(3);
		my.Win = src.getIntArg(4);
		my.Lose = src.getIntArg(5);
		nStar = src.getIntArg(6);
		my.Purchased = src.getIntArg(7);
		long nAC = src.getLongArg(8);
		nInviteFriendCount = 0;
		nInviteFriendCount = src.getIntArg(9);
		tmGetClover = src.getIntArg(10);
		getInstance.nLVIcon = src.getIntArg(11);
		getInstance.nCardKind = src.getIntArg(12);
		int nACStage = GetStageAC(nAC);
		Debug.Log("my.Name = " + my.Name + "nInviteFriendCount = " + nInviteFriendCount + "nAC = " + nAC + "nACStage = " + nACStage +
		          "parseLogIn() tmGetClover = " + tmGetClover + "nLVIcon = " + getInstance.nLVIcon + "nCardKind = " + getInstance.nCardKind);
		StageInfo.getInstance.SetStage(nACStage);
		if (src.readScene(3) == false) {
			return;
		}
		parseHaveItem(src.readNextLine());
		// A negative purchased count from the server is sent back as a purchase of the opposite
		// amount, and the local value starts from 0. For example, -20 reports UpdatePurchased(20),
		// priced 1100.
		if (my.Purchased < 0) {
			UpdatePurchased(-1 * my.Purchased);
			my.Purchased = 0;
		}
		// Server values replace the local counters, converted through def.protectData.
		nCloverCount = def.protectData(nStar);
		nCloverCount2 = def.protectData(my.Purchased);
		getInstance.nWinCount = my.Win;
		getInstance.nLossCount = my.Lose;
		// Both branches take the server's victory count as the diamond balance. The flag only
		// records that a first login has happened.
		if (getInstance.bDiamondInit) {
			getInstance.bDiamondInit = false;
			getInstance.nDiamondCount = my.Victory;
		} else {
			getInstance.nDiamondCount = my.Victory;
		}
		getInstance.strUserName = my.Name;
		StageInfo.getInstance.SetMyPID("" + my.RID);
		bDirty = true;
		showLoadMyphoto();
		// Allocated before scene 20 is checked, so MatchedRID is never null after a login that
		// reached scene 3.
		fmcon.MatchedRID = new int[3];
		if (src.readScene(20) == false) {
			return;
		}
		for (int i = 0; i < 3; i++) {
			fmcon.MatchedRID[i] = src.getIntArg(i);
		}
	}

	/// <summary>
	/// Scene 11 gives the player's own rank; each following scene is one row with level, score,
	/// language, id, image and, with FB data, one extra id line. Rows fill CtrlMainMenu.rankList in
	/// order only while a main menu exists, but every line is read so the stream stays aligned.
	/// </summary>
	private void parseRankInfo(TextFile src)
	{
		if (src.readScene(11)) {
			int nMyRank = src.getIntArg(0);
			int nLv = 0;
			int nData = 0;
			string strLanguage = "";
			string strUserID = "";
			string strFID = "";
			string strImgURL = "";
			int nIndex = 0;
			while (src.readNextScene()) {
				nLv = src.getIntArg(1);
				nData = src.getIntArg(2);
				strLanguage = src.readNextLine();
				strUserID = src.readNextLine();
				// Ids are cut to six characters.
				if (strUserID.Length > 6) {
					strUserID = strUserID.Substring(0, 6);
				}
				strImgURL = src.readNextLine();
				if (PacketSyncInfo.getInstance.IsFbData()) {
					strFID = src.readNextLine();
				}
				if (ctrlMainMenu != null && CtrlMainMenu.rankList[nIndex] != null) {
					CtrlMainMenu.rankList[nIndex].nData = nData;
					CtrlMainMenu.rankList[nIndex].nLv = nLv;
					CtrlMainMenu.rankList[nIndex].nRank = nIndex + 1;
					if (strUserID.Length > 0) {
						CtrlMainMenu.rankList[nIndex].strID = strUserID;
						CtrlMainMenu.rankList[nIndex].strUserName = strUserID;
					}
					if (PacketSyncInfo.getInstance.IsFbData()) {
						CtrlMainMenu.rankList[nIndex].strFID = strFID;
					}
					// Language codes must be one or two characters; an empty or longer code falls
					// back to KR.
					if (strLanguage.Length > 2 || strLanguage.Length == 0) {
						CtrlMainMenu.rankList[nIndex].strLanguage = "KR";
					} else {
						CtrlMainMenu.rankList[nIndex].strLanguage = strLanguage.ToUpper();
					}
					if (strImgURL.Length > 0) {
						CtrlMainMenu.rankList[nIndex].strImgURL = strImgURL;
					}
				}
				nIndex++;
			}
			// nMaxRank ends one above the row count, so 3 rows give 4.
			CtrlMainMenu.nMaxRank = nIndex + 1;
			// Ranks under 101 are recomputed by matching the login name against the received
			// names.
			if (nMyRank < 101) {
				nMyRank = GetMyRank(nMyRank);
			}
			CtrlMainMenu.nMyRank = nMyRank;
			CtrlMainMenu.bShowRank = true;
		}
	}

	/// <summary>
	/// Returns the 1-based position of the first row whose trimmed name equals the trimmed login
	/// name, or nMaxRank when none matches.
	/// </summary>
	private int GetMyRank(int nMyRank)
	{
		for (int i = 0; i < CtrlMainMenu.nMaxRank; i++) {
			int nCompare = CtrlMainMenu.rankList[i].strUserName.Trim().CompareTo(PacketSyncInfo.getInstance.getgpName().Trim());
			if (nCompare == 0) {
				return i + 1;
			}
		}
		return CtrlMainMenu.nMaxRank;
	}

	/// <summary>
	/// Argument 1 selects the reply type and argument 0 of scene 2 the result; result 1 carries
	/// data and result 2 carries none. Each branch reads its lines in the exact order of the reply,
	/// skipping one line after the id.
	/// </summary>
	private void parseSolitaireInfo(TextFile src)
	{
		int nType = src.getIntArg(1);
		if (src.readScene(2) == false) {
			return;
		}
		long nResult = src.getLongArg(0);
		string strLine = "";
		switch (nType)
		{
		case 15:
			strLine = src.readNextLine();
			if (nResult == 1) {
				PacketSyncInfo.getInstance.m_bSendGpLogin = false;
			} else if (nResult == 2) {
				PacketSyncInfo.getInstance.m_bSendGpLogin = false;
			}
			break;
		// Types 16 and 17 answer an invitation lookup. The opponent id, image and name are stored,
		// and scene 131 (own room) or 132 (back to the lobby first) starts the search. Result 2
		// clears the opponent id instead.
		case 16:
			strLine = src.readNextLine();
			if (nResult == 1) {
				PacketSyncInfo.getInstance.setgpOtherRid(int.Parse(strLine));
				src.readNextLine();
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherImgURL(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherName(strLine.Trim());
				PacketSyncInfo.getInstance.setPopUpShow(false);
				ShowWait(false);
				nScene = 131;
			} else if (nResult == 2) {
				ShowWait(false);
				PacketSyncInfo.getInstance.InitgpOtherRid();
			}
			break;
		case 17:
			strLine = src.readNextLine();
			if (nResult == 1) {
				PacketSyncInfo.getInstance.setgpOtherRid(int.Parse(strLine));
				src.readNextLine();
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherImgURL(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherName(strLine.Trim());
				PacketSyncInfo.getInstance.setPopUpShow(false);
				ShowWait(false);
				nScene = 132;
			} else if (nResult == 2) {
				ShowWait(false);
				PacketSyncInfo.getInstance.InitgpOtherRid();
			}
			break;
		// Types 18 and 25 fill in the opponent profile; 25 also carries level icon and card kind.
		// Without data, a default image and zero icon and card are used. Either way the old
		// opponent photo is released so it is rebuilt, and bOtherInfoReceive is raised.
		case 18:
			strLine = src.readNextLine();
			if (nResult == 1) {
				PacketSyncInfo.getInstance.setgpOtherRid(int.Parse(strLine));
				src.readNextLine();
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherImgURL(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherName(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setOtherLOC(strLine.Trim());
				PacketSyncInfo.getInstance.setPopUpShow(false);
				getInstance.ReleaseOtherPhoto();
				getInstance.setOtherInfoReceive();
				ShowWait(false);
			} else if (nResult == 2) {
				PacketSyncInfo.getInstance.setgpOtherImgURL("http://elroro.example/HeroTacTics3/default_profile.png");
				PacketSyncInfo.getInstance.setPopUpShow(false);
				getInstance.ReleaseOtherPhoto();
				getInstance.setOtherInfoReceive();
				ShowWait(false);
			}
			break;
		// Type 19 answers the request from UpdateGetWeekEnd, and result 50 is ignored. Otherwise
		// the country code is stored, attendance follows the result, and the title moves on
		// through scene 80, or 89 with bKidVersion. bLogin is set here.
		case 19:
			if (nResult != 50) {
				strLine = src.readNextLine();
				getInstance.strContryCode = strLine.Trim();
				if (nResult == 1) {
					bAttendance = true;
					if (def.bKidVersion == true) {
						nScene = 89;
					} else {
						nScene = 80;
					}
				} else {
					bAttendance = false;
					if (def.bKidVersion == true) {
						nScene = 89;
					} else {
						nScene = 80;
					}
				}
				bLogin = true;
			}
			break;
		case 23:
			ShowWait(false);
			break;
		case 25:
			strLine = src.readNextLine();
			if (nResult == 1) {
				PacketSyncInfo.getInstance.setgpOtherRid(int.Parse(strLine));
				src.readNextLine();
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherImgURL(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setgpOtherName(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setOtherLOC(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setOtherLVIcon(strLine.Trim());
				strLine = src.readNextLine();
				PacketSyncInfo.getInstance.setOtherCardKind(strLine.Trim());
				PacketSyncInfo.getInstance.setPopUpShow(false);
				getInstance.ReleaseOtherPhoto();
				getInstance.setOtherInfoReceive();
				ShowWait(false);
			} else if (nResult == 2) {
				PacketSyncInfo.getInstance.setgpOtherImgURL("http://elroro.example/HeroTacTics3/default_profile.png");
				PacketSyncInfo.getInstance.setPopUpShow(false);
				getInstance.ReleaseOtherPhoto();
				getInstance.setOtherInfoReceive();
				PacketSyncInfo.getInstance.setOtherLVIcon("0");
				PacketSyncInfo.getInstance.setOtherCardKind("0");
				ShowWait(false);
			}
			break;
		case 26:
			strLine = src.readNextLine();
			break;
		// Type 27 makes the client send its item list back.
		case 27:
			strLine = src.readNextLine();
			Debug.Log("UpdateHaveItem call!!");
			UpdateHaveItem();
			break;
		}
	}

	/// <summary>
	/// Every info reply refreshes purchased turns, free turns and the timer from arguments 3 to 5
	/// before scene 2 is checked. Argument 2 is the follow-up job that UseTurn sent as JK. For
	/// types 2 and 3 that job is queued unless it is IDLE, whether or not the new value is valid.
	/// </summary>
	private void parseInfo(TextFile src)
	{
		int nType = src.getIntArg(1);
		JOB todo = (JOB)src.getIntArg(2);
		my.Purchased = src.getIntArg(3);
		int nTurn = src.getIntArg(4);
		nCloverCount = def.protectData(nTurn);
		tmGetClover = src.getIntArg(5);
		if (src.readScene(2) == false) {
			return;
		}
		long nNewValue = src.getLongArg(0);
		long nOldValue = src.getLongArg(1);
		switch (nType)
		{
		case 1:
			my.Name = src.readNextLine();
			bDirty = true;
			break;
		case 2:
		case 3:
			if (nNewValue >= 0) {
				nStar = (int)nNewValue;
				if (todo != JOB.IDLE) {
					MainJob.Enqueue(todo);
				}
			} else if (todo != JOB.IDLE) {
				MainJob.Enqueue(todo);
			}
			bDirty = true;
			break;
		case 4:
			bDirty = true;
			break;
		// Type 5 queues the achievement update only when the stored value changed.
		case 5:
			if (nOldValue != nNewValue) {
				bDirty = true;
				MainJob.Enqueue(JOB.UPDATE_AC);
			}
			break;
		}
	}

	/// <summary>
	/// Type 1 registers a game. The room id is kept, and each player row in scene 48 updates either
	/// the opponent's wins or the local wins and diamonds (argument 4). After the first match, a
	/// ready message is sent and START_GAME queued; on the first match only the flag is cleared.
	/// </summary>
	public void parseRecord(TextFile src)
	{
		int nType = src.getIntArg(1);
		switch (nType)
		{
		case 1:
			nGameRID = src.getIntArg(2);
			if (src.readScene(48)) {
				CtrlNetworkGame.nRoomBetting = OptionInfo.getInstance.getBetting();
				while (src.readNextScene()) {
					int nRID = src.getIntArg(0);
					int nWin = src.getIntArg(1);
					int nDiamond = src.getIntArg(4);
					if (nRID != System.Convert.ToInt32(StageInfo.getInstance.getMyPID())) {
						StageInfo.getInstance.SetOtherWin(nWin);
					} else {
						getInstance.nDiamondCount = nDiamond;
						getInstance.nWinCount = nWin;
					}
				}
				if (PacketSyncInfo.getInstance.IsFirstMatch() == false && CtrlNetworkGame.p1 != null && ctrlNetworkGame != null) {
					ctrlNetworkGame.ReadySend();
				}
				if (PacketSyncInfo.getInstance.IsFirstMatch() == false) {
					MainJob.Enqueue(JOB.START_GAME);
				}
				PacketSyncInfo.getInstance.setFirstMatch(false);
			}
			break;
		// Type 2 closes the game: the id is dropped and a save is queued, and a win (argument 3
		// equal to 1) adds a victory.
		case 2:
			nGameRID = 0;
			MainJob.Enqueue(JOB.SAVE_GAMERID);
			if (src.getIntArg(3) == 1) {
				my.Victory++;
				MainJob.Enqueue(JOB.VICTORY_CEREMONY);
				UpdateAC(csText.Type.CITY_ROMA);
			}
			if (src.readScene(2)) {
				if (src.getIntArg(0) >= 3) {
					UpdateAC(csText.Type.CITY_LONDON);
				}
				if (src.getIntArg(2) >= 3) {
					UpdateAC(csText.Type.CITY_BARCELONA);
				}
			}
			break;
		// Type 3 checks a resume; without scene 49 the game is dropped and RECOVER_FAIL queued.
		case 3:
			if (src.readScene(49) == false) {
				nGameRID = 0;
				MainJob.Enqueue(JOB.RECOVER_FAIL);
			}
			break;
		}
	}

	public void FB_Login()
	{
	}

	public void SendFBRanking(string strParam)
	{
		net.ReqURL(strParam, OnNetwork_AckURL);
	}

	/// <summary>
	/// Empties the shared URL builder that all Update request helpers reuse.
	/// </summary>
	public static void strURLClear()
	{
		int nURLLen = strURL.Length;
		strURL.Remove(0, nURLLen);
	}

	/// <summary>
	/// Uses the same shared-buffer pattern as UpdateHaveItem, with the given id in place of the
	/// device id.
	/// </summary>
	public void SendOtherUpdate(string strGoogleID)
	{
		strURLClear();
		strURL.Append("Solitair_OtherUpdate.asp?Type=30&Param=1&UDID=").Append(strGoogleID).Append("&UDID2=").Append(my.RID.ToString());
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	public void UpdateCardKind()
	{
		strURLClear();
		strURL.Append("Solitair_Update.asp?Type=27&Param=").Append(getInstance.nCardKind).Append("&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString());
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	public void UpdateLVIcon()
	{
		strURLClear();
		strURL.Append("Solitair_Update.asp?Type=26&Param=").Append(getInstance.nLVIcon).Append("&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString());
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	public void InitFriendInstallUpdate()
	{
		strURLClear();
		strURL.Append("Solitair_Update.asp?Type=1&Param=0&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString());
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	public void UpdateGetWeekEnd()
	{
		strURLClear();
		// Param carries the fixed text ddd. The reply is handled by the type 19 branch of
		// parseSolitaireInfo.
		strURL.Append("SolitairCH_Update.asp?Type=19&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString()).Append("&Param=").Append("ddd");
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	/// <summary>
	/// Type 25 is the number parseSolitaireInfo uses for the profile reply with level icon and card
	/// kind.
	/// </summary>
	public void UpdateGetGooglePlusOtherRID(string strGoogleID)
	{
		strURLClear();
		strURL.Append("Solitair_Update.asp?Type=25&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString()).Append("&FID=").Append(strGoogleID);
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	/// <summary>
	/// Type 16 is used when creating the room and 17 when joining. The matching parseSolitaireInfo
	/// branches open scene 131 or 132.
	/// </summary>
	public void UpdateGetGooglePlusRID(string strGoogleID, bool bMakeRoom = true)
	{
		strURLClear();
		if (bMakeRoom) {
			strURL.Append("Solitair_Update.asp?Type=16&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString()).Append("&FID=").Append(strGoogleID);
		} else {
			strURL.Append("Solitair_Update.asp?Type=17&UDID=").Append(my.UUID).Append("&UDID2=").Append(my.RID.ToString()).Append("&FID=").Append(strGoogleID);
		}
		if (net != null) {
			try {
				net.ReqURL(strURL.ToString(), OnNetwork_AckURL);
			} catch {
			}
		}
	}

	/// <summary>
	/// Asks for ranks nStart to nEnd. Nothing is sent in test mode or while FB_IsLogin is true.
	/// </summary>
	public void SendRanking(int nStart = 0, int nEnd = 100)
	{
		if (TStoreInAppManager.Instance.bElrotorTest) {
			return;
		}
		if (TStoreInAppManager.Instance.FB_IsLogin()) {
		} else {
			net.ReqURL("ST_Rank_Result2.asp?S=" + nStart + "&L=" + nEnd, OnNetwork_AckURL);
		}
	}

	/// <summary>
	/// Sends a diamond change, which may be negative. Only a NullReferenceException is swallowed.
	/// </summary>
	public void UpdateDollar(int nAdd)
	{
		if (net != null) {
			try {
				net.ReqURL("INFO_Update.asp?Type=7&Param=" + nAdd, OnNetwork_AckURL);
			} catch (NullReferenceException) {
			}
		}
	}

	/// <summary>
	/// Same query as the login, with RE=1 in place of DATA=1.
	/// </summary>
	public void RequestAccountReset()
	{
		net.ReqURL("ACC_Solitair_Login4.asp" +
		           "?lormetec=" + ((def.bLormetec == true) ? 1 : 0) +
		           "&RE=1" +
		           "&UDID=" + my.UUID +
		           "&LOC=" + getInstance.strServerSendContryCode +
		           "&TM=" + MARKET +
		           "&VN=" + VERSION_NAME +
		           "&GPID=" + PacketSyncInfo.getInstance.getgpid() +
		           "&GPImgURL=" + PacketSyncInfo.getInstance.getgpImgURL() +
		           "&GPName=" + TextFile.StringToBase64URLSafe(PacketSyncInfo.getInstance.getgpName()), OnNetwork_AckURL);
	}

	/// <summary>
	/// A name change is only sent after a completed login.
	/// </summary>
	public void UpdateName()
	{
		if (bLogin) {
			net.ReqURL("INFO_Update.asp?Type=1&Param=" + TextFile.StringToBase64URLSafe(StageInfo.getInstance.getMyID()), OnNetwork_AckURL);
		}
	}

	/// <summary>
	/// Asks for the current turn count; the info reply also resets tmGetClover through parseInfo.
	/// </summary>
	public void UpdateTurn()
	{
		if (net != null) {
			net.ReqURL("INFO_Update.asp?Type=2", OnNetwork_AckURL);
		}
	}

	/// <summary>
	/// Reports five free turns, matching the refill after a stage clear.
	/// </summary>
	public void UseTurnFull()
	{
		int nType = 3;
		net.ReqURL("ST_INFO_Update.asp?Type=" + nType + "&Param=5&JK=0&UDID2=" + my.RID.ToString(), OnNetwork_AckURL);
	}

	/// <summary>
	/// Spends nTurn turns on the server: START_GAME uses type 3, anything else type 2. JK passes
	/// the job number (START_GAME is 10), which parseInfo reads back as its follow-up.
	/// </summary>
	public void UseTurn(JOB todo, int nTurn = 1)
	{
		int nType = 2;
		if (todo == JOB.START_GAME) {
			nType = 3;
		}
		net.ReqURL("INFO_Update.asp?Type=" + nType + "&Param=" + nTurn + "&JK=" + (int)todo, OnNetwork_AckURL);
	}

	/// <summary>
	/// Prices the fixed bundles 20, 50, 80 and 150 at 1100, 2200, 3300 and 5500. Any other count,
	/// such as -1 for a spent turn, is sent with price 0.
	/// </summary>
	public void UpdatePurchased(int n)
	{
		int nPrice = 0;
		switch (n)
		{
		case 20: nPrice = 1100; break;
		case 50: nPrice = 2200; break;
		case 80: nPrice = 3300; break;
		case 150: nPrice = 5500; break;
		}
		UpdatePurchased(n, nPrice);
	}

	public void UpdatePurchased(int n, int nPrice)
	{
		net.ReqURL("INFO_Update.asp?Type=4&Param=" + n + "&Price=" + nPrice, OnNetwork_AckURL);
	}

	public void UpdateAC(int nStage)
	{
		net.ReqURL("INFO_Update.asp?Type=5&Param=" + nStage, OnNetwork_AckURL);
	}

	public void UpdateAC(csText.Type nEventType)
	{
	}

	/// <summary>
	/// Sends once per game: the id is cleared before the request, so a second call finds 0 and
	/// sends nothing.
	/// </summary>
	public void UpdateGameResult(int nP1Result)
	{
		Debug.Log(">>>> UpdateGameResult(" + nP1Result + ")");
		int nRID = nGameRID;
		if (nRID > 0) {
			nGameRID = 0;
			net.ReqURL("ST_GAME_Report.asp?N=2&R=" + nRID + "&P1=" + nP1Result, OnNetwork_AckURL);
		}
	}

	/// <summary>
	/// AI games are reported with room id -1 and P3=1, with result 1 for a win and -1 for a loss in
	/// the next method.
	/// </summary>
	public void UpdateAIGameResult()
	{
		Debug.Log(">>>> UpdateAIGameResult() Call!!");
		int nResult = 1;
		int nRID = -1;
		net.ReqURL("ST_GAME_Report.asp?N=2&R=" + nRID + "&P1=" + nResult + "&P3=1", OnNetwork_AckURL);
	}

	public void UpdateAILossGameResult()
	{
		Debug.Log("UpdateAILossGameResult() Call!!");
		int nResult = -1;
		int nRID = -1;
		net.ReqURL("ST_GAME_Report.asp?N=2&R=" + nRID + "&P1=" + nResult + "&P3=1", OnNetwork_AckURL);
	}

	/// <summary>
	/// Logs a move record only while a game id is known. Side true is sent as 0.
	/// </summary>
	public void UpdateGameRecord(bool bSide, string strParam, int nLT)
	{
		Debug.Log(">>>> UpdateGameRecord(" + bSide + "," + strParam + "," + nLT + ")");
		if (nGameRID > 0) {
			net.ReqURL("ST_GAME_Report.asp?N=0&R=" + nGameRID + "&P1=" + (bSide ? 0 : 1) + "&P2=" + nLT + "&P=" + TextFile.StringToBase64URLSafe(strParam), OnNetwork_AckURL);
		}
	}

	/// <summary>
	/// Walks the five betting tiers from index 4 down and returns the first one the balance covers,
	/// or 0 when none is affordable.
	/// </summary>
	public short getAppropriateDiamond()
	{
		int nBetting = 0;
		for (int i = 4; i > -1; i--) {
			if (OptionInfo.bettingMoney[i] <= getInstance.nDiamondCount) {
				nBetting = OptionInfo.bettingMoney[i];
				return (short)nBetting;
			}
		}
		return (short)nBetting;
	}

	/// <summary>
	/// Searches again against the last opponent, whose id goes negated into MaxRP with MinRP 0. A
	/// bet above the balance is lowered to the highest affordable tier.
	/// </summary>
	public void FindReMatch()
	{
		fmcon.MaxRP = (short)(CtrlNetworkGame.pOther.RID * -1);
		fmcon.MinRP = 0;
		short nBetting = (short)OptionInfo.getInstance.getBetting();
		if (nBetting > getInstance.nDiamondCount) {
			nBetting = getAppropriateDiamond();
		}
		fmcon.MinLC = nBetting;
		net.FindMatch(fmcon, OnNetwork_FindMatch);
	}

	/// <summary>
	/// Counts attempts in nFMTimes. The first attempt moves to room 1 and resets the bet floor;
	/// later ones only repeat the search, and OnNetwork_FindMatch decides whether to retry.
	/// </summary>
	public void FindMatch()
	{
		nFMTimes++;
		fmcon.MaxRP = 0;
		fmcon.MinRP = 0;
		if (nFMTimes == 1) {
			net.EnterRoom(1, null);
			fmcon.MinLC = 0;
		}
		net.FindMatch(fmcon, OnNetwork_FindMatch);
	}

	/// <summary>
	/// Drops every queued message, for example before a new match so old moves are not replayed.
	/// </summary>
	public void InitNetMsgs()
	{
		if (netMsgs != null) {
			netMsgs.Clear();
		}
	}

	/// <summary>
	/// Removes only the first QUIT message and keeps the others in order. The queue is rebuilt
	/// without that message, and the loop returns at once.
	/// </summary>
	public void InitQuitNetMsgs()
	{
		if (netMsgs != null && netMsgs.Count > 0) {
			foreach (csNetwork.typeNotify msg in netMsgs) {
				if (msg.nNotifyType == (int)MSG_TYPE.QUIT) {
					ArrayList rest = new ArrayList(netMsgs);
					rest.Remove(msg);
					netMsgs = new Queue(rest);
					return;
				}
			}
		}
	}

	public void JobClear()
	{
		MainJob.Clear();
	}

	/// <summary>
	/// A null p1 means no opponent yet. nFMTimes 0 (search cancelled) or a room id of 268435456 or
	/// more stops here. Without an invited opponent, attempts 1 to 19 retry after a second; at 20,
	/// play falls back to an AI in lobby room 0 and continues into the start path. An invited
	/// opponent is retried without a limit.
	/// </summary>
	public void OnNetwork_FindMatch(player p1, player p2)
	{
		if (p1 == null) {
			Debug.Log("Finding..." + nFMTimes);
			if (nFMTimes == 0 || csNetwork.nRoomID >= 268435456) {
				return;
			}
			int nMaxFindTimes = 20;
			if (PacketSyncInfo.getInstance.getgpOtherRid() == -1) {
				if (nFMTimes > 0 && nFMTimes < nMaxFindTimes) {
					MainJob.Enqueue(JOB.IDLE_1SEC);
					MainJob.Enqueue(JOB.FIND_MATCH);
					return;
				}
				if (nFMTimes >= nMaxFindTimes) {
					net.EnterRoom(0, null);
					PacketSyncInfo.getInstance.setAiMode(true);
					MainJob.Enqueue(JOB.IDLE_1SEC);
				}
			} else if (nFMTimes > 0) {
				MainJob.Enqueue(JOB.IDLE_1SEC);
				MainJob.Enqueue(JOB.FIND_MATCH);
				return;
			}
		}
		// A match or AI fallback ends the search: pending jobs and the retry count are cleared.
		JobClear();
		nFMTimes = 0;
		CtrlNetworkGame.player2 = CtrlNetworkGame.PLAYER_TYPE.NONE;
		CtrlNetworkGame.player1 = CtrlNetworkGame.PLAYER_TYPE.NONE;
		// If the first player is the same as in the previous game, this is a rematch and starts in
		// place. Otherwise the new game is queued through START_GAME.
		if (CtrlNetworkGame.p1 != null && p1.RID == CtrlNetworkGame.p1.RID) {
			CtrlNetworkGame.p1 = p1;
			CtrlNetworkGame.p2 = p2;
			CtrlNetworkGame.m_bGameStart = true;
			InitNetMsgs();
			// Whichever side holds our id, the other side becomes the opponent, whose id, name and
			// RP are recorded along with our wins and RP.
			if (p1.RID == System.Convert.ToInt32(StageInfo.getInstance.getMyPID())) {
				StageInfo.getInstance.SetOtherPID("" + p2.RID);
				StageInfo.getInstance.SetOtherID(p2.Name);
				getInstance.nWinCount = p1.Win;
				StageInfo.getInstance.SetOtherRP(p2.RP);
				StageInfo.getInstance.SetMyRP(p1.RP);
				CtrlNetworkGame.pOther = p2;
			} else {
				StageInfo.getInstance.SetOtherPID("" + p1.RID);
				StageInfo.getInstance.SetOtherID(p1.Name);
				getInstance.nWinCount = p2.Win;
				StageInfo.getInstance.SetOtherRP(p1.RP);
				StageInfo.getInstance.SetMyRP(p2.RP);
				CtrlNetworkGame.pOther = p1;
			}
			if (nPopupState == PROMPT_QUESTION) {
				nScene = 999;
			}
			PacketSyncInfo.getInstance.InitRequestCount();
			MainJob.Enqueue(JOB.IDLE_1SEC);
			_startGame(0, 1, true, true);
		} else {
			CtrlNetworkGame.p1 = p1;
			CtrlNetworkGame.p2 = p2;
			InitQuitNetMsgs();
			CtrlNetworkGame.m_bGameStart = true;
			if (PacketSyncInfo.getInstance.IsAiMode()) {
				getInstance.ReleaseOtherPhoto();
				getInstance.m_bMyImageDownLoad = true;
				if (p1 == null) {
					p1 = new player();
					p1.Name = def.strAiName[PacketSyncInfo.getInstance.getAiIndex()];
					p1.RID = -1;
					CtrlNetworkGame.p1 = p1;
					StageInfo.getInstance.SetOtherID(p1.Name);
					StageInfo.getInstance.SetOtherPID("" + p1.RID);
					// Index 0 to 9 reads RP slot 0 and index 10 to 19 reads slot 1 of
					// def.nAIRpData.
					int nAiLevel = PacketSyncInfo.getInstance.getAiIndex() / 10;
					StageInfo.getInstance.SetOtherRP(def.nAIRpData[nAiLevel]);
					CtrlNetworkGame.pOther = p1;
				}
				MainJob.Enqueue(JOB.START_GAME);
			} else {
				if (p1.RID == System.Convert.ToInt32(StageInfo.getInstance.getMyPID())) {
					StageInfo.getInstance.SetOtherPID("" + p2.RID);
					StageInfo.getInstance.SetOtherID(p2.Name);
					getInstance.nWinCount = p1.Win;
					StageInfo.getInstance.SetOtherRP(p2.RP);
					StageInfo.getInstance.SetMyRP(p1.RP);
					CtrlNetworkGame.pOther = p2;
				} else {
					StageInfo.getInstance.SetOtherPID("" + p1.RID);
					StageInfo.getInstance.SetOtherID(p1.Name);
					getInstance.nWinCount = p2.Win;
					StageInfo.getInstance.SetOtherRP(p1.RP);
					StageInfo.getInstance.SetMyRP(p2.RP);
					CtrlNetworkGame.pOther = p1;
				}
				MainJob.Enqueue(JOB.START_GAME);
			}
		}
	}

	/// <summary>
	/// Callback of the lobby move after a search is cancelled, and ignored once a game started. For
	/// room 0 with a popup open, the popup goes to its answer scene with selection 1.
	/// </summary>
	public void OnCancelRoom(int nRoomID)
	{
		if (CtrlNetworkGame.m_bGameStart) {
			return;
		}
		if (nRoomID == 0) {
			if (nPopupState == PROMPT_QUESTION) {
				nScene = 2;
				focusedCtrl.nSelected = 1;
			}
		}
	}

	/// <summary>
	/// Entering the lobby ends any search: jobs and the retry count are cleared.
	/// </summary>
	public void OnEnterRoom(int nRoomID)
	{
		if (nRoomID == 0) {
			JobClear();
			nFMTimes = 0;
		}
	}

	public void ResumeMatch()
	{
	}

	/// <summary>
	/// A failed resume queues RECOVER_FAIL; a success drops all pending jobs.
	/// </summary>
	public void OnNetwork_ResumeMatch(player p1, player p2)
	{
		if (p1 == null) {
			MainJob.Enqueue(JOB.RECOVER_FAIL);
			return;
		}
		MainJob.Clear();
	}

	/// <summary>
	/// Binary messages always queue in netMsgs. While the network result popup is shown, the head
	/// of the queue is inspected: leftover card-play messages are dropped, and a rematch request
	/// goes straight to the controller. Audio is ignored.
	/// </summary>
	public void OnNetwork_Talk(int idFrom, csNetwork.ContentsType type, byte[] src)
	{
		switch (type)
		{
		case csNetwork.ContentsType.Audio:
			break;
		case csNetwork.ContentsType.Binary:
			netMsgs.Enqueue(new csNetwork.typeNotify(src));
			if (ctrlNetworkGame != null && PacketSyncInfo.getInstance.IsNetworkComplete() && ctrlNetworkGame.m_bResultPopup && netMsgs.Count > 0) {
				csNetwork.typeNotify msg = (csNetwork.typeNotify)netMsgs.Peek();
				if (msg.nNotifyType == (int)MSG_TYPE.DECK_CARD ||
				    msg.nNotifyType == (int)MSG_TYPE.HAND_CARD_TOUCH ||
				    msg.nNotifyType == (int)MSG_TYPE.FLOOR_ADD_CARD) {
					netMsgs.Dequeue();
				} else if (msg.nNotifyType == (int)MSG_TYPE.RE_GAME_REQUST && ctrlNetworkGame != null) {
					ctrlNetworkGame.OnNetMessage((csNetwork.typeNotify)netMsgs.Dequeue());
				}
			}
			break;
		}
	}

	/// <summary>
	/// Turns a player drop into a QUIT message carrying the player's id, so it is read in order
	/// with the other messages.
	/// </summary>
	public void OnPlayerDisconect(int id)
	{
		csNetwork.typeNotify msg = new csNetwork.typeNotify();
		msg.nNotifyType = (int)MSG_TYPE.QUIT;
		msg.nParam1 = id;
		msg.nParam2 = 0;
		netMsgs.Enqueue(msg);
	}

	/// <summary>
	/// Percent progress into the current level: the fractional part of the level formula times 100,
	/// capped at 100. For example, 6 wins gives level 1.79, so 79. With bAddgage and a level-up on
	/// this win it shows 100.
	/// </summary>
	public int getLevelGage(long nWin, bool bAddgage = false)
	{
		float fLevel = Mathf.Log((nWin * 50 + 1300f) / 1000f) / Mathf.Log(1.3f);
		fLevel -= getLevel(nWin);
		int nGage = (int)(fLevel * 100f);
		if (nGage > 100) {
			nGage = 100;
		}
		if (bAddgage && IsLevelUp(nWin)) {
			nGage = 100;
		}
		return nGage;
	}

	/// <summary>
	/// True when nWin-1 and nWin fall in different levels. For example, 8 wins is a level-up (1.91
	/// to 2.02).
	/// </summary>
	public bool IsLevelUp(long nWin)
	{
		bool bLevelUp = false;
		int nPrevLevel = (int)(Mathf.Log(((nWin - 1) * 50 + 1300f) / 1000f) / Mathf.Log(1.3f));
		int nNowLevel = (int)(Mathf.Log((nWin * 50 + 1300f) / 1000f) / Mathf.Log(1.3f));
		if (nPrevLevel != nNowLevel) {
			bLevelUp = true;
		}
		return bLevelUp;
	}

	/// <summary>
	/// Truncated level, capped at 9999.
	/// </summary>
	public int getLevel(long nWin)
	{
		int nLv = (int)(Mathf.Log((nWin * 50 + 1300f) / 1000f) / Mathf.Log(1.3f));
		if (nLv > 9999) {
			nLv = 9999;
		}
		return nLv;
	}

	public int getMyLevel()
	{
		return getLevel(nWinCount);
	}

	public int getOtherLevel()
	{
		return getLevel(StageInfo.getInstance.getOtherWinCount());
	}

	public long getDiamondCount()
	{
		return nDiamondCount;
	}

	/// <summary>
	/// showLoadMyphoto raises the first flag. The menu loading text animates while
	/// m_bMyImageDownLoading is set and no photo exists yet.
	/// </summary>
	public bool m_bMyImageDownLoad = false;
	public bool m_bMyImageDownLoading = false;
	public Image2D imgMyPhoto = null;
	public Image2D imgPopupMyPhoto = null;
	public Texture2D imgMyPhotoTexture2D = null;

	public bool m_bOtherImageDownLoad = false;
	public Image2D imgOtherPhoto = null;
	public Texture2D imgOtherPhotoTexture2D = null;

	public void showLoadMyphoto()
	{
		m_bMyImageDownLoad = true;
		return ;
	}

	/// <summary>
	/// Status panel of the icon screen: name and turn timer only, no hearts. The sprite set is
	/// built on first use when slot 0 is empty and is shared with the other two draw methods.
	/// </summary>
	public void drawSeedAciveStatus() {
		int cl = (int)def.getProtectData(nCloverCount);
		int ma = (int)def.getProtectData(nCloverCount2);		


		if (imgHeart[0] == null) {
			for (int i = 0; i < 5; i++) {
				imgHeart[i] = new Image2D (ATLAS_COMMON,"heart_empty", true);
				imgHeart[i + 5] = new Image2D (ATLAS_COMMON,"heart_full", true);
			}
			numSpade = new NumberSprite(12,-1,5,false);
			numDiamond = new NumberSprite(17,-1,12,true);
			
			if (myIDFont == null) {
				myIDFont = new MSFont("");
				myIDFont.setScale(new Vector2(1.6f, 1.6f));
				myIDFont.setColor (0xFFFFFFFF);
			}
			
			if (mylevelFont == null) {
				mylevelFont = new MSFont("");
				mylevelFont.setScale(new Vector2(1.4f, 1.4f));
				mylevelFont.setColor (0xFFFFFF00);
			}
		}
		// The FB name takes priority while FB data is active. Nothing is drawn for an empty name.
		if (PacketSyncInfo.getInstance.IsFbData() == true ) {
			if (PacketSyncInfo.getInstance.getfbname () != "") {
				myIDFont.drawString(PacketSyncInfo.getInstance.getfbname (), GameManager.ASW-220,94 , exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}else{
			if (StageInfo.getInstance.getMyID() != "") {
				myIDFont.drawString(StageInfo.getInstance.getMyID(), GameManager.ASW-220,94 , exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}
		if (cloverTimeManager ( ) >= 0) {
			if (fontTime == null) {
				fontTime = new MSFont("");
				fontTime.setScale(new Vector2(1.2f, 1.2f));
				fontTime.setColor (0xFFFFFFFF);
			}
			// At five or more free turns MAX is shown. Below that the remaining time shows as
			// minutes and seconds, for example 125.4 seconds as 02:05. The first call below the
			// cap sends one UpdateTurn so the clock starts from the server's value.
			if (def.getProtectData (nCloverCount) >= 5) {
				fontTime.drawString("MAX", GameManager.ASW-204 +80,312, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}else{
				nTempTime = (int)(tmGetClover/60);
				if ( bUpdateTurn == false )
				{
					bUpdateTurn = true;
					UpdateTurn();
				}
				string strTime = string.Format("{0:00}:{1:00}", nTempTime, tmGetClover%60);
				Debug.Log("str:" + strTime);
				fontTime.drawString(strTime, GameManager.ASW-204 +80,312, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
            }
			
		}
	}

	/// <summary>
	/// Shop layout of the status panel. Five hearts sit 34 pixels apart, with a full heart over
	/// each slot below the free-turn count and the rest hidden; for example, 3 turns fill slots 0
	/// to 2. The purchased count is drawn as a number.
	/// </summary>
	public void drawSeedShopStatus() {
		int cl = (int)def.getProtectData(nCloverCount);
		int ma = (int)def.getProtectData(nCloverCount2);	


		if (imgHeart[0] == null) {
			for (int i = 0; i < 5; i++) {
				imgHeart[i] = new Image2D (ATLAS_COMMON,"heart_empty", true);
				imgHeart[i + 5] = new Image2D (ATLAS_COMMON,"heart_full", true);
			}
			numSpade = new NumberSprite(12,-1,5,false);
			numDiamond = new NumberSprite(17,-1,12,true);
			
			if (myIDFont == null) {
				myIDFont = new MSFont("");
				myIDFont.setScale(new Vector2(1.6f, 1.6f));
				myIDFont.setColor(0xFFFFFFFF);
			}
			
			if (mylevelFont == null) {
				mylevelFont = new MSFont("");
				mylevelFont.setScale(new Vector2(1.4f, 1.4f));
				mylevelFont.setColor(0xFFFFFF00);
			}
		}
		for (int i = 0; i < 5; i++) {
			imgHeart[i].draw(GameManager.ASW - 334 + i*34, 348);
			if (i < def.getProtectData (nCloverCount)) {
				imgHeart[i+5].draw(GameManager.ASW-334 + i*34, 348);
			}else {
				imgHeart[i+5].hide();
			}
		}
		

		numSpade.draw(ma ,GameManager.ASW-334+210 + nAddXpos, 358, exPlane.Anchor.TopCenter);		
		if (PacketSyncInfo.getInstance.IsFbData() == true ) {
			if (PacketSyncInfo.getInstance.getfbname () != "") {
				myIDFont.drawString(PacketSyncInfo.getInstance.getfbname (), GameManager.ASW-220,94 , exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}else{
			if (StageInfo.getInstance.getMyID() != "") {
				myIDFont.drawString(StageInfo.getInstance.getMyID(), GameManager.ASW-220,94 , exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}
		
		
		if (cloverTimeManager ( ) >= 0) {
			if (fontTime == null) {
				fontTime = new MSFont("");
				fontTime.setScale(new Vector2(1.2f, 1.2f));
				fontTime.setColor(0xFFFFFFFF);
			}
			if (def.getProtectData (nCloverCount) >= 5) {
				fontTime.drawString("MAX", GameManager.ASW-204 +80,312, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}else{
				nTempTime = (int)(tmGetClover/60);
				if ( bUpdateTurn == false )
				{
					bUpdateTurn = true;
					UpdateTurn();
				}
				string strTime = string.Format("{0:00}:{1:00}", nTempTime, tmGetClover%60);
				Debug.Log("str:" + strTime);
				fontTime.drawString(strTime, GameManager.ASW-204 +80,312, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
            }
			
		}
	}
	/// <summary>
	/// Main menu layout of the same panel, 28 pixels lower than the shop version.
	/// </summary>
	public void drawSeedStatus() {
		int cl = (int)def.getProtectData(nCloverCount);
		int ma = (int)def.getProtectData(nCloverCount2);


		if (imgHeart[0] == null) {
			for (int i = 0; i < 5; i++) {
				imgHeart[i] = new Image2D (ATLAS_COMMON,"heart_empty", true);
				imgHeart[i + 5] = new Image2D (ATLAS_COMMON,"heart_full", true);
			}
			numSpade = new NumberSprite(12,-1,5,false);
			numDiamond = new NumberSprite(17,-1,12,true);
			
			if (myIDFont == null) {
				myIDFont = new MSFont("");
				myIDFont.setScale(new Vector2(1.6f, 1.6f));
				myIDFont.setColor (0xFFFFFFFF);
			}
			
			if (mylevelFont == null) {
				mylevelFont = new MSFont("");
				mylevelFont.setScale(new Vector2(1.4f, 1.4f));
				mylevelFont.setColor (0xFFFFFF00);
			}
		}
		for (int i = 0; i < 5; i++) {
			imgHeart[i].draw(GameManager.ASW - 334 + i*34, 376);
			if (i < def.getProtectData (nCloverCount)) {
				imgHeart[i+5].draw(GameManager.ASW-334 + i*34, 376);
			}else {
				imgHeart[i+5].hide();
			}
		}
		

		numSpade.draw(ma ,GameManager.ASW-334+210 + nAddXpos, 386, exPlane.Anchor.TopCenter);
		if (PacketSyncInfo.getInstance.IsFbData() == true ) {
			if (PacketSyncInfo.getInstance.getfbname () != "") {
				myIDFont.drawString(PacketSyncInfo.getInstance.getfbname (), GameManager.ASW-220,122, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}else{
			if (StageInfo.getInstance.getMyID() != "") {
				myIDFont.drawString(StageInfo.getInstance.getMyID(), GameManager.ASW-220,122, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}
		
		
		if (cloverTimeManager ( ) >= 0) {
			if (fontTime == null) {
				fontTime = new MSFont("");
				fontTime.setScale(new Vector2(1.2f, 1.2f));
				fontTime.setColor (0xFFFFFFFF);
			}
			if (def.getProtectData (nCloverCount) >= 5) {
				fontTime.drawString("MAX", GameManager.ASW-204 +80,340, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}else{
				nTempTime = (int)(tmGetClover/60);
				if ( bUpdateTurn == false )
				{
					bUpdateTurn = true;
					UpdateTurn();
				}
				string strTime = string.Format("{0:00}:{1:00}", nTempTime, tmGetClover%60);
				fontTime.drawString(strTime, GameManager.ASW-204 +80,340, exPlane.Anchor.TopCenter).setZ(Image2D.depth);
            }
			
		}
	}
	/// <summary>
	/// Status sprites built lazily by the draw methods and released by freeSeedStatus or
	/// ReleaseMainData.
	/// </summary>
	private NumberSprite numSpade = null;
	private NumberSprite numDiamond = null;
	private MSFont myIDFont = null;
	private MSFont mylevelFont = null;
	private MSFont ImageLoadingFont = null;
	private float NowTime = 0;
	private float nT = 0;
	private int nLodingToggle = 0;
	
	/// <summary>
	/// Destroys every status sprite and font so the next status draw rebuilds them. Callers run it
	/// before changing screens.
	/// </summary>
	private void freeSeedStatus() {
		if (fontTime != null) {
			fontTime.destroy();
		}
		fontTime = null;
		for (int i = 0; i < 10; i++) {
			if (imgHeart[i] != null) {
				imgHeart[i].destroy();
			}
			imgHeart[i] = null;
		}
		if (numSpade != null) {
			numSpade.destroy();
			numSpade = null;
		}
		if (numDiamond != null) {
			numDiamond.destroy();
			numDiamond = null;
		}
		if (myIDFont != null) {
			myIDFont.destroy();
			myIDFont = null;
		}
		if (mylevelFont != null) {
			mylevelFont.destroy();
			mylevelFont = null;
		}
		if (ImageLoadingFont != null) {
			ImageLoadingFont.destroy();
			ImageLoadingFont = null;
		}
	}
	
	/// <summary>
	/// Charges and saves the entry cost of a game. nMana comes off nElroroCount. One turn comes off
	/// free turns when temp, derived from nCloverCount, is positive, otherwise off purchased turns,
	/// each reported to the server. bFree first destroys the status sprites. With both costs 0,
	/// nothing is saved.
	/// </summary>
	private void _startGame (int nMana, int nClover, bool bFree,bool bNetwork = false) {
		UnityEngine.Debug.Log ("_startGame_startGame_startGame_startGame_startGame");
		if (bFree) freeSeedStatus();
        bool bSeedUpdate = false;
		if ( nMana > 0 ) {
        	nElroroCount -= def.protectData(nMana);
            bSeedUpdate = true;
        }
		if ( nClover > 0 ) {
			long temp = def.protectData(nCloverCount);

			if (PacketSyncInfo.getInstance.IsAiMode()) {
				if (temp > 0) {
               	 	nCloverCount -= def.protectData ( nClover );
               	 	UseTurn (JOB.START_GAME, 1);
				} else {
				    nCloverCount2 -= def.protectData ( nClover );
					UpdatePurchased ( -1 );
				}
			} else if (temp > 0) {
				nCloverCount -= def.protectData ( nClover );
				UseTurn (JOB.START_GAME, 1);
			} else {
				nCloverCount2 -= def.protectData ( nClover );
				UpdatePurchased ( -1 );
			}
			_saveTime();
            bSeedUpdate = true;
        }
        if (bSeedUpdate) {
            saveConfiguration();
        }
        
    }

	/// <summary>
	/// Destroys the own photo and the status sprites, except ImageLoadingFont, when a menu screen
	/// is left.
	/// </summary>
	public void ReleaseMainData() {
		if( imgMyPhoto != null )
		{
			imgMyPhoto.destroy();
			imgMyPhoto = null;
		}
        for (int i = 0; i < 5; i++)
        {
            if (imgHeart[i] != null)
            {
                imgHeart[i].destroy();
                imgHeart[i] = null;
            }
				if (imgHeart[i + 5] != null) {
					imgHeart[i + 5].destroy ();
					imgHeart[i + 5] = null;
				}
        
			if (numSpade != null) {
				numSpade.destroy();
				numSpade = null;
				}

			if (numDiamond != null) {
				numDiamond.destroy();
				numDiamond = null;
				}

			if (myIDFont != null) {
				myIDFont.destroy();
				myIDFont = null;
				}

			if (mylevelFont != null) {
				mylevelFont.destroy();
				mylevelFont = null;
				}
			if (fontTime != null) {
				fontTime.destroy();
				fontTime = null;
			}
		}
        
    }

	/// <summary>
	/// Shows the agreement screen. Scene 100 stores the acceptance in the second record and goes to
	/// the title.
	/// </summary>
	private void gameAgree() {
		switch (nScene) {
		case 0:
			focusingCtrl(new CtrlAgree());
			setBackGroundImage(22,"agree").draw (def.PAD_L,0).setZ(150.0f);
			++nScene;
			break;
		case 1:
			break;
		case 73562:
			strRData [0] = def.getString(defText.Type.INFO_AGREE);
			LoadQuestion (430, 1);
			break;
		case 100 :
			MainApp.getInstance.bAgree = true;
			MainApp.getInstance.saveGameData2();
			unfocusingCtrl();
			nGameState = GAMESTATE_TITLE;
			break;
		}
	}
	
	public int nClipCount = 0;
	/// <summary>
	/// Intro reveal. The clip image's visible height grows 2 pixels per frame as nClipCount counts
	/// down from the full height, so a 100-pixel image finishes after 51 frames. Scene 2 then frees
	/// the cache and opens the main menu.
	/// </summary>
	private void gameLoading() {
		switch (nScene) {
		case 0:
			setBackGroundImage(ATLAS_BACKIMAGE,"intro_BG_1").draw (def.PAD_L,0).setZ(150.0f);
			nScene = 1;
			introclipimg = new Image2D(ATLAS_BACKIMAGE,"intro_0", true);
			nClipCount = (int)introclipimg.getHeight() ;
			Ctrl.theSoundMgr.playBG (SoundManager.BGM_LOGO);

			break;
		case 1:
			Graphics2D.drawCacheImage (ATLAS_BACKIMAGE, "intro_1", 770f, 390f);
			introclipimg.setClipping ( 0,0,(int)(introclipimg.getWidth()),(int)(introclipimg.getHeight() - nClipCount)  );
		    introclipimg.draw (770f, 390f);
			if (nClipCount >= 0) 
			{
				nClipCount-= 2;
			}
			if (nClipCount < 0) 
			{
				nClipCount = 0 ;
				nScene = 2;
			}
			break;
		case 2:
			Graphics2D.release();
			introclipimg.destroy();
            nGameState = GAMESTATE_MAIN_MENU;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Keeps the logo up until the summed frame time reaches PacketSyncInfo's limit. It then loads
	/// the second record and picks the next state: bKidVersion in Korea without agreement goes to
	/// the agreement screen, and everything else goes to the title. The loop body runs once per
	/// frame.
	/// </summary>
	private void gameLogo()
	{
		switch (nScene) {
		case 0:
			nScene = 1;
			TStoreInAppManager.Instance.GP_StartGoogle();

			Graphics2D.fillScreen(0xfffffffe);				
			setBackGroundImage("rate").draw (GameManager.cx, GameManager.cy, exPlane.Anchor.MidCenter).setZ(150.0f);
			break;
		case 1:
			while (true) 
			{
				nScene = 1;
				
				float TimeCur = 0;
				TimeCur = Time.deltaTime;

				PacketSyncInfo.getInstance.AddLogoTime( TimeCur );

				if (PacketSyncInfo.getInstance.getLogoTime() >= PacketSyncInfo.getInstance.getLogoLimitTime() ) {
					PacketSyncInfo.getInstance.InitLogoTime();
					
					loadGameData2();
					if( def.bKidVersion == true )
					{
						if (Locale.isKorea() == true && bAgree == false) {
							nGameState = GAMESTATE_AGREEMENT;
					}
					else
					{
						nGameState = GAMESTATE_TITLE;
					}
					}else{
						nGameState = GAMESTATE_TITLE;
					}
				}
				break;
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Title flow. 20 starts GP_Login, whose callback sets 70 on success, and 30 starts a guest
	/// session. 70 connects through OnStart. 87690 sends the attendance request after the login
	/// reply, and 89 leaves for the main menu once that reply arrives.
	/// </summary>
	private void gameTitle_KID() {

		Debug.Log(">>> gameTitle_KID : " + nScene);
		switch (nScene) {
		case 0:
			setBackGroundImage(ATLAS_BACKIMAGE,"title",false).draw (def.PAD_L,0).setZ(150.0f);

			if (this.TitleFireEff == null) {
				this.TitleFireEff = new EffectParticle("fire");
				this.TitleFireEff.play(false);
			}
			loadGameData();

			focusingCtrl(new CtrlTitle());
			nScene = 1;
			
			break;
            
		case 1:
			break;

		case 20:
			nScene = 21;
			TStoreInAppManager.Instance.GP_Login();
			PacketSyncInfo.getInstance.m_bSendGpLogin = true;
			MainApp.getInstance.ShowWait(true);
			def.bGuest = false;
			break;
		case 30:
			nScene = 70;
			loadUUID();
			def.bGuest = true;
			MainApp.getInstance.ShowWait(true);
			break;
			
		case 70:
			nScene = 71;
			OnStart();
			break;
		case 71:
			break;
		case 87690: 
			MainApp.getInstance.ShowWait(false);
			nScene = 1;
			if (PacketSyncInfo.getInstance.m_bSendWeekEnd == false) {
				PacketSyncInfo.getInstance.m_bSendWeekEnd = true;
				MainApp.getInstance.UpdateGetWeekEnd ();
			}
			break;
		case 89:
			nScene = 1; 
			MainApp.getInstance.ShowWait(false);
			if (bAttendance == true) {
				if( def.bKidVersion == true )
				{
					if( TitleFireEff != null)
					{
						TitleFireEff.destroy();
						TitleFireEff = null;
					}
					callState(GAMESTATE_MAIN_MENU, true);
				}
				else
				{
					nScene = GAMESTATE_MAIN_MENU;
				}
			}else {
				if( TitleFireEff != null)
				{
					TitleFireEff.destroy();
					TitleFireEff = null;
				}
				callState(GAMESTATE_MAIN_MENU, true);
			}
			break;
		// Scenes 10 and 2 handle the title control's attendance choices. With attendance pending,
		// 2 opens the daily bonus and clears the flag.
		case 10: 
			if (bAttendance == true) {
				nScene = GAMESTATE_MAIN_MENU;
			}else {
				nScene = 1;
			}

			break;
		case 2:
			nScene = 1;
			if (bAttendance == true) 
			{
				bAttendance = false;
				callState (GAMESTATE_SLOT_MACHINE, false); 
				
			}			 	
			break;
			
		default:
			break;
		}

		

	}
	
	/// <summary>
	/// Opens an in-app web view, creating it once, and hides the top banner while it is shown.
	/// </summary>
	public void CallWeb (string strUrl , int x, int y, int w, int h ) {
		if( webView == null )
		{
			webView = new WebView();
		}
		TStoreInAppManager.Instance.hideAdMobTopBanner();
		webView.openURL (strUrl,x,y,w,h);
	}

		public void CallWeb ( string strUrl ) {
			TStoreInAppManager.Instance.hideAdMobTopBanner();
			CallWeb(strUrl, 40,85,GameManager.ASW-80, GameManager.ASH-100);
		}
		/// <summary>
		/// Destroys the view and brings the banner back only while the main menu control exists.
		/// </summary>
		public void CloseWebview() {
			if( webView != null )
			{
				webView.destroy();
			}
			webView = null;
			if( this.ctrlMainMenu != null )
			{
				TStoreInAppManager.Instance.showAdMobTopBanner();
			}
		}
	
	/// <summary>
	/// Same flow as gameTitle_KID, with scene 80 as the step after the attendance reply.
	/// </summary>
	private void gameTitle() {
		
		Debug.Log(">>>>gameTitle:" + nScene);
		switch (nScene) {
		case 0:
			Graphics2D.clear();

			 setBackGroundImage (ATLAS_BACKIMAGE, "title_casino",false).draw (def.PAD_L,0).setZ(150.0f);

			if (this.TitleFireEff == null) {
				this.TitleFireEff = new EffectParticle("fire");
				this.TitleFireEff.play(false);
			}

			loadGameData();

			focusingCtrl(new CtrlTitle());
			nScene = 1;
			
			break;
            
		case 1:
			break;
		case 20 :
			nScene = 21;
			TStoreInAppManager.Instance.GP_Login();
			PacketSyncInfo.getInstance.m_bSendGpLogin = true;
			MainApp.getInstance.ShowWait(true);
			def.bGuest = false;
            break;
		case 30 :
			nScene = 70;
			loadUUID();
			def.bGuest = true;
			MainApp.getInstance.ShowWait(true);
			break;
			
		case 70:
			nScene = 71;
			OnStart();
			break;
		case 71:
			break;
		case 87690: 
			nScene = 1;
			MainApp.getInstance.ShowWait(false);
			// Sends the attendance request at most once per session through m_bSendWeekEnd.
			// Without bKidVersion it is only sent before a completed login.
			if( nGameState != GAMESTATE_SLOT_MACHINE )
			{
				if( def.bKidVersion == true )
				{
					if (PacketSyncInfo.getInstance.m_bSendWeekEnd == false) {
						PacketSyncInfo.getInstance.m_bSendWeekEnd = true;
						MainApp.getInstance.UpdateGetWeekEnd ();
					}

				}else{
					if ((bLogin == false) && (PacketSyncInfo.getInstance.m_bSendWeekEnd == false)) {
						PacketSyncInfo.getInstance.m_bSendWeekEnd = true;
						MainApp.getInstance.UpdateGetWeekEnd ();
					}
				}
			}
			break;

		case 80: 
			nScene = 1;
			MainApp.getInstance.ShowWait(false);
			if (bAttendance == true) {
				if( def.bKidVersion == true )
				{
					if( TitleFireEff != null)
					{
						TitleFireEff.destroy();
						TitleFireEff = null;
					}
					callState(GAMESTATE_MAIN_MENU, true);
				}
				else
				{
					nScene = GAMESTATE_MAIN_MENU;
				}
			}else {
				if( TitleFireEff != null)
				{
					TitleFireEff.destroy();
					TitleFireEff = null;
				}
				callState(GAMESTATE_MAIN_MENU, true);
			}
			break;
		case 10:  
			if (bAttendance == true) {
				nScene = GAMESTATE_MAIN_MENU;
			}else {
				nScene = 1;
			}

			break;
		case 2:
			nScene = 1;
			if (bAttendance == true) 
			{
				bAttendance = false;
				callState (GAMESTATE_SLOT_MACHINE, false); 
				
			}			 	
			break;
			
		default:
			break;
		}
		
		
		
	}
	
	private void gameCharacterSelect() {

	}

	/// <summary>
	/// Picks the scene that reacts to the opponent leaving. Once the game has started, the player
	/// wins by default: an open popup closes first (3999 then 888), otherwise the result, menu or
	/// game state handles 888. Before the start a notice follows: popup 8989 then 2999, result or
	/// menu 1999, game 2999.
	/// </summary>
	public void gameOtherDisconnect(bool bGameStart)
	{
		nScene = 1;
		if (bGameStart == true ) {
			if (nPopupState == PROMPT_QUESTION) {
				nScene = 3999;
			} else {
				switch (nGameState) {
				case GAMESTATE_INGAME_RESULT:
					nScene = 888;
					break;
				case GAMESTATE_INGAME_MENU: 
					nScene = 888;
					break;
				case GAMESTATE_NETWORK_IN_GAME: 
					nScene = 888;
					break;
				}
			}
		} else {
			nScene = 1;
			if (nPopupState == PROMPT_QUESTION) { 
				nScene = 8989;
			} else {
				switch (nGameState) {
				case GAMESTATE_INGAME_RESULT:
					nScene = 1999;
					break;
				case GAMESTATE_INGAME_MENU: 
					nScene = 1999;
					break;
				case GAMESTATE_NETWORK_IN_GAME: 
					nScene = 2999;
					break;
				}
			}
		}
	}
	/// <summary>
	/// Network game screen. Scene 0 builds the controller and background if nothing is focused and
	/// restores cached photos, and scene 1 draws both portraits. Other scenes open overlays,
	/// restart against an AI or handle a disconnect.
	/// </summary>
	private void gameNetwork() {
        switch (nScene)
        {
            case 0:
			nScene = 1;
			if (this.focusedCtrl == null) {
				Debug.Log("gameNetwork 22");
				this.ctrlNetworkGame = null;
				focusingCtrl(ctrlNetworkGame = new CtrlNetworkGame());
				setBackGroundImage(ATLAS_BACKIMAGE,"game_back",false).draw (def.PAD_L,0).setZ(150.0f);
 			} else {
				
			}
			if (this.imgMyPhotoTexture2D != null && this.imgMyPhoto == null) {
				this.setMyPhoto( null, 56, 62 );
			}
			
			if (this.imgOtherPhotoTexture2D != null && this.imgOtherPhoto == null) {
				this.setOtherPhoto( null, 56, 62 );
			}
			
			break;
				
			case 1:
				if( imgMyPhoto != null )
				{	
					imgMyPhoto.draw(768, 418 );
				}
				if (this.imgOtherPhoto != null) {
					imgOtherPhoto.draw(70, 60 );
				}
				
				break;
            // Scene 10 checks for game over. An AI game shows its result right here, while a human
            // game sends its result through the controller.
            case 10:
                nScene = 1;
                if (this.ctrlNetworkGame != null && ctrlNetworkGame.IsGameOverCheck())
                {
					Ctrl.theSoundMgr.playFX( SoundManager.SND_BELL );
                    // m_bResultPopup prevents showing the AI result twice.
                    if ( PacketSyncInfo.getInstance.IsAiMode() )
                    {
						if( ctrlNetworkGame.m_bResultPopup == false )
						{

							PacketSyncInfo.getInstance.SetShuffle(false);
							ctrlNetworkGame.m_bResultPopup = true;
							CtrlNetworkGame.m_bGameStart = false;
							ctrlNetworkGame.OnResultPopup( my.RID );
							ctrlNetworkGame.SetHandCardTouchLock();
							PacketSyncInfo.getInstance.SetWinID ( my.RID );
						}
                    }else{
                    	ctrlNetworkGame.SendResult();
					}
				}
				break;
			case 20:
                nScene = 1;
                if (this.ctrlNetworkGame != null && !PacketSyncInfo.getInstance.IsCardMiss() )
                {
                    this.ctrlNetworkGame.BringDeckCard();
                }
                break;
			case 30:
				 
				Debug.Log ("Network GAMEIN MENU CALL");
				if (this.ctrlNetworkGame != null){
					ctrlNetworkGame.clearEffectAll();
				} 
				callState (GAMESTATE_INGAME_MENU, false);
                nScene = 1;
                break;
            case 700:
                nScene = 1;
                if (this.ctrlNetworkGame != null)
                {
					ctrlNetworkGame.clearEffectAll();

                }
                callState (GAMESTATE_INGAME_RESULT, false);
                break;
            case 2010:
                nScene = 1;
            
                break;
			case 77788: 
				nScene = 1;
				
				_startGame(0,1,true,true);
				if (this.ctrlNetworkGame != null) {
					ctrlNetworkGame.ReAiMode();
				}
				break;
			case 2999:
				nScene = 1;
				if( ctrlNetworkGame != null )
				{
					ctrlNetworkGame.clearEffectAll();
				}
				strRData [0] = def.getString (defText.Type.OTHER_DISCONNECT);
				
				LoadQuestion (350 , 6000); 
				break;
			case 888 :
				nScene = 1;
				if( ctrlNetworkGame != null )
				{
					ctrlNetworkGame.clearEffectAll();
					ctrlNetworkGame.m_bGameInDisconnect = true;
					ctrlNetworkGame.m_bMyWin = true;
				}
				callState (GAMESTATE_INGAME_RESULT, false);   
				break;
            case 999:
				Debug.Log("GameNetwork case 999");
				nScene = 1;
                break;
			// Scene 6000 leaves after the disconnect notice. With players set, RoomLeave reports
			// the game; otherwise the pre-start cleanup runs.
			case 6000:
				nScene = 1;
				if(CtrlNetworkGame.p1 != null)
				{
					RoomLeave();
				}else{
					RoomStartPrevLeave();
				}
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
				if( imgOtherPhoto != null )
				{
					imgOtherPhoto.destroy();
					imgOtherPhoto = null;
				}
				
				this.ctrlResult = null;
				break;
		
        }
    }


	/// <summary>
	/// Abandons a running network game; otherwise it only goes back to the lobby room.
	/// </summary>
	public void SleepLeave()
	{
		if (ctrlNetworkGame != null) 
		{
			nScene = 1;
			RoomDisconnectLeave();
		}else{
			EnterLobby();
		}
	}
	/// <summary>
	/// Tears down a network game after a lost connection. It closes any popup or overlay,
	/// optionally sends a quit message, and passes the opponent's id to elrotorGameResult. Then it
	/// clears players and photos and returns to the main menu. ctrlNetworkGame is cleared last
	/// because the steps above still use it.
	/// </summary>
	public void RoomDisconnectLeave(bool bQuitMessage = true) {

		nScene = 1;

		if (nPopupState == PROMPT_QUESTION) {
			closePopup();
		} else {
			switch (nGameState) {
			case GAMESTATE_INGAME_RESULT:
				returnState ();
				this.ctrlResult = null;
				break;
			case GAMESTATE_INGAME_MENU: 
				returnState();
				this.ctrlGameInMenu  = null;
				break;
			case GAMESTATE_NETWORK_IN_GAME: 
				break;
			} 
		}

		if (ctrlNetworkGame != null) {
			if (bQuitMessage) {
                ctrlNetworkGame.QuitGame();
			}
				
			ctrlNetworkGame.elrotorGameResult  ( System.Convert.ToInt32 ( StageInfo.getInstance.getOtherPID() ) );
			ctrlNetworkGame.clearEffectAll();
		}
		CtrlNetworkGame.p1 = null;
		CtrlNetworkGame.p2 = null;

		if (imgMyPhoto != null) {
			imgMyPhoto.destroy();
			imgMyPhoto = null;
		}
		if (imgOtherPhoto != null) {
			imgOtherPhoto.destroy();
			imgOtherPhoto = null;
		}

		callState(GAMESTATE_MAIN_MENU, true);
		ctrlNetworkGame = null;
    }

	/// <summary>
	/// Leaves before a game started. It pops the overlay, queues a handshake to refresh the player
	/// record and returns to the main menu.
	/// </summary>
	void RoomStartPrevLeave() {
		returnState();
		MainJob.Enqueue(JOB.HANDSHAKE);

        CtrlNetworkGame.p1 = null;
        CtrlNetworkGame.p2 = null;
		if (ctrlNetworkGame != null) {
			ctrlNetworkGame.clearEffectAll();

		}

		callState (GAMESTATE_MAIN_MENU, true);

		ctrlNetworkGame = null;
	}

	/// <summary>
	/// Leaves from the result screen. It quits, passes the stored winner id to elrotorGameResult
	/// except in AI play, then takes the same handshake and return as the other leave paths.
	/// </summary>
	void ResultPopupMainMove() {
		ctrlNetworkGame.QuitGame();
		if( !PacketSyncInfo.getInstance.IsAiMode() )
		{
			ctrlNetworkGame.elrotorGameResult  ( PacketSyncInfo.getInstance.getWinID() );
		}

		returnState();
		MainJob.Enqueue(JOB.HANDSHAKE);

		CtrlNetworkGame.p1 = null;
		CtrlNetworkGame.p2 = null;
		if (ctrlNetworkGame != null) {
			ctrlNetworkGame.clearEffectAll();
		}

		callState (GAMESTATE_MAIN_MENU, true);
		ctrlNetworkGame = null;
	}

	/// <summary>
	/// Leaves a started game. AI play passes the opponent's id to elrotorGameResult2 and a human
	/// game passes the own id.
	/// </summary>
	void RoomLeave() {

			ctrlNetworkGame.QuitGame();
		if( PacketSyncInfo.getInstance.IsAiMode() )
		{
			ctrlNetworkGame.elrotorGameResult2  ( System.Convert.ToInt32 ( StageInfo.getInstance.getOtherPID() ) );
		}else{
		
			ctrlNetworkGame.elrotorGameResult2  ( my.RID );
			
		}

		returnState();
		MainJob.Enqueue(JOB.HANDSHAKE);

		CtrlNetworkGame.p1 = null;
		CtrlNetworkGame.p2 = null;
		if (ctrlNetworkGame != null) {
			ctrlNetworkGame.clearEffectAll();
		}

		callState (GAMESTATE_MAIN_MENU, true);
		ctrlNetworkGame = null;
	}

    /// <summary>
    /// Single-player screen, with the same scene layout as gameNetwork.
    /// </summary>
    private void gameSingle()
    {
		switch (nScene)
		{
		case 0:
			nScene = 1;
			if (this.focusedCtrl == null)
			{
				focusingCtrl(ctrlSingleGame = new CtrlSingleGame());
				setBackGroundImage(ATLAS_BACKIMAGE,"game_back",false).draw (def.PAD_L,0).setZ(150.0f);
			}else{

			}
			if (this.imgMyPhotoTexture2D != null && this.imgMyPhoto == null) {
				this.setMyPhoto( null, 56, 62 );
			}
			break;
		case 2000:
			if (nParam == 0) {
				nScene = 1;
				PacketSyncInfo.getInstance.setSpadeShop(true);
				callState (GAMESTATE_SHOP, true);
				if (this.ctrlSingleGame != null) {
					this.ctrlSingleGame.m_bMyWin = false;
					ctrlSingleGame.clearEffectAll();
				}
				ctrlSingleGame = null;
			}else {
				
			}
			nScene = 1;
			break;
		case 1:
			if( imgMyPhoto != null )
			{	
				imgMyPhoto.draw(768, 418 );
			}
			break;
			// Scene 10 checks for a win. Stages 1, 5 and 10 unlock achievements 0, 1 and 2.
			// Clearing the highest unlocked stage reports it, unlocks the next stage, refills free
			// turns to five and saves both records.
			case 10:
                if (this.ctrlSingleGame != null && this.ctrlSingleGame.IsGameOverCheck())
                {
					Ctrl.theSoundMgr.playFX(SoundManager.SND_BELL);
                    this.ctrlSingleGame.m_bMyWin = true;
					if (StageInfo.getInstance.GetNowStage() == 1) {
						MainApp.getInstance.AchievementUnLock(0);
					}else if (StageInfo.getInstance.GetNowStage() == 5) {
						MainApp.getInstance.AchievementUnLock(1);
					}else if (StageInfo.getInstance.GetNowStage() == 10) {
						MainApp.getInstance.AchievementUnLock(2);
					}
					if (StageInfo.getInstance.GetNowStage () == StageInfo.getInstance.GetStage ()) {
						MainApp.getInstance.UpdateAC(StageInfo.getInstance.GetStage());
						StageInfo.getInstance.IncrementStage ();
						PacketSyncInfo.getInstance.setStageClearAni( true );
						MainApp.getInstance.nCloverCount = def.protectData(5);
						MainApp.getInstance.UseTurnFull();
						MainApp.getInstance.saveConfiguration();
						MainApp.getInstance.saveGameData();
					}

                    ctrlSingleGame.clearEffectAll();
                    callState(GAMESTATE_INGAME_RESULT, false);
                }
				nScene = 1;
                break;
			case 20:
                nScene = 1;
                if (this.ctrlSingleGame != null && !PacketSyncInfo.getInstance.IsCardMiss() )
                {
                    this.ctrlSingleGame.BringDeckCard();
                }
                break;
			case 30:
                nScene = 1;
				if (this.ctrlSingleGame != null){
					ctrlSingleGame.clearEffectAll();
				}
				callState (GAMESTATE_INGAME_MENU, false);
                break;
            case 700:
                nScene = 1;
                if (this.ctrlSingleGame != null)
                {
					this.ctrlSingleGame.m_bMyWin = false;
					ctrlSingleGame.clearEffectAll();
				}
				callState (GAMESTATE_INGAME_RESULT, false);
				break;
            case 2010:
                nScene = 1;
				break;
			}
	}
	/// <summary>
	/// Checks the session. A dropped socket queues the failure job, a running network game is
	/// abandoned, and otherwise the player returns to the lobby room. Both scene fields are reset
	/// last.
	/// </summary>
	public void SleepCheck() {
		if (net.isConnected() == false)
		{
			MainJob.Enqueue(JOB.IDLE_1SEC);
			MainJob.Enqueue(JOB.CONNECT_FAIL);
		}else if (this.ctrlNetworkGame != null) {
			nScene = 1;
			RoomDisconnectLeave();
			EnterLobby();
		}else {
			EnterLobby();
		}
		nScene = 1;
		nNextScene = 1;
	}

	/// <summary>
	/// Moves to room 0 and resets the search count, which also makes a late search callback stop.
	/// </summary>
	public void EnterLobby() {
		net.EnterRoom(0, null);
		nFMTimes = 0;
	}
	public void AchievementUnLock(int nCount) {
		TStoreInAppManager.Instance.GP_AchievementUnLock(nCount);
	}
	private void gameCardShop() {
		
	}
	/// <summary>
	/// Level-icon screen, with most scene numbers shared with the main menu. Scene 0 rebuilds the
	/// control when the FB state changed, scene 1 draws status and photo, and scene 81 reports the
	/// chosen icon.
	/// </summary>
	private void gameAchiveIcon() {
		switch (nScene) {
		case 0:
			EnterLobby();
			nScene = 1;
			
			setBackGroundImage(ATLAS_BACKIMAGE,"back",false).draw (def.PAD_L,0).setZ(150.0f);

			if ((PacketSyncInfo.getInstance.IsChangeFB() == true) ||
			    (TStoreInAppManager.Instance.FB_IsLogin() == true ) || 
			    (TStoreInAppManager.Instance.FB_GetState() == 0 )
			    ) {
				PacketSyncInfo.getInstance.setFbData(false);
				PacketSyncInfo.getInstance.setChangeFB( false );
				ReleaseMyPhoto();
				if (ctrlArchivementMenu != null) {
					unfocusingCtrl();		
					ctrlArchivementMenu = null;
				}
				
				drawSeedAciveStatus ( );
			}
			
			if( ctrlArchivementMenu == null )
			{
				ctrlArchivementMenu = new CtrlArchivementMenu();
				focusingCtrl(ctrlArchivementMenu);
				nScene = 1;
			}
			
			Ctrl.theSoundMgr.playBG(SoundManager.BGM_LOGO);
			
			this.ReleaseOtherPhoto();
			if (this.imgMyPhotoTexture2D != null && this.imgMyPhoto == null) {
				this.setMyPhoto( null , 156, 148 );
			}
			PacketSyncInfo.getInstance.setAiMode(false);
			break;
		case 77788:
			nScene = 1;
			if (this.ctrlNetworkGame != null) 
			{
				this._startGame(0,1,true,true);
				this.ctrlNetworkGame.ReAiMode();
			}
			break;
		case 7777:
			nScene = 1 ;
			_startGame(0,1,true,true);
			callState (GAMESTATE_NETWORK_IN_GAME, true);
			
			if (ctrlArchivementMenu != null) {
				ctrlArchivementMenu = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
		case 2:
			nScene = 1;
			break;
		case 1:
			drawSeedAciveStatus();
			if (imgMyPhoto != null) {
				if (ImageLoadingFont != null) {
					ImageLoadingFont.destroy();
					ImageLoadingFont = null;
				}
				imgMyPhoto.draw(732, 142);
			} else {

				if (ImageLoadingFont == null) {
					ImageLoadingFont = new MSFont("");
					ImageLoadingFont.setScale(new Vector2(1.5f, 1.5f));
					ImageLoadingFont.setColor(0xFFFFFFFF);
				}
				if (MainApp.getInstance.m_bMyImageDownLoading == true && ImageLoadingFont != null) {
					
					nT = Time.deltaTime;
					NowTime += nT;
					// Moves the loading dots every 0.2 seconds through four frames.
					if (NowTime > 0.2f) 	
					{
						NowTime = 0;
						nLodingToggle++;
					}
					if( nLodingToggle >= 4 )
					{
						nLodingToggle = 0;
					}
					switch ( nLodingToggle ) {
					case 0: ImageLoadingFont.drawString("Loading.",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 1: ImageLoadingFont.drawString("Loading..",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 2: ImageLoadingFont.drawString("Loading...",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 3: ImageLoadingFont.drawString("Loading....",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					}
					
				}
			}

			break;
		case 10:
			nScene = 1;

			callState (GAMESTATE_OPTION, false); 


			Debug.Log ("Option Touch");
			break;
			
			
			
		case 20:
			nScene = 1;
        
			// A game needs at least one free or purchased turn. With none, the out-of-turns popup
			// leads to 2000, whose answer 0 opens the turn shop.
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				if( Locale.isKorea() == true )
				{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}else{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}
				LoadQuestion (310,  2000);
			}else {
				if( ctrlMainMenu == null  && ctrlShop == null && ctrlArchivementMenu != null )
				{
				}

				callState (GAMESTATE_IN_GAME_POPUP, false); 

			}

			break;
		case 720:
			nScene = 1; 
			TStoreInAppManager.Instance.OpenReview();
			break;
		case 740:
			nScene = 1;
			strRData[0] = def.getString(defText.Type.GAME_URL_COPY_TEXT);
			LoadQuestion(470, 741);
			break;
		case 741:
			nScene = 1; 
			if (nParam == 0 ) {
				TStoreInAppManager.Instance.copy2Clipboard(my.UUID);
				TStoreInAppManager.Instance.showSimpleDialog(def.getString(defText.Type.COPY_APPSTORE_RINK));
			}
			break;
		case 1980:
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.MY_INSTALL_TEXT);
			LoadQuestion(460, 1981);
			break;
		case 1981:
			nScene = 1; 
			// Install rewards: 1981 grants 100 diamonds, and 1991 grants 50 per invited friend (3
			// friends give 150) before sending InitFriendInstallUpdate.
			MainApp.getInstance.nDiamondCount += 100;
			MainApp.getInstance.UpdateDollar(100);
			break;
		case 1990:
			nScene = 1; 
			strFontNameClear ();
			strFontNameBuilder.Append (string.Format (def.getString (defText.Type.FRIEND_INSTALL_TEXT),50 *  MainApp.getInstance.nInviteFriendCount) );
			strRData[0] = strFontNameBuilder.ToString();
			LoadQuestion(460, 1991);
			break;
		case 1991:
			nScene = 1; 
			MainApp.getInstance.nDiamondCount += 50 *  MainApp.getInstance.nInviteFriendCount;
			MainApp.getInstance.UpdateDollar(50 *  MainApp.getInstance.nInviteFriendCount);
			MainApp.getInstance.InitFriendInstallUpdate();
			break;
			
		case 30:
			Debug.Log(" VS Mode 30 Touch!!!");
			nScene = 1;
			
			break;
		case 40:
			nScene = 1;

			break;
		case 50:
			nScene = 1;
			Debug.Log(" NetworkPlay Touch!!!");
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				if( Locale.isKorea() == true )
				{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}else{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}
				LoadQuestion (310, 2000);
			}else if (StageInfo.getInstance.GetStage() < 2) {
				// Network play also requires stage 2 or higher.
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else {
				if ( TStoreInAppManager.Instance.GP_IsLogin() ) {
					MainApp.getInstance.ShowWait(true);
					TStoreInAppManager.Instance.GP_MultiInviteUser();
				}else {

				}
			}
			
			break;

		case 252 :
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			callState (GAMESTATE_GOOGLE_POPUP, false); 
			
			break;
		case 60:
			nScene = 1;
			PacketSyncInfo.getInstance.setSpadeShop(true);
			callState (GAMESTATE_SHOP, true);
			if (ctrlArchivementMenu != null) {
				ctrlArchivementMenu = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			
			break;
		case 70:
			nScene = 1;
			Debug.Log(" NetworkPlay Touch!!!");
			if (def.getProtectData (nCloverCount) + def.getProtectData (nCloverCount2) == 0) {
				if( Locale.isKorea() == true )
				{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}else{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}
				LoadQuestion (310, 2000);
			}else if (StageInfo.getInstance.GetStage() < 2) {
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else if( PacketSyncInfo.getInstance.IsPopUpShow() == false )
			{
				PacketSyncInfo.getInstance.setPopUpShow(true);


				int nAi = UnityEngine.Random.Range ( 0,20 ) ;
				if ( nAi == 20 )
				{
					nAi = 19;
				}
				PacketSyncInfo.getInstance.setAiIndex ( nAi );
				MainJob.Enqueue(JOB.FIND_MATCH);
				if( Locale.isKorea() == true )
				{
					strRData[0] =  def.getString(defText.Type.DLG_MATCH);
				}else{
					strRData[0] =  def.getString(defText.Type.DLG_MATCH);
				}
				nFMTimes = 0;
				InitNetMsgs();
				LoadQuestion(5000, 1);
			}
			
			break;
		case 80: 
			nScene = 1; 
			callState ( GAMESTATE_MAIN_MENU , true);
			if (ctrlArchivementMenu != null) {
				ctrlArchivementMenu = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
		case 81: 
			nScene = 1; 
			MainApp.getInstance.UpdateLVIcon();
			break;
		case 2000:
			if (nParam == 0) {
				nScene = 1; 
				PacketSyncInfo.getInstance.setSpadeShop(true);
				callState (GAMESTATE_SHOP, true);
				if (ctrlArchivementMenu != null) {
					ctrlArchivementMenu = null;
				}
				this.ReleaseMainData();
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
			}else {
				
			}
			nScene = 1;
			break;
		}
	}

	/// <summary>
	/// Main menu. Scene 0 enters the lobby, shows ads, rebuilds the menu control when the FB state
	/// changed and checks the connection. Scene 1 draws status and photo each frame, and other
	/// scenes are menu actions.
	/// </summary>
	private void gameMainMenu() {
		switch (nScene) {
		case 0:

            AndroidManager.Instance.activity.Call("ShowAdActivity");
			EnterLobby();
			nScene = 1; 
			
			setBackGroundImage(ATLAS_BACKIMAGE,"back",false).draw (def.PAD_L,0).setZ(150.0f);
			
			TStoreInAppManager.Instance.ShowChartboost();
			
			if( (PacketSyncInfo.getInstance.IsChangeFB() == true) ||
			    (TStoreInAppManager.Instance.FB_IsLogin() == true ) || 
			    (TStoreInAppManager.Instance.FB_GetState() == 0 )
			    ) {
				PacketSyncInfo.getInstance.setFbData(false);      
				PacketSyncInfo.getInstance.setChangeFB( false );
				ReleaseMyPhoto();
				if (ctrlMainMenu != null) {
					unfocusingCtrl();		
					ctrlMainMenu = null;
				}
				
				freeSeedStatus();
			}
			
			if( ctrlMainMenu == null )
			{
				ctrlMainMenu = TStoreInAppManager.Instance.FB_IsLogin() ? new CtrlMainMenuFB() : new CtrlMainMenu();
				focusingCtrl(ctrlMainMenu);
				nScene = 1;
				if (net.isConnected() == false)
				{
					MainJob.Enqueue(JOB.IDLE_1SEC);
					MainJob.Enqueue(JOB.CONNECT_FAIL);
				}
			}
			
			Ctrl.theSoundMgr.playBG(SoundManager.BGM_LOGO);
			
			this.ReleaseOtherPhoto();
			if (this.imgMyPhotoTexture2D != null && this.imgMyPhoto == null) {
				this.setMyPhoto( null , 156, 148 );
			}
			PacketSyncInfo.getInstance.setAiMode(false);
			break;


		case 96: 
			nScene = 1; 
			callState ( GAMESTATE_ACHIVE_ICON , true); 
			if (ctrlMainMenu != null) {
				ctrlMainMenu = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
			
		// Scenes 1200 to 1211 announce a level-icon unlock, each with its own text scene from 1200
		// to 1310 in steps of 10. The answer scene 1220 with a nonzero nParam opens the icon
		// screen.
		case 1200: 
					nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1200, 1220);
		break;
		case 1201: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1210, 1220);
			break;
		case 1202: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1220, 1220);
			break;
		case 1203: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1230, 1220);
			break;
		case 1204: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1240, 1220);
			break;
		case 1205: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1250, 1220);
			break;
		case 1206: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1260, 1220);
			break;
		case 1207: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1270, 1220);
			break;
		case 1208: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1280, 1220);
			break;
		case 1209: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1290, 1220);
			break;
		case 1210: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1300, 1220);
			break;
		case 1211: 
			nScene = 1; strRData [0] = def.getString (defText.Type.LVICON_LEVELUP); LoadQuestion (1310, 1220);
			break;
		case 1220 :
			nScene = 1;
			if (nParam == 0 ) {
				
			}else {
				callState ( GAMESTATE_ACHIVE_ICON , true); 
				if (ctrlMainMenu != null) {
					ctrlMainMenu = null;
				}
				this.ReleaseMainData();
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
			}
			break;
		
		case 77788: 
			nScene = 1;
			if (this.ctrlNetworkGame != null) 
			{
				this._startGame(0,1,true,true);
				this.ctrlNetworkGame.ReAiMode();
			}
			break;
		// Scene 7777 enters the network game once matching finished. It charges one turn and
		// releases the menu resources.
		case 7777:
			nScene = 1 ;
			_startGame(0,1,true,true);
			callState (GAMESTATE_NETWORK_IN_GAME, true);
 
			
			if (ctrlMainMenu != null) {
				ctrlMainMenu = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
		case 2:
			nScene = 1;	
			break;
		case 1:
			drawSeedStatus();
			if (imgMyPhoto != null) {
				if (ImageLoadingFont != null) {
					ImageLoadingFont.destroy();
					ImageLoadingFont = null;
				}
				imgMyPhoto.draw(732, 170);
			} else {
				if (ImageLoadingFont == null) {
					ImageLoadingFont = new MSFont("");
					ImageLoadingFont.setScale(new Vector2(1.5f, 1.5f));
					ImageLoadingFont.setColor(0xFFFFFFFF);
				}
				if (MainApp.getInstance.m_bMyImageDownLoading == true && ImageLoadingFont != null) {
					
					nT = Time.deltaTime;
					NowTime += nT;
					if (NowTime > 0.2f) 	
					{
						NowTime = 0;
						nLodingToggle++;
					}
					if( nLodingToggle >= 4 )
					{
						nLodingToggle = 0;
					}
					switch ( nLodingToggle ) {
					case 0: ImageLoadingFont.drawString("Loading.",GameManager.ASW - 270,274, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 1: ImageLoadingFont.drawString("Loading..",GameManager.ASW - 270,274, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 2: ImageLoadingFont.drawString("Loading...",GameManager.ASW - 270,274, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 3: ImageLoadingFont.drawString("Loading....",GameManager.ASW - 270,274, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					}
					
				}
			}

 			break;
		case 10:
			nScene = 1;

			callState (GAMESTATE_OPTION, false); 

			Debug.Log ("Option Touch");
			break;



		case 20:
			nScene = 1;
			
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				if( Locale.isKorea() == true )
				{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}else{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}
				LoadQuestion (310, 2000);
			}else {
				if( ctrlMainMenu == null  && ctrlShop == null && ctrlArchivementMenu != null )
				{
				}

				callState (GAMESTATE_IN_GAME_POPUP, false); 

			}


            
			
			break;
	case 720:
			nScene = 1; 
			TStoreInAppManager.Instance.OpenReview();
			break;
		  
		case 740:
			nScene = 1;
			strRData[0] = def.getString(defText.Type.GAME_URL_COPY_TEXT);
			LoadQuestion(470, 741);
			break;
		case 741:
			nScene = 1; 
			if (nParam == 0 ) {
				TStoreInAppManager.Instance.copy2Clipboard(my.UUID);
				TStoreInAppManager.Instance.showSimpleDialog(def.getString(defText.Type.COPY_APPSTORE_RINK));
			}
			break;
		case 1980:
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.MY_INSTALL_TEXT);
			LoadQuestion(460, 1981);
			break;
		case 1981:
			nScene = 1; 
			MainApp.getInstance.nDiamondCount += 100;
			MainApp.getInstance.UpdateDollar(100);
			break;
		case 1990:
			nScene = 1; 
			strFontNameClear ();
			strFontNameBuilder.Append (string.Format (def.getString (defText.Type.FRIEND_INSTALL_TEXT),50 *  MainApp.getInstance.nInviteFriendCount) );
			strRData[0] = strFontNameBuilder.ToString();
			LoadQuestion(460, 1991);
			break;
		case 1991:
			nScene = 1; 
			MainApp.getInstance.nDiamondCount += 50 *  MainApp.getInstance.nInviteFriendCount;
			MainApp.getInstance.UpdateDollar(50 *  MainApp.getInstance.nInviteFriendCount);
			MainApp.getInstance.InitFriendInstallUpdate();
			break;
			
		case 30:
			Debug.Log(" VS Mode 30 Touch!!!");
			nScene = 1;
			
			break;
		case 40:
			nScene = 1;

			break;
		case 50:
			nScene = 1;
			Debug.Log(" NetworkPlay Touch!!!");
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				if( Locale.isKorea() == true )
				{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}else{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}
				LoadQuestion (310, 2000);
			}else if (StageInfo.getInstance.GetStage() < 2) {
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else {
				if ( TStoreInAppManager.Instance.GP_IsLogin() ) {
					MainApp.getInstance.ShowWait(true);
					TStoreInAppManager.Instance.GP_MultiInviteUser();
				}else {

				}
            }
			
			break;

		case 252 :
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			callState (GAMESTATE_GOOGLE_POPUP, false); 
			
			break;
		case 60:
			nScene = 1;
			PacketSyncInfo.getInstance.setSpadeShop(true);
			callState (GAMESTATE_SHOP, true);
			if (ctrlMainMenu != null) {
				ctrlMainMenu = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			
			break;
		case 70:
			nScene = 1;
			Debug.Log(" NetworkPlay Touch!!!");
			if (def.getProtectData (nCloverCount) + def.getProtectData (nCloverCount2) == 0) {
				if( Locale.isKorea() == true )
				{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}else{
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
				}
				LoadQuestion (310, 2000);
			}else if (StageInfo.getInstance.GetStage() < 2) {
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else if( PacketSyncInfo.getInstance.IsPopUpShow() == false )
			{
				PacketSyncInfo.getInstance.setPopUpShow(true);


				int nAi = UnityEngine.Random.Range ( 0,20 ) ;
				if ( nAi == 20 )
				{
					nAi = 19;
				}
				PacketSyncInfo.getInstance.setAiIndex ( nAi );
				MainJob.Enqueue(JOB.FIND_MATCH);
				if( Locale.isKorea() == true )
				{
					strRData[0] =  def.getString(defText.Type.DLG_MATCH);
				}else{
					strRData[0] =  def.getString(defText.Type.DLG_MATCH);
				}
				nFMTimes = 0;
				InitNetMsgs();
				LoadQuestion(5000, 1);
			}
			
			break;
		// Scenes 80 and 90 open the leaderboard, with the diamond count, and the achievements.
		// Guests are stopped by isGuest.
		case 80:
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			TStoreInAppManager.Instance.GP_ReaderBoard(MainApp.getInstance.nDiamondCount);
			break;
		case 90:
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			TStoreInAppManager.Instance.GP_Achievement();
			break;
		case 2000:
			if (nParam == 0) {
				nScene = 1; 
				PacketSyncInfo.getInstance.setSpadeShop(true);
				callState (GAMESTATE_SHOP, true);
				if (ctrlMainMenu != null) {
					ctrlMainMenu = null;
				}
				this.ReleaseMainData();
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
			}else {
				
			}
			nScene = 1;
			break;
		}
	}
	/// <summary>
	/// Guests get a notice and true, and callers then skip the action.
	/// </summary>
	public static bool isGuest() {
		if (def.bGuest) {
			TStoreInAppManager.Instance.showSimpleDialog(def.getString(defText.Type.YOU_ARE_GUEST));
			return true;
		}
		return (false);
	}

	public void GalleryCall() {
		TStoreInAppManager.Instance.InitActivity();
	}

	public void ExitGame() {
		TStoreInAppManager.Instance.ExitGame();
	}

	public void AndroidLog(string  a) {
	}

	public void drawMenuPopup(int px,int py) {
		Graphics2D.drawCacheImage(ATLAS_COMMON,"cashinfo", 10, 3);
		Graphics2D.drawCacheImage(ATLAS_COMMON,"level",20, py-68);
		Graphics2D.drawCacheImage(ATLAS_COMMON,"popup",px,py);
		Graphics2D.drawCacheImage(ATLAS_COMMON,"heartBack",15, py-140);

	}
	private int nFMTimes = 0 ;
    
    /// <summary>
    /// Settles a network game. A win pays twice the bet, or 1 without a bet (a bet of 10 pays 20),
    /// and reports it. It then checks the 100, 200 and 500 diamond achievements and the opponent's
    /// leftover cards: 0 unlocks 6, 5 or more unlocks 7, and 10 or more also unlocks 8.
    /// </summary>
    private void calculationDiamond () 
	{
		int nDiamond = 1;
        if (this.ctrlNetworkGame.m_bMyWin == true)
        {

			if (OptionInfo.getInstance.getBetting() > 0) {
				nDiamond = OptionInfo.getInstance.getBetting() * 2 ;

			}
			MainApp.getInstance.nDiamondCount += nDiamond;
			if (OptionInfo.getInstance.getBetting() > 0) {
				MainApp.getInstance.UpdateDollar(OptionInfo.getInstance.getBetting() * 2);
			}else{
				MainApp.getInstance.UpdateDollar(1);
			}

			if (MainApp.getInstance.nDiamondCount >= 100 ) {
				MainApp.getInstance.AchievementUnLock(3);

			}
			if (MainApp.getInstance.nDiamondCount >= 200) {
				MainApp.getInstance.AchievementUnLock(4);
			}
			if (MainApp.getInstance.nDiamondCount >= 500) {
				MainApp.getInstance.AchievementUnLock(5);
			}

			if( this.ctrlNetworkGame != null )
			{
				if (this.ctrlNetworkGame.m_pPlayer[this.ctrlNetworkGame.GetPlayerOtherIndex()] != null ){
					if (this.ctrlNetworkGame.m_pPlayer[this.ctrlNetworkGame.GetPlayerOtherIndex()].getTotalRemindCard() == 0 ) {
						MainApp.getInstance.AchievementUnLock(6);
						
					}else{
						if (this.ctrlNetworkGame.m_pPlayer[this.ctrlNetworkGame.GetPlayerOtherIndex()].getTotalRemindCard() >= 5) {
							MainApp.getInstance.AchievementUnLock(7);
						}
						if (this.ctrlNetworkGame.m_pPlayer[this.ctrlNetworkGame.GetPlayerOtherIndex()].getTotalRemindCard() >= 10) {
							MainApp.getInstance.AchievementUnLock(8);
						}
						
					}
				}

			}

        } 
        else 
		{
			// a lost bet was already taken at the deal (CtrlNetworkGame.OnStartCardPosition)
			if (nDiamond != 1) {

				MainApp.getInstance.nDiamondCount -= nDiamond;					
				if (MainApp.getInstance.nDiamondCount < 0) {
					MainApp.getInstance.nDiamondCount = 0;
				}
			}


        }


	}
	
	
	
	/// <summary>
	/// Result screen for whichever game controller exists. Scene 0 builds the result control, and
	/// network results also settle diamonds. 10 and 20 restart, 800 asks for a rematch, 888
	/// re-enters as a disconnect win, and 999 (via 1001) and 1000 leave.
	/// </summary>
	private void gameInResult () {
		
		if (this.ctrlNetworkGame != null) {
			switch (nScene)
			{
			case 0:
				nScene = 1;
				if (this.ctrlResult == null) {
					focusingCtrl(this.ctrlResult = new CtrlResult(this.ctrlNetworkGame.m_bMyWin, true ,this.ctrlNetworkGame.m_bGameInDisconnect));
					calculationDiamond();
				}else{
					focusingCtrl(this.ctrlResult = new CtrlResult(this.ctrlNetworkGame.m_bMyWin, true,this.ctrlNetworkGame.m_bGameInDisconnect));
					calculationDiamond() ;			
				}
				break;
				
			case 1:
				break;
				
			case 10:
				
				nScene = 1;
				returnState ();
				this.ctrlResult = null;
				
				this.ctrlNetworkGame.ReStartGame();
				break;
				
			case 20:
				nScene = 1;
				returnState ();
				this.ctrlResult = null;
				this.ctrlNetworkGame.ReStartGame();
				break;
			// A rematch costs a turn; without any, the out-of-turns popup leads to leaving. AI
			// play restarts at once with AI index 1. A human game sends a rematch request and
			// waits in popup 340, which closes itself after about six seconds.
			case 800:
				returnState ();
				this.ctrlResult = null;
				
				if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN);
					LoadQuestion (320, 1000);
				}else {
					this.ctrlResult = null;
					this.ctrlNetworkGame.ReStartGame();
					
					if (PacketSyncInfo.getInstance.IsAiMode()) {
						MainApp.getInstance.ReleaseOtherPhoto();
						MainApp.getInstance.m_bMyImageDownLoad = true;

						int nAi = 1;

						if ( nAi == 3 )
						{
							nAi = 2;
						}
						PacketSyncInfo.getInstance.setAiIndex ( nAi );

						MainJob.Enqueue(JOB.START_GAME);

					}else{


					this.ctrlNetworkGame.ReGameSend();
					if (Locale.isKorea() == true) {
						strRData[0] = "[" + StageInfo.getInstance.getOtherID() + "]" + def.getString(defText.Type.REMATCH_WAITING);
					}else{
						strRData[0] = def.getString(defText.Type.REMATCH_WAITING);
					}						
					LoadQuestion(340, 1);
					}

				}
				break; 
			case 898: 
				nScene = 1;
				if (PacketSyncInfo.getInstance.IsFacebookWall() == false) {
					PacketSyncInfo.getInstance.setFacebookWall(true);
					TStoreInAppManager.Instance.FB_PostWall (def.getString (defText.Type.FB_APPNAME),
					                                         TStoreInAppManager.Instance.FB_GetFacebookMyName () + def.getString (defText.Type.FB_CAPTION_FIRST_LEVEL) + getInstance.getMyLevel() + def.getString (defText.Type.FB_CAPTION_LAST_LEVEL),
					                                         def.getString (defText.Type.FB_DESCRIPTION));	
					
				}
				break;
				
			case 888 :
				nScene = 1;
				returnState ();
				this.ctrlResult = null;
				
				if( ctrlNetworkGame != null )
				{
					ctrlNetworkGame.m_bGameInDisconnect = true;
					ctrlNetworkGame.m_bMyWin = true;
					ctrlNetworkGame.clearEffectAll();
				}

				callState (GAMESTATE_INGAME_RESULT, false); 
				break;
			case 999:
				nScene = 1001;
				break;
			case 1999:
				nScene = 1;
				returnState();
				this.ctrlResult = null;
				
				strRData [0] = def.getString (defText.Type.OTHER_DISCONNECT);
				LoadQuestion (350 , 6000);
				
				break;
			case 1001:
				nScene = 1; 
                if( CtrlNetworkGame.p1 != null )
                {
					ResultPopupMainMove();
					this.ctrlResult = null;
                }
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			if( imgOtherPhoto != null )
			{
				imgOtherPhoto.destroy();
				imgOtherPhoto = null;
			}
            break;
			case 1000:
				nScene = 1; 
				if( CtrlNetworkGame.p1 != null )
				{
					RoomLeave();
					this.ctrlResult = null;
				}
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			if( imgOtherPhoto != null )
			{
				imgOtherPhoto.destroy();
				imgOtherPhoto = null;
			}
			break;
			}
		} else if (this.ctrlSingleGame != null) {
			switch (nScene) {
			case 0:
				if (this.ctrlResult == null) {
					
					focusingCtrl(this.ctrlResult = new CtrlResult(this.ctrlSingleGame.m_bMyWin, false,false));
				} else {
					unfocusingCtrl();
					focusingCtrl(this.ctrlResult = new CtrlResult(this.ctrlSingleGame.m_bMyWin, false,false));
				}
				nScene = 1;
				break;
			case 1:
				break;
			case 10:
				
				returnState ();
				this.ctrlResult = null;
				
				
				this.ctrlSingleGame.ReStartGame();
				break;
			case 20:
				returnState ();
				this.ctrlResult = null;
				this.ctrlSingleGame.ReStartGame();
				break;
			case 898: 
				nScene = 1;
				if (PacketSyncInfo.getInstance.IsFacebookWall() == false) {
					
					PacketSyncInfo.getInstance.setFacebookWall(true);
					TStoreInAppManager.Instance.FB_PostWall (def.getString (defText.Type.FB_APPNAME),
					                                         TStoreInAppManager.Instance.FB_GetFacebookMyName () + def.getString (defText.Type.FB_CAPTION_FIRST_STAGE) + (StageInfo.getInstance.GetStage () - 1) + def.getString (defText.Type.FB_CAPTION_LAST_STAGE),
					                                         def.getString (defText.Type.FB_DESCRIPTION));	
				}
				break;
				
			case 999:
				nScene = 1000;
				break;
			case 1000:
				returnState();
				ctrlResult = null;
				callState (GAMESTATE_MAIN_MENU, true);
				ctrlSingleGame = null;

				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
				if( imgOtherPhoto != null )
				{
					imgOtherPhoto.destroy();
					imgOtherPhoto = null;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// In-game menu overlay. Scenes 11 and 12 toggle sound, 10 closes the menu, and 1000 leaves the
	/// game.
	/// </summary>
	private void gameInMenu () {
		
		switch (nScene)
		{
		case 0:
			nScene = 1;
			Debug.Log ("GameInMenu 0");
			if (this.ctrlGameInMenu == null)
			{
				focusingCtrl(this.ctrlGameInMenu = new CtrlGameInMenu());
			} else {
				
				
				unfocusingCtrl();
				focusingCtrl(this.ctrlGameInMenu = new CtrlGameInMenu());
			}
			break;
			
		case 1:
			break;

		case 10:
            Debug.Log("GameInMenu case 10!");
            nScene = 1;
			returnState ();
			this.ctrlGameInMenu  = null;
			break;
		case 11:
			nScene = 1;
			OptionInfo.getInstance.ToggleSound ();
			this.ctrlGameInMenu.settingSound ();
			break;
		case 12:
			nScene = 1;
			OptionInfo.getInstance.ToggleSound ();
			this.ctrlGameInMenu.settingSound ();
			break;

		case 2000:
			if (nParam == 0) {
				nScene = 1; 
				returnState ();
				this.ctrlGameInMenu = null;

				PacketSyncInfo.getInstance.setSpadeShop(true);

				callState (GAMESTATE_SHOP, true);
				if (this.ctrlSingleGame != null) {
					this.ctrlSingleGame.m_bMyWin = false;
					ctrlSingleGame.clearEffectAll();
				}
				ctrlSingleGame = null;
			}else {
				
			}
			nScene = 1;
			break;
		// Scene 20 restarts the single game. Stage 1 is free; otherwise one turn is spent, free
		// turns first, and saved. With no turns left, the out-of-turns popup leads to 2000.
		case 20:
			nScene = 1;
			returnState ();
			this.ctrlGameInMenu  = null;
			
			if (StageInfo.getInstance.GetNowStage () == 1) {
				this.ctrlSingleGame.ReStartGame();
			}else if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				strRData [0] = def.getString (defText.Type.GAMEIN_SPADE_NOT);
				LoadQuestion (400, 2000);
			}else {
				long temp = def.protectData (nCloverCount);
				if (temp > 0) {
					nCloverCount -= def.protectData (1);
					UseTurn (JOB.START_GAME, 1);
				} else {
					nCloverCount2 -= def.protectData (1);
					UpdatePurchased ( -1 );
				}
				saveConfiguration();
				this.ctrlSingleGame.ReStartGame();
			}
			break;
		case 888:
			nScene = 1;
			returnState ();
			this.ctrlGameInMenu  = null;
			if( ctrlNetworkGame != null )
			{
				ctrlNetworkGame.m_bGameInDisconnect = true;
				ctrlNetworkGame.m_bMyWin = true;
				ctrlNetworkGame.clearEffectAll();
			}
			

			callState (GAMESTATE_INGAME_RESULT, false); 
			break;
		case 1999:
			nScene = 1;
			returnState();
			this.ctrlGameInMenu  = null;
			strRData [0] = def.getString (defText.Type.OTHER_DISCONNECT);
			LoadQuestion (350 , 6000);
			
			break;
		case 999:
			Debug.Log("GameInMenu case 999");
			nScene = 1000;
			break;
		case 1000: 
			nScene = 1;
			if(CtrlNetworkGame.p1 != null)
			{
				this.ctrlGameInMenu  = null;
				RoomLeave();
			}else{
				returnState ();
				ctrlGameInMenu = null;
				callState (GAMESTATE_MAIN_MENU, true);
				ctrlSingleGame = null;
			}
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			if( imgOtherPhoto != null )
			{
				imgOtherPhoto.destroy();
				imgOtherPhoto = null;
			}
			break;
		}
		
	}
	
	
	
	/// <summary>
	/// Options. 1004 leads to 6798, which starts stage 1. 1005 asks before the account reset in
	/// 3300, 1006 shows the version text, 40 logs out, and 190 (raised by GooglePlusLogOut) returns
	/// to the title.
	/// </summary>
	private void gameOption() {
		
		switch (nScene) {
		case 0:
			nScene = 1;
			if (this.ctrlOption == null) {
				
				focusingCtrl(this.ctrlOption = new CtrlOption());
			}
			
			break;
		case 1:
			break;
		case 1001:
			nScene = 1;
			OptionInfo.getInstance.ToggleSound ();
			this.ctrlOption.settingSound ();
			break;
		case 1002:
			nScene = 1;
            OptionInfo.getInstance.ToggleSound ();
            this.ctrlOption.settingSound ();
			break;
		case 1003:
            nScene = 1;
			
			break;
		case 1004:
				nScene = 6798;
			break;
		case 6798:
			nScene = 1;
			StageInfo.getInstance.SetNowStage(1 );
			returnState();
			this._startGame(0,0,true,false);
			callState (GAMESTATE_SELECT_STAGE, true);
			
			if (this.imgMyPhoto != null) {
				this.imgMyPhoto.destroy ();
				this.imgMyPhoto = null;
			}
			
			this.ctrlOption = null;
			this.ctrlMainMenu = null;
			this.ctrlArchivementMenu = null;
			this.ctrlShop = null;
			break;
		case 1005:
			nScene = 1;
			strRData [0] = def.getString (defText.Type.DATA_INITIAL);
			LoadQuestion (380, 3300);
			
			break;
		case 1006:
			nScene = 1;
			if( def.bKidVersion == true )
			{
				if (Locale.isKorea() == true) {
					strRData [0] = "\n\n\n\n\n\n\n\n Version " + VERSION_NAME + ", Build " + VERSION_CODE + "\n Copyright(c)2015 ElroRo,Inc.";
					LoadQuestion (390, 1);
				}else{
					strRData [0] = "\n" + 
						"                 Homepage\n\n" +
							"         www.elroro.example\n\n" +
							"Version " + VERSION_NAME + ", Build " + VERSION_CODE + "\n" +
							"Copyright(c)2015 ElroRo,Inc.";
					LoadQuestion (390, 1);
				}
			}else{
				strRData [0] = "\n" + 
					"                 Homepage\n" +
						"         www.elroro.example\n\n" +
						"Version " + VERSION_NAME + ", Build " + VERSION_CODE + "\n" +
						"Copyright(c)2015 ElroRo,Inc.";
				LoadQuestion (870, 1);
			}
			break;
		case 2000:
			nScene = 1;
			if (nParam == 0) {
				returnState ();
				PacketSyncInfo.getInstance.setSpadeShop(true);
				callState (GAMESTATE_SHOP, true);
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
				this.ctrlOption = null;
				this.ctrlMainMenu = null;
				this.ctrlArchivementMenu = null;
			}else {
				
			}
			break;
		// On yes, asks the server to reset, writes default records, deletes the config and game
		// records, and returns to the title with all menu controls dropped.
		case 3300:
			nScene = 1;
			if (nParam == 0 ) {
				
			}else {
				RequestAccountReset();
				InitGameData();
				
				RMS.delete(def.strCFG);
				RMS.delete(def.strGameData);
				
				this.ctrlOption = null;
				returnState();
				if( def.bKidVersion == true )
				{
					
				}
				else
				{
					bLogin = false;
				}
				callState (GAMESTATE_TITLE, true);
				this.ctrlMainMenu = null;
				this.ctrlArchivementMenu = null;
				this.ctrlShop = null;
				ReleaseMainData();

				
			}
			
			break;
		case 999:
			
			nScene = 1;
			this.saveVideoAd();
				returnState();
				this.ctrlOption = null;
				
				
			break;
		case 40:
			nScene = 1;
			if( def.bKidVersion == true )
			{
				
			}
			else
			{
				bLogin = false;
			}
			TStoreInAppManager.Instance.GP_Logout();
			break;
		case 190:
			nScene = 1; 
				if( def.bKidVersion == true )
				{
					
				}
				else
				{
					bLogin = false;
				}
				this.ctrlOption = null;
				returnState();
				callState (GAMESTATE_TITLE, true);
				this.ctrlMainMenu = null;
				this.ctrlArchivementMenu = null;
				this.ctrlShop = null;
				ReleaseMainData();
				
				break;
		case 10:
		case 30:
			nScene = 1; 
			callState (GAMESTATE_MAIN_MENU, true);
			this.ctrlOption = null;
			break;
		}	
	}
	/// <summary>
	/// Name input. Scene 999 accepts a non-empty name. When purchased turns exist the change costs
	/// ten turns, all free turns first and the rest from purchased; for example, 3 free and 20
	/// bought spend 3 and 7. The name is saved and sent, photos released, and from the options
	/// screen the player returns to the title.
	/// </summary>
	private void gameIdInput() {
		
		
        switch (nScene)
        {
            case 0:
                focusingCtrl(new CtrlIDInput());
				if (this.imgMyPhotoTexture2D != null && this.imgPopupMyPhoto == null) {
					this.setMyPopupPhoto( null , 120, 120 );
				}
                nScene = 1;
                break;

            case 1:
                break;


			case 10: 
				nScene = 1;
				break;
			case 11: 
				nScene = 1; 
				if ( MainApp.getInstance.strIDText != "" ) {
					TStoreInAppManager.Instance.InitActivity();
				}else {
					if (Locale.isKorea() == true) {
						strRData[0] = def.getString(defText.Type.ID_NOT_INPUT_ERROR);
					}else{
						strRData[0] = def.getString(defText.Type.ID_NOT_INPUT_ERROR);
						
					}
					LoadQuestion(300, 1);
				}
				break;
			case 12: 
				nScene = 1;


				if (this.imgPopupMyPhoto != null) {
					this.imgPopupMyPhoto.destroy();
					this.imgPopupMyPhoto = null;

					returnState();
				}
				break;
				
			case 20: 
				nScene = 1;
				if (isKeyboardShow == false) {
					isKeyboardShow = true;
					MainApp.getInstance.strIDText = "";
				}
				break;
        		case 888:
			nScene = 1;

			if (this.imgPopupMyPhoto != null) {
				this.imgPopupMyPhoto.destroy();
				this.imgPopupMyPhoto = null;
			}
			MainApp.getInstance.strIDText = "";
			returnState ();
			break;
			case 999 :
				nScene = 1;
				
				if ( MainApp.getInstance.strIDText == "" ) {

					if (Locale.isKorea() == true) {
						strRData[0] = def.getString(defText.Type.ID_NOT_INPUT_ERROR);
					}else{
						strRData[0] = def.getString(defText.Type.ID_NOT_INPUT_ERROR);
						
					}
					LoadQuestion(300, 1);
				}else {
					if ( def.getProtectData(nCloverCount2) > 0)  {
						long temp = 10;
						if (temp > 0) {
							long one = def.getProtectData (nCloverCount);
							UseTurn (JOB.START_GAME, (int)one);
							nCloverCount -= def.protectData (one);
							temp = Math.Min(temp - one, def.getProtectData(nCloverCount2));
							nCloverCount2 -= def.protectData (temp);
							MainApp.my.Purchased -= (int)(temp);
							UpdatePurchased ( (int)(-1 * temp) );
							saveConfiguration();
						} 

						MainApp.getInstance.strUserName = MainApp.getInstance.strIDText;
						MainApp.getInstance.saveGameData();
						MainApp.getInstance.UpdateName();
						
					}else{
						MainApp.getInstance.strUserName = MainApp.getInstance.strIDText;
						MainApp.getInstance.saveGameData();
						MainApp.getInstance.UpdateName();
					}
					ReleaseMyPhoto();
					
					if (this.imgPopupMyPhoto != null) {
						this.imgPopupMyPhoto.destroy();
						this.imgPopupMyPhoto = null;
					}
					
					returnState();
					
					
					if (nGameState == GAMESTATE_OPTION) {
						this.ctrlOption = null;
						returnState();
						callState (GAMESTATE_TITLE, true);
						this.ctrlMainMenu = null;
						this.ctrlShop = null;
						this.ctrlArchivementMenu = null;
						ReleaseMainData();
						
					}
				}
				break;
			}	
		}
	
	
	
	/// <summary>
	/// Stage picker. A tap raises 11 to 20, which becomes 111 to 120 on the next frame, and that
	/// picks stage 1 to 10 (scene minus 110). Stage 1 is free; other stages charge one turn before
	/// the single game opens.
	/// </summary>
	private void gameSinglePopup() {
		
		
		
		switch (nScene)
		{
		case 0:
			focusingCtrl (new CtrlStageSelect ());
			nScene = 1;
			break;
		case 1:
			break;
		case 11: 
		case 12: 
		case 13: 
		case 14: 
		case 15: 
		case 16: 
		case 17: 
		case 18: 
		case 19: 
		case 20: 
			nScene += 100;
			break;
		case 111:
		case 112:
		case 113:
		case 114:
		case 115:
		case 116:
		case 117:
		case 118:
		case 119:
		case 120:
			StageInfo.getInstance.SetNowStage (nScene - 110);
			
			nScene = 1;
			returnState();
			if ( StageInfo.getInstance.GetNowStage() != 1 ) {
				this._startGame(0,1,true,false);
			}
			callState (GAMESTATE_SELECT_STAGE, true);
			
			if(ctrlMainMenu != null){
				ctrlMainMenu  = null;
			}
			if (ctrlArchivementMenu != null) {
				ctrlArchivementMenu = null;
			}
			if (ctrlShop != null) {
				ctrlShop = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
		case 999: 
			returnState();
			break;
		}
	}
	
	/// <summary>
	/// Daily bonus screen. Its close scene 999 removes the title effect and opens the main menu.
	/// </summary>
	private void gameSlotMachine() {
		switch (nScene) {
		case 0:
			focusingCtrl(new CtrlDayBonus());
			nScene = 1;
			break;
		case 1:
			break;
		case 999 :
			returnState();
			if (TitleFireEff != null) {
				TitleFireEff.destroy();
				TitleFireEff = null;
			}
			callState (GAMESTATE_MAIN_MENU, true);
			break;
		}
	}
	/// <summary>
	/// Empties the shared error builders before CreateServerDialog appends new text.
	/// </summary>
	public static void strErrMsgClear()
	{
		int nErrMsgLen = strErrMsg.Length;
		strErrMsg.Remove (0 , nErrMsgLen);
	}
	public static void strErrSubjectClear()
	{
		int nErrSubjectLen = strErrSubject.Length;
		strErrSubject.Remove (0 , nErrSubjectLen);
	}
	
	/// <summary>
	/// Both result handlers wrap the returned point text between two fixed strings in one popup.
	/// </summary>
	public void MeTapsResult ( string strReturn ) {
		strRData[0] = def.getString(defText.Type.INFO_TAP_COININFO1) + strReturn + def.getString(defText.Type.INFO_TAP_COININFO2);
		LoadQuestion(460, 1);
	}
	
	public void TapJoyResult ( string strReturn ) {
		strRData[0] = def.getString(defText.Type.INFO_TAP_COININFO1) + strReturn + def.getString(defText.Type.INFO_TAP_COININFO2);
		LoadQuestion(460, 1);
	}
	
	/// <summary>
	/// Acts only while the matching popup (5000) is open. The declining name is kept, and 5001
	/// cancels the search before 5002 shows the notice.
	/// </summary>
	public void GoogleJoinCancel ( string strMsg) {

		if( nQScene == 5000 )
		{
			PacketSyncInfo.getInstance.setCancelUserName(strMsg);
			nScene = 5001;
		}else{
		}
	}
	/// <summary>
	/// Ignored while any game controller exists.
	/// </summary>
	public void GooglePlusInvited ( string strMsg) {
		if( ctrlNetworkGame == null && ctrlSingleGame == null )
		{
			strRData[0] = strMsg + def.getString(defText.Type.GOOGLE_PLUS_INVITING);
			strRData2[0] =  def.getString(defText.Type.GOOGLE_PLUS_INVITED);
			LoadQuestion(800, 801);
		}
	}

	/// <summary>
	/// The text -1 means no specific opponent: the invited id is cleared and an open search starts
	/// through scene 131. Any other id is looked up first.
	/// </summary>
	public void  GoogleMakeRoom(string strTargetID ) {
		ShowWait(false);
		if(strTargetID.CompareTo("-1") == 0 )
		{
			PacketSyncInfo.getInstance.InitgpOtherRid();
			PacketSyncInfo.getInstance.setPopUpShow( false );
			nScene = 131;
		}else{
			UpdateGetGooglePlusRID ( strTargetID, true ) ;
		}
	}

	public void  GoogleJoinedCancelRoom() {

		ShowWait(false);
		nScene = 133;
	}

	public void  GoogleJoinRoom(string strTargetID ) {
		UpdateGetGooglePlusRID ( strTargetID , false) ;
	}
	/// <summary>
	/// Acts only on the title. On success it stores the login id as the player id along with name
	/// and image, then scene 70 connects. On failure the title goes back to idle.
	/// </summary>
	public void GooglePlusLogin (bool bSuccess) {
		ShowWait(false);
		if (bSuccess) {
			if (nGameState == GAMESTATE_TITLE) {
				
				 PacketSyncInfo.getInstance.setgpid ( TStoreInAppManager.Instance.GP_GetGoogleMyID() );
				if (def.bKidVersion == true) {
						my.UUID = PacketSyncInfo.getInstance.getgpid();
				} else {
						my.UUID = PacketSyncInfo.getInstance.getgpid();
				}
				 PacketSyncInfo.getInstance.setgpName(TStoreInAppManager.Instance.GP_GetGoogleMyName().Trim());
				 PacketSyncInfo.getInstance.setgpImgURL (TStoreInAppManager.Instance.GP_GetGoogleMyImgURL());
				 StageInfo.getInstance.SetMyID( PacketSyncInfo.getInstance.getgpName() );
				 nScene = 70;
				
			}
		}else if (nGameState == GAMESTATE_TITLE) {
			nScene = 1;
		}
	}
	public void GooglePlusLogOut() {
		
		if (this.ctrlOption != null) {
			nScene = 190;
		}
	}
	/// <summary>
	/// Grants five purchased turns once, guarded by IsFBReward.
	/// </summary>
	public void FB_reward() {
		int nCount = 5;

		if (PacketSyncInfo.getInstance.IsFBReward () == false) {
			PacketSyncInfo.getInstance.setFBReward(true);
			MainApp.my.Purchased += nCount;
			UpdatePurchased ( nCount );
			MainApp.getInstance.nCloverCount2 += def.protectData (nCount);
			MainApp.getInstance.saveConfiguration();
			TStoreInAppManager.Instance.showSimpleDialog(def.getString(defText.Type.FB_REWARD));
		}
	}

	/// <summary>
	/// Adds the earned points as purchased turns locally and on the server, then saves.
	/// </summary>
	public void TapJoyEarn (int nTapPoint) {
		MainApp.my.Purchased += nTapPoint ;
		UpdatePurchased ( nTapPoint );
		MainApp.getInstance.nCloverCount2 += def.protectData (nTapPoint);
		MainApp.getInstance.saveConfiguration();
	}

	/// <summary>
	/// Scene 10 starts an invitation when turns and stage allow, and 11 calls
	/// GP_MultiInvitedMessage. Each returns to the previous state.
	/// </summary>
	private void gameGooglePopup() {
		
		
		
		switch (nScene)
		{
		case 0:
			focusingCtrl (new CtrlGooglePopup ());
			nScene = 1;
			break;
		case 1:
			break;
		case 10 :
			
			nScene = 1;
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				if (ctrlShop != null) {
					Debug.Log("gameGooglePopup ctrlShop not null NetworkPlay Touch!!!");
					strRData [0] = def.getString (defText.Type.SPADE_NOT_IN);
					LoadQuestion (920, 1);
				}else {
					if( Locale.isKorea() == true )
					{
						strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
					}else{
						strRData [0] = def.getString (defText.Type.SPADE_NOT_IN_SHOP);
					}
					LoadQuestion (310, 2000);
				}

			}else if (StageInfo.getInstance.GetStage() < 2) {
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else {
				if ( TStoreInAppManager.Instance.GP_IsLogin() ) {
					MainApp.getInstance.ShowWait(true);
					TStoreInAppManager.Instance.GP_MultiInviteUser();
				}
			}
			
			returnState();
			break;
			
		case 11 :
			nScene = 1;
			
			if ( TStoreInAppManager.Instance.GP_IsLogin() ) { 
				TStoreInAppManager.Instance.GP_MultiInvitedMessage();
			}else {
				
			}
			
			returnState();
			break;
		case 2000:
			nScene = 1;
			if (nParam == 0) {
				nScene = 1; 
				returnState ();
				PacketSyncInfo.getInstance.setSpadeShop(true);
				callState (GAMESTATE_SHOP, true);
				if (ctrlArchivementMenu != null) {
					ctrlArchivementMenu = null;
				}
				if (ctrlMainMenu != null) {
					ctrlMainMenu = null;
				}
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
			}else {
				
			}
			break;
		case 999 :
			returnState();
			break;
		}
	}
	
	
	
	/// <summary>
	/// Shop. Scene 0 always rebuilds the shop control and status sprites. Purchase choices set the
	/// in-app item (82/83 give 0/1, 84/85 give 2/3, 86 gives 4) and open confirm popup 410, which
	/// SystemQWindow turns into MakeMoney.
	/// </summary>
	private void gameShop() {
		
		switch (nScene) {
		case 0:
			EnterLobby();


			nScene = 1;
			
			setBackGroundImage(ATLAS_BACKIMAGE,"back",false).draw (def.PAD_L,0).setZ(150.0f);

			TStoreInAppManager.Instance.ShowChartboost();
			
			if( (PacketSyncInfo.getInstance.IsChangeFB() == true) ||
			    (TStoreInAppManager.Instance.FB_IsLogin() == true ) || 
			    (TStoreInAppManager.Instance.FB_GetState() == 0 )
			    ) {
					PacketSyncInfo.getInstance.setFbData(false);
					PacketSyncInfo.getInstance.setChangeFB( false );
				ReleaseMyPhoto();
				if (this.ctrlShop != null) {
					unfocusingCtrl();
					this.ctrlShop = null;
				}
				freeSeedStatus();
			} 
			
			if (this.ctrlShop != null) {
				unfocusingCtrl();
				this.ctrlShop = null;
			}
			freeSeedStatus();

			if ( ctrlShop != null ) {
				ctrlShop = null;
			}
			if (this.ctrlShop == null) {
				this.ctrlShop = new CtrlShop();
				 
				focusingCtrl(this.ctrlShop);
				nScene = 1;
			}
			
		 	Ctrl.theSoundMgr.playBG(SoundManager.BGM_LOGO);
			
			this.ReleaseOtherPhoto();
			if (this.imgMyPhotoTexture2D != null && this.imgMyPhoto == null) {
				this.setMyPhoto( null , 134, 138 );
			}
			PacketSyncInfo.getInstance.setAiMode(false);
			break;
		case 77788: 
			nScene = 1;
			if (this.ctrlNetworkGame != null) 
			{
				this._startGame(0,1,true,true);
				this.ctrlNetworkGame.ReAiMode();
			}
			break;
		case 7777:
			nScene = 1 ;
			_startGame(0,1,true,true);
			callState (GAMESTATE_NETWORK_IN_GAME, true);
			
			if (ctrlShop != null) {
				ctrlShop = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
		case 2:
			nScene = 1;
			break;
		case 1:
			drawSeedShopStatus();
			if (imgMyPhoto != null) {
				if (ImageLoadingFont != null) {
					ImageLoadingFont.destroy();
					ImageLoadingFont = null;
				}
				imgMyPhoto.draw(732, 142);
			} else {
				if (ImageLoadingFont == null) {
					ImageLoadingFont = new MSFont("");
					ImageLoadingFont.setScale(new Vector2(1.5f, 1.5f));
					ImageLoadingFont.setColor(0xFFFFFFFF);
				}
				if (MainApp.getInstance.m_bMyImageDownLoading == true && ImageLoadingFont != null) {
					
					nT = Time.deltaTime;
					NowTime += nT;
					if (NowTime > 0.2f) 	
					{
						NowTime = 0;
						nLodingToggle++;
					}
					if( nLodingToggle >= 4 )
					{
						nLodingToggle = 0;
					}
					switch ( nLodingToggle ) {
					case 0: ImageLoadingFont.drawString("Loading.",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 1: ImageLoadingFont.drawString("Loading..",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 2: ImageLoadingFont.drawString("Loading...",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					case 3: ImageLoadingFont.drawString("Loading....",GameManager.ASW - 270,246, exPlane.Anchor.MidLeft).setZ(Image2D.depth); break;
					}
					
				}
			}
			break;
		case 10:
			nScene = 1;

			callState (GAMESTATE_OPTION, false); 

			Debug.Log ("Option Touch");
			break;
			
		case 20:
			nScene = 1;
			
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				strRData [0] = def.getString (defText.Type.SPADE_NOT_IN);
				LoadQuestion (920, 1);
			}else {
				if( ctrlMainMenu == null  && ctrlShop == null && ctrlArchivementMenu != null )
				{
				}				

				callState (GAMESTATE_IN_GAME_POPUP, false); 
				
			}
			break;
	case 720:
			nScene = 1; 
			TStoreInAppManager.Instance.OpenReview();
			break;
		  
		case 740:
			nScene = 1;
			strRData[0] = def.getString(defText.Type.GAME_URL_COPY_TEXT);
			LoadQuestion(470, 741);
			break;
		case 741:
			nScene = 1; 
			if (nParam == 0 ) {
				TStoreInAppManager.Instance.copy2Clipboard(my.UUID);
				TStoreInAppManager.Instance.showSimpleDialog(def.getString(defText.Type.COPY_APPSTORE_RINK));
			}
			break;
		case 1980:
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.MY_INSTALL_TEXT);
			LoadQuestion(460, 1981);
			break;
		case 1981:
			nScene = 1; 
			MainApp.getInstance.nDiamondCount += 100;
			MainApp.getInstance.UpdateDollar(100);
			break;
		case 1990:
			nScene = 1; 
			strFontNameClear ();
			strFontNameBuilder.Append (string.Format (def.getString (defText.Type.FRIEND_INSTALL_TEXT),50 *  MainApp.getInstance.nInviteFriendCount) );
			strRData[0] = strFontNameBuilder.ToString();
			LoadQuestion(460, 1991);
			break;
		case 1991:
			nScene = 1; 
			MainApp.getInstance.nDiamondCount += 50 *  MainApp.getInstance.nInviteFriendCount;
			MainApp.getInstance.UpdateDollar(50 *  MainApp.getInstance.nInviteFriendCount);
			MainApp.getInstance.InitFriendInstallUpdate();
			break;
			
		case 30:
			Debug.Log(" VS Mode 30 Touch!!!");
			nScene = 1;
			
			break;
		case 40:
			nScene = 1;

			break;
		case 50:
			nScene = 1;
			Debug.Log(" NetworkPlay Touch!!!");
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				strRData [0] = def.getString (defText.Type.SPADE_NOT_IN);
				LoadQuestion (920, 1);
			}else if (StageInfo.getInstance.GetStage() < 2) {
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else {
				if ( TStoreInAppManager.Instance.GP_IsLogin() ) {
					MainApp.getInstance.ShowWait(true);
					TStoreInAppManager.Instance.GP_MultiInviteUser();
				}
			}
			
			break;

		case 252 :
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			callState (GAMESTATE_GOOGLE_POPUP, false); 
			
			break;
		case 70:
			nScene = 1;
			Debug.Log(" NetworkPlay Touch!!!");
			if (def.getProtectData (nCloverCount)+def.getProtectData (nCloverCount2) == 0) {
				strRData [0] = def.getString (defText.Type.SPADE_NOT_IN);
				LoadQuestion (920, 1);
			}else if (StageInfo.getInstance.GetStage() < 2) {
				strRData [0] = def.getString (defText.Type.NETWORK_GAME_LIMIT);
				LoadQuestion (370, 1);
			}else if( PacketSyncInfo.getInstance.IsPopUpShow() == false )
			{
				PacketSyncInfo.getInstance.setPopUpShow(true);


				int nAi = UnityEngine.Random.Range ( 0,20 ) ;
				if ( nAi == 20 )
				{
					nAi = 19;
				}
				PacketSyncInfo.getInstance.setAiIndex ( nAi );
				MainJob.Enqueue(JOB.FIND_MATCH);
				if( Locale.isKorea() == true )
				{
					strRData[0] =  def.getString(defText.Type.DLG_MATCH);
				}else{
					strRData[0] =  def.getString(defText.Type.DLG_MATCH);
				}
				nFMTimes = 0;
				InitNetMsgs();
				LoadQuestion(5000, 1);
			}
			
			break;
		case 180:
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			TStoreInAppManager.Instance.GP_ReaderBoard(MainApp.getInstance.nDiamondCount);
			break;
		case 190:
			nScene = 1; 
			if (isGuest()) {
				break;
			}
			TStoreInAppManager.Instance.GP_Achievement();
			break;
		case 80: 
			nScene = 1; 
			callState ( GAMESTATE_MAIN_MENU , true);
			
			
			
			if (ctrlShop != null) {
				ctrlShop = null;
			}
			this.ReleaseMainData();
			if( imgMyPhoto != null )
			{
				imgMyPhoto.destroy();
				imgMyPhoto = null;
			}
			break;
		case 82:
		case 83:

			

			PacketSyncInfo.getInstance.setInAppItem(nScene-82);

			nScene = 1; 
			strRData[0] = string.Format(def.getString(defText.Type.BUY_SPADE_MSG),def.nInappNumer[PacketSyncInfo.getInstance.getInAppItem()]);
			LoadQuestion(410, 1);
			break;
		case 84:
		case 85:
			

			PacketSyncInfo.getInstance.setInAppItem(nScene-84+2);

			nScene = 1; 
			strRData[0] = string.Format(def.getString(defText.Type.BUY_CHIP_MSG),def.nInappNumer[PacketSyncInfo.getInstance.getInAppItem()]);
			LoadQuestion(410, 1);
			break;
		case 86:
			

			nScene = 1; 
			Debug.Log("86 case");
			PacketSyncInfo.getInstance.setInAppItem(4);
			strRData[0] = def.getString(defText.Type.BUY_ADFREE);
			LoadQuestion(410, 1);
			break;
		// Scenes 91 to 94 buy card sets 1 to 4 for 1000 diamonds each after a confirm in 95 to 98.
		// The diamonds are taken, the set is marked owned and selected, and the shop is refreshed.
		case 91 :
			nScene = 1;
			if (def.bKidVersion == true ) {
				nCardPrice = 1000;
			} else {
				nCardPrice = 1000;
			}
			if (MainApp.getInstance.nDiamondCount < nCardPrice)
			{
				strRData [0] = def.getString (defText.Type.CHIP_NOT_IN);
				LoadQuestion (940,1);
			} else {
				strRData[0] =  def.getString(defText.Type.SELECT_CARD_BUY_MSG1) + "\n" + def.getString(defText.Type.SELECT_CARD_BUY_MSG2);
				LoadQuestion(930,95);
			}

			break;
		case 95:
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				if (def.bKidVersion == true ) {
					nCardPrice = 1000;
				} else {
					nCardPrice = 1000;
				}
				MainApp.getInstance.nDiamondCount -= nCardPrice;
				MainApp.getInstance.UpdateDollar(nCardPrice * -1);
				PacketSyncInfo.getInstance.m_nHaveItem[0] = 1;
				MainApp.getInstance.nCardKind = 1;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 92:
			nScene = 1;
			if (def.bKidVersion == true ) {
				nCardPrice = 1000;
			} else {
				nCardPrice = 1000;
			}
			if (MainApp.getInstance.nDiamondCount < nCardPrice)
			{
				strRData [0] = def.getString (defText.Type.CHIP_NOT_IN);
				LoadQuestion (940,1);
			} else {
				strRData[0] =  def.getString(defText.Type.SELECT_CARD_BUY_MSG1) + "\n" + def.getString(defText.Type.SELECT_CARD_BUY_MSG2);
				LoadQuestion(930,96);
			}
			break;
		case 96:
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				if (def.bKidVersion == true ) {
					nCardPrice = 1000;
				} else {
					nCardPrice = 1000;
				}
				MainApp.getInstance.nDiamondCount -= nCardPrice;
				MainApp.getInstance.UpdateDollar(nCardPrice * -1);
				PacketSyncInfo.getInstance.m_nHaveItem[1] = 1;
				MainApp.getInstance.nCardKind = 2;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 93:
			nScene = 1;
			if (def.bKidVersion == true ) {
				nCardPrice = 1000;
			} else {
				nCardPrice = 1000;
			}
			if (MainApp.getInstance.nDiamondCount < nCardPrice)
			{
				strRData [0] = def.getString (defText.Type.CHIP_NOT_IN);
				LoadQuestion (940,1);
			} else {
				strRData[0] =  def.getString(defText.Type.SELECT_CARD_BUY_MSG1) + "\n" + def.getString(defText.Type.SELECT_CARD_BUY_MSG2);
				LoadQuestion(930,97);
			}
			break;
		case 97:
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				if (def.bKidVersion == true ) {
					nCardPrice = 1000;
				} else {
					nCardPrice = 1000;
				}
				MainApp.getInstance.nDiamondCount -= nCardPrice;
				MainApp.getInstance.UpdateDollar(nCardPrice * -1);
				PacketSyncInfo.getInstance.m_nHaveItem[2] = 1;
				MainApp.getInstance.nCardKind = 3;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 94:
			nScene = 1;
			if (def.bKidVersion == true ) {
				nCardPrice = 1000;
			} else {
				nCardPrice = 1000;
			}
			if (MainApp.getInstance.nDiamondCount < nCardPrice )
			{
				strRData [0] = def.getString (defText.Type.CHIP_NOT_IN);
				LoadQuestion (940,1);
			} else {
				strRData[0] =  def.getString(defText.Type.SELECT_CARD_BUY_MSG1) + "\n" + def.getString(defText.Type.SELECT_CARD_BUY_MSG2);
				LoadQuestion(930,98);
			}
			break;
		case 98:
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				if (def.bKidVersion == true ) {
					nCardPrice = 1000;
				} else {
					nCardPrice = 1000;
				}
				MainApp.getInstance.nDiamondCount -= nCardPrice;
				MainApp.getInstance.UpdateDollar(nCardPrice * -1);
				PacketSyncInfo.getInstance.m_nHaveItem[3] = 1;
				MainApp.getInstance.nCardKind = 4;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		// Scenes 101 to 104 select an owned set through 111 to 114, and 117/118 switch back to the
		// default set 0.
		case 101 : 
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.SELECT_CARD_USE_MSG1)  + "\n" +  def.getString(defText.Type.SELECT_CARD_USE_MSG2);
			LoadQuestion(930,111);
			break;
		case 111 : 
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				MainApp.getInstance.nCardKind = 1;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 102 : 
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.SELECT_CARD_USE_MSG1)  + "\n" +  def.getString(defText.Type.SELECT_CARD_USE_MSG2);
			LoadQuestion(930,112);
			break;
		case 112 : 
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				MainApp.getInstance.nCardKind = 2;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 103 : 
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.SELECT_CARD_USE_MSG1)  + "\n" +  def.getString(defText.Type.SELECT_CARD_USE_MSG2);
			LoadQuestion(930,113);
			break;
		case 113 : 
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				MainApp.getInstance.nCardKind = 3;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 104 : 
			nScene = 1; 
			strRData[0] = def.getString(defText.Type.SELECT_CARD_USE_MSG1)  +  "\n" + def.getString(defText.Type.SELECT_CARD_USE_MSG2);
			LoadQuestion(930,114);
			break;
		case 114 : 
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				MainApp.getInstance.nCardKind = 4;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		// Scenes 107 and 127 play a full ad. 127 marks it for the diamond reward that
		// CompleteFullAd gives when bKidVersion is set.
		case 107: 
			nScene = 1;
			ShowWait(true);
			PacketSyncInfo.getInstance.SetKidDiaRewardCheck ( false );
			TStoreInAppManager.Instance.ShowViewFullAd();
			break;
		case 127:
			nScene = 1;
			ShowWait(true);
			PacketSyncInfo.getInstance.SetKidDiaRewardCheck ( true );
			TStoreInAppManager.Instance.ShowViewFullAd();
			break;
		case 117:
			nScene = 1; 
			Debug.Log("case 117");
			strRData[0] = def.getString(defText.Type.DEFAULT_CARD);
			LoadQuestion(930,118);
			break;
		case 118 : 
			nScene = 1; 
			if (nParam == 0 ) {
				closePopup();
			}else if (nParam == 1) {
				MainApp.getInstance.nCardKind = 0;
				MainApp.getInstance.UpdateCardKind();
				ctrlShop.ShopPrepare ();
			}
			break;
		case 2000:
			if (nParam == 0) {
				nScene = 1; 
				
				PacketSyncInfo.getInstance.setSpadeShop(true);
				callState (GAMESTATE_SHOP, true);
				if (ctrlShop != null) {
					ctrlShop = null;
				}
				this.ReleaseMainData();
				if( imgMyPhoto != null )
				{
					imgMyPhoto.destroy();
					imgMyPhoto = null;
				}
			}else {
				
			}
			nScene = 1;
			break;
		}
	}

	/// <summary>
	/// Moves to room -888 and starts an in-app purchase. The spinner stays until the purchase
	/// result arrives.
	/// </summary>
	public void MakeMoney ( int nItemType ) {
		net.EnterRoom(-888, null);
		TStoreInAppManager.Instance.MakeMoney(nItemType);
		ShowWait(true);
	}
	/// <summary>
	/// Creates the spinner once and restarts it if it stopped; hiding destroys it.
	/// </summary>
	public void ShowWait( bool bShow ) {
		m_bShow = bShow;
		if( bShow == true )
		{
			if( DeckAlarm == null )
			{
				DeckAlarm = new EffectParticle ( "loading" );
				DeckAlarm.setPosition ((GameManager.cx + def.PAD_L), GameManager.cy);
				DeckAlarm.play(true);
			}else if( DeckAlarm.isPlay() == false )
			{
				DeckAlarm.play(false);
			}
		}else{

			if( DeckAlarm != null )
			{
				DeckAlarm.destroy();
				DeckAlarm = null;
			}
		}
	}

	/// <summary>
	/// Reward for a finished full ad: five diamonds when bKidVersion and the reward flag are set,
	/// otherwise one purchased turn.
	/// </summary>
	public void CompleteFullAd() {
		if (def.bKidVersion == true) {
			if (PacketSyncInfo.getInstance.IsKidDiaRewardCheck () == true) {
				MainApp.getInstance.nDiamondCount += 5 ;
				MainApp.getInstance.UpdateDollar ( 5 );
				MainApp.getInstance.saveGameData();
			} else {
				MainApp.getInstance.nCloverCount2 += def.protectData (1);
				MainApp.my.Purchased += 1 ;
				UpdatePurchased ( 1 );
				MainApp.getInstance.saveConfiguration();
			}
		} else {
			MainApp.getInstance.nCloverCount2 += def.protectData (1);
			MainApp.my.Purchased += 1 ;
			UpdatePurchased ( 1 );
			MainApp.getInstance.saveConfiguration();
		}
	}

	public void SimplePopup( int nType ) {


		if (nType == 53) {

			nScene = 20053;
		}else if (nType == 54) {

			nScene = 20054;
		}
	}
	/// <summary>
	/// Purchase result. The string is an item index and is negative on failure; int.Parse throws on
	/// non-numbers. Items 0 and 1 add purchased turns, 4 reports a zero diamond change, and others
	/// add diamonds, with counts taken from def.nInappNumer. Either way the lobby is entered, the
	/// spinner and popup close, and the in-app flag clears.
	/// </summary>
	public void dighehsqjfdjTek(string strReturn) {
		net.EnterRoom(0, null);
		int nInappItem = int.Parse(strReturn);

		if ( nInappItem >= 0 ) {
			ShowWait(false);
			if (nInappItem < 2)  {
				MainApp.my.Purchased += def.nInappNumer[nInappItem] ;
				MainApp.getInstance.nCloverCount2 += def.protectData (def.nInappNumer [nInappItem]);
				UpdatePurchased ( def.nInappNumer [nInappItem] );
				MainApp.getInstance.saveConfiguration();
				

			}else if (nInappItem == 4 ) {

				UpdateDollar (0);
			}else {
				MainApp.getInstance.nDiamondCount+= def.nInappNumer [nInappItem];
				UpdateDollar ( def.nInappNumer [nInappItem] );
				MainApp.getInstance.saveGameData();
			}
			
			

			if (nPopupState == PROMPT_QUESTION) {
				closePopup();
			}
		}else {
			ShowWait(false);
			if (nPopupState == PROMPT_QUESTION) {
				closePopup();
			}
		}
		PacketSyncInfo.getInstance.setInAppProcess ( false );
	}

	
	/// <summary>
	/// Scene 10 pauses and opens state 100; scene 20 drops the controller and opens the result.
	/// </summary>
	private void gameMain()
	{
		switch (this.nScene)
		{
		case 0:
			if (this.focusedCtrl == null)
			{
				focusingCtrl(this.ctrlGameMain = new CtrlGameMain());
			}
			
			if (this.bRetry)
			{
				this.ctrlGameMain.retry();
				this.bRetry = false;
			}
			this.nScene = 1;
			break;
		case 1:
			break;
			
		case 10:
			this.nScene = 1;
			
			this.ctrlGameMain.pause();
			callState(100, false);
			break;
		case 20:
			this.nScene = 1;
			this.ctrlGameMain = null;
			callState(GAMESTATE_GAME_RESULT, true);
			break;
		}
	}

	/// <summary>
	/// Scene 999 pops two states to leave both the result and the game.
	/// </summary>
	private void gameResult()
	{
		switch (nScene)
		{
		case 0:
			Graphics2D.release();
			
			setBackGroundImage(ATLAS_BACKIMAGE,"menu_back",true);
			
			focusingCtrl(new CtrlGameResult());
			nScene = 1;
			break;
		case 1:
			break;
		case 100:
			nScene = 1;
			
			setBackGroundImage(ATLAS_BACKIMAGE,"game_back",true);
			
			Graphics2D.release();
			returnState();
			break;
		case 999:
			for (int i = 0; i < 2; i++) {
				returnState();
			}
			break;
		}
	}

	/// <summary>
	/// Scene 100 leaves the game by popping two states, 110 retries, and 999 resumes.
	/// </summary>
	private void popupPause()
	{
		switch (nScene)
		{
		case 0:
			focusingCtrl(new CtrlPopupPause());
			nScene = 1;
			break;
		case 1:
			break;
		case 100:
			ctrlGameMain = null;
			for (int i = 0; i < 2; i++) {
				returnState();
			}
			setBackGroundImage(ATLAS_BACKIMAGE,"menu_back",true);
			break;
		case 110:
			bRetry = true;
			returnState();
			break;
		case 999:
			ctrlGameMain.resume();
			returnState();
			break;
		}
	}
	
	
	/// <summary>
	/// Opens a question popup. Text file fn is opened, nQScene picks its scene, and _nNextScene is
	/// where closing leads.
	/// </summary>
	public void LoadQuestion(int nQScene, int fn, int _nNextScene)
	{
		nPopupState = PROMPT_QUESTION;
		this.nQScene = nQScene;

		Ctrl.theText.open (fn.ToString ());
		nNextScene = _nNextScene;
		nLastState = -1;
	}
	/// <summary>
	/// Uses text file 0.
	/// </summary>
	public void LoadQuestion(int nQScene, int _nNextScene)
	{
		if (ctrlMainMenu == null && ctrlShop == null  && ctrlArchivementMenu != null )
		{
		} 

		LoadQuestion(nQScene, 0, _nNextScene);

	}
	
	/// <summary>
	/// Runs the open popup by its own nScene. 0 builds the text box when no animation runs and
	/// resets the timer, and 1 updates timed texts. 2, reached by a tap, reads the selection into
	/// nParam and closes. The remaining values are forced closes that jump to a fixed scene.
	/// </summary>
	private void SystemQWindow()
	{
		switch (nScene) {
			case 0:
				if (nAniTicker == 0) {
					Ctrl.theText.readScene (nQScene);
					CtrlTextBox ctl = new CtrlTextBox();
					ctl.setNewText(Ctrl.theText, nQScene,strRData,strRData2);
					focusingCtrl(ctl);
					MatchingTimer = 0;
				} else {
					MatchingTimer = 0;
				}
				nScene++;
				break;
				
			case 1:
				// The match wait shows elapsed time with minutes first, so 75 seconds reads 01:15.
				if (nQScene >= 5000) {
				MatchingTimer += Time.deltaTime;
				
				int m =  Mathf.FloorToInt(MatchingTimer / 60);
				int s =  Mathf.FloorToInt(MatchingTimer - m*60);
				
				string str;
				
				if (Locale.isKorea() == true) {
					str =string.Format(strRData[0] + "\n                 {1:00}:{0:00}",  s,m);
				}else if (Locale.isChina() == true) {
					str =string.Format(strRData[0] + "\n{1:00}:{0:00}",  s,m);
				}else{ 
					str =string.Format(strRData[0] + "\n                 {1:00}:{0:00}",  s,m);
				}
				
				((CtrlTextBox) focusedCtrl).setText(str);
			}
			else if (nQScene == 330) {
				
				// The rematch offer counts down from 5 to 0 in the Korean locale.
				if (Locale.isKorea() == true) {
					MatchingTimer += Time.deltaTime;
					int m = Mathf.FloorToInt(MatchingTimer / 60);
					int s = Mathf.FloorToInt(MatchingTimer - m*60);
					
					if (s > 5)
					{
						s = 5;
					}
					
					string str = "[" + StageInfo.getInstance.getOtherID() + "]" + def.getString(defText.Type.REMATCH_RECEIVE) + string.Format("({0}", 5 - s) + def.getString(defText.Type.REMATCH_RECEIVE_COUNT);
					((CtrlTextBox) focusedCtrl).setText(str);
				}
			}
			else if (nQScene == 340) {
				// The rematch wait gives up once the seconds pass 5 and leaves through scene 6000.
				MatchingTimer += Time.deltaTime;
				int m = Mathf.FloorToInt(MatchingTimer / 60);
				int s = Mathf.FloorToInt(MatchingTimer - m*60);
				if (s > 5) {
					this.nParam = -1;
					closeWatingPopup();
				}
			}
			
			break;
		case 3999:
			this.nParam = -1;
			closeGameInDisconnectPopup();
			break;
		case 8989:
			this.nParam = -1;
			closeDisconnectPopup();
			break;
		case 1999:
			this.nParam = -1;
			closeWatingPopup();
			return;
		case 99000:
			closeNetAiModeNetworkIn(); 
			return;
		case 99900:
			closelaterNetworkIn2();
			return;
		case 9990:
			closelaterNetworkIn();
			return;
		// Scene 5001 cancels the search by returning to the lobby with OnCancelRoom, then 5002
		// shows who declined.
		case 5001 :
			nScene = 1; 
			if (nQScene == 5000 && CtrlNetworkGame.m_bGameStart == false )
			{
				nFMTimes = 0;
				JobClear();
				net.EnterRoom(0, new csNetwork.OnNetwork_EnterRoom(OnCancelRoom));
				closePopup();
				PacketSyncInfo.getInstance.setPopUpShow( false );
				nScene = 5002;
			}
			break;
		case 2 :
			nScene = 1;  
			if (nQScene == 340 ||
			    nQScene == 410 ||
			    nQScene == 5000||
			    nQScene == 450
			    ) {
				// For popup 410, answer 1 starts buying the chosen in-app item and leaves the
				// popup open until the result.
				if (nQScene == 410) {
					this.nParam = this.focusedCtrl.nSelected;
					if (this.nParam == 0) {
						closePopup();
					} else if (this.nParam == 1) {
						PacketSyncInfo.getInstance.setInAppProcess ( true );

						MainApp.getInstance.MakeMoney(PacketSyncInfo.getInstance.getInAppItem());

					}
					
				}else  if (nQScene == 5000) {
					// For popup 5000, answer 0 cancels the search unless a game already started;
					// answer 1 just closes.
					this.nParam = this.focusedCtrl.nSelected;
					if (this.nParam == 0) {
						
						if( CtrlNetworkGame.m_bGameStart == false )
						{
							nFMTimes = 0;
							JobClear();
							net.EnterRoom(0, new csNetwork.OnNetwork_EnterRoom(OnCancelRoom));
							closePopup();
							PacketSyncInfo.getInstance.setPopUpShow( false );
						}else{

						}
					}else if (this.nParam == 1) {
						closePopup();
						PacketSyncInfo.getInstance.setPopUpShow( false );
					}
				}else  if (nQScene == 450) {
					this.nParam = this.focusedCtrl.nSelected;
					if (this.nParam == 0) {
						closePopup();
					} else if (this.nParam == 1) {
						TStoreInAppManager.Instance.TapJoyLink();
						closePopup();
					} else if (this.nParam == 2) {
						TStoreInAppManager.Instance.MeTapsLink();
						closePopup();
					}
				}
			}else{
			this.nParam = this.focusedCtrl.nSelected;
			closePopup();
			}
			break;
		case 999:
			this.nParam = -1;
			closePopup();
			return;
			
		default:
			
			break;
		}
	}
	/// <summary>
	/// Closes the matching popup without going to nNextScene and goes straight to 7777.
	/// </summary>
	private void closelaterNetworkIn() {
		
		
		if (nPopupState == PROMPT_QUESTION) {
			nPopupState = NOPROMPT;
			unfocusingCtrl();
			nScene = 7777;
		}else {
		}
	}
	private void closeNetAiModeNetworkIn() {
		if ( this.ctrlNetworkGame != null ) 
		{
			this._startGame(0,1,true,true);
			this.ctrlNetworkGame.ReAiMode();
			Graphics2D.setZ(Image2D.depth);
			Graphics2D.setColor(0);
			Graphics2D.fillRect (def.PAD_L,0, GameManager.ASW, GameManager.ASH );
		}

	}
	private void closelaterNetworkIn2() {
		nScene = 7777;
	}
	/// <summary>
	/// Blacks out the screen under the popup, unfocuses the text box and jumps to the follow-up
	/// scene. It does nothing when no question popup is open.
	/// </summary>
	private void closePopup() {
		
		if (nPopupState == PROMPT_QUESTION) {
			Graphics2D.setColor(0);
			Graphics2D.fillRect (def.PAD_L,0, GameManager.ASW, GameManager.ASH );
			nPopupState = NOPROMPT;
			unfocusingCtrl();
			nScene = nNextScene;
		}else {
		}
	}
	
	private void closeGameInDisconnectPopup() {
		
		if (nPopupState == PROMPT_QUESTION) {
			nPopupState = NOPROMPT;
			unfocusingCtrl();
			nScene = 888;
		}else {
		}
	}
	private void closeDisconnectPopup() {
		
		if (nPopupState == PROMPT_QUESTION) {
			nPopupState = NOPROMPT;
			unfocusingCtrl();
			nScene = 2999;
		}else {
		}
	}
	/// <summary>
	/// Ends the wait and shows the spinner while scene 6000 leaves the room.
	/// </summary>
	private void closeWatingPopup() {
		
		if (nPopupState == PROMPT_QUESTION) {
			nPopupState = NOPROMPT;
			unfocusingCtrl();
			nScene = 6000;
		}else {
		}
		MainApp.getInstance.ShowWait(true);
		
	}
	
	/// <summary>
	/// Input reaches the focused control only while the screen is idle (scene 1 now and on the
	/// previous frame) and no spinner or purchase is running.
	/// </summary>
	public override bool onPressed(int px, int py){
		if (m_bShow) {
			return false;
		}
		if (PacketSyncInfo.getInstance.IsInAppProcess()) {
			return false;
		}
		if (nScene == 1 && nLastScene == 1)
		{
            if (this.focusedCtrl != null) {
				return this.focusedCtrl.onPressed(px, py);
			}

		}
        return false;
	}
	public override bool onDragged(int px, int py){
		if (m_bShow) {
			return false;
		}
		if (PacketSyncInfo.getInstance.IsInAppProcess()) {
			return false;
		}

		if (nScene == 1 && nLastScene == 1) {
			if (this.focusedCtrl != null) {
				return this.focusedCtrl.onDragged(px, py);
		  	}
		}
		return false;
	}
	/// <summary>
	/// A release the control does not take, on a screen without child controls, advances nScene by
	/// one, except on the title and logo. This is how popups reach their answer scene 2.
	/// </summary>
	public override bool onReleased(int px, int py) {
		if (m_bShow) {
			return false;
		}
		if (PacketSyncInfo.getInstance.IsInAppProcess()) {
			return false;
		}
		if (nGameState == GAMESTATE_LOGO) { 
			return false;
		}
		if (nScene == 1 && nLastScene == 1) {
			if (this.focusedCtrl != null && this.focusedCtrl.onReleased(px, py)) {
								return true;
		  	}
		  	
			if (this.focusedCtrl == null || this.focusedCtrl.child.Count <= 0) 
			{
				if (nGameState != GAMESTATE_TITLE) {
					nScene++;
				}
			}
			return true;
		}
		return false;
	
	}
	
	public enum DLG_TYPE { DLG_NETWORKFAIL = 0, DLG_MATCH = 1, DLG_MATCHFAIL = 2, DLG_RECOVERFAIL = 3, 
							DLG_SIMPLE_TEXT = 4, DLG_ACHIVEMENT = 5, DLG_INAPP_CONFIRM = 6 , DLG_INAPP_COMPLETE = 7, 
							DLG_ASP = 1000  };
	
	/// <summary>
	/// Job codes. UseTurn sends them as numbers and parseInfo casts them back, so the values must
	/// not change.
	/// </summary>
	public enum JOB { IDLE = 0, IDLE_1SEC = 1, CONNECT = 2, CONNECTING = 3, CONNECT_FAIL = 4, 
	HANDSHAKE = 5, AFTER_HANDSHAKE = 6, FIND_MATCH = 7, FIND_MATCH_FAIL = 8, SHOW_OPPONENT =9, 
		START_GAME = 10, RECOVER_FAIL = 11,SHOW_INAPPS =12,VICTORY_CEREMONY = 13 ,
		SERVER_MSG = 14, CLEAR = 15 ,SAVE_GAMERID = 16 ,UPDATE_AC = 17 , SERVER_UPDATE = 18 
	};
	
	
	/// <summary>
	/// Values compared against nNotifyType of incoming messages and used for the made-up QUIT
	/// message.
	/// </summary>
	public enum MSG_TYPE { READY = 0, CARD_SHUFFLE = 1, HAND_CARD_TOUCH = 2, DECK_CARD = 3, FLOOR_ADD_CARD = 4, 
							RESULT_POPUP = 5, RE_READY = 6, RE_GAME_REQUST = 7, FORMATION = 8,
							MOVEFOCUS = 9, NEXTFOCUS = 10, CLEARFOCUS = 11,	LEFTTIME = 12, MOVE = 13, QUIT = 14, 
							EXPIRED = 15, SKIP_TURN = 16 ,FLOOR_ANI_COMPLETE = 17, HAND_CARD_RESULT = 18  };
	
	public enum QUIT_TYPE { NO_DIALOG = -1, GIVEUP = 0, DICONNECT = 1, NO_GAME = 2, 
	CHECKMATE = 3, TIMEOUT = 4, STALEMATE_NOMOVE = 5, STALEMATE_IDLE = 6, STALEMATE_NOARM = 7
		
	};
	
	/// <summary>
	/// Reply kinds read from argument 0 of scene 1 by OnNetwork_AckURL.
	/// </summary>
	private enum ASP { LogIn = 1, Report = 2, UpdateInfo = 3, RankInfo = 6, SolitaireDataUpdateInfo=9, Error = 117, Version = 777 };
}
