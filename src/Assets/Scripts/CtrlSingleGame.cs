/*
 * Runs a single-player card-matching round between the human (player index 0) and a computer
 * opponent (index 1) on two shared floor piles, as a scene control. prepare or ReStartGame
 * shuffles 52 card values and deals 26 to each player, as 22 face-down deck cards and 4 open
 * cards. It then starts a stage intro followed by a ready effect, and touches are ignored until
 * both finish. Each frame, onPaint advances the timers and lets the computer try one card whenever
 * the stage AI interval elapses. It also resolves cards that finished moving by checking them
 * again against the piles with CheckFloor and CheckCard. Game logic sets flag fields such as
 * bShowCardAni, and onPaint later turns each flag into a particle effect, destroying the effect
 * once it stops playing.
 */
using System;
using UnityEngine;

public class CtrlSingleGame : CtrlScene
{
	public const int DF_MY_RING = 0;

	public const int DF_CARD_DECK = 1;

	public const int DF_COM_RING = 2;

	/// <summary>
	/// Base screen position of the push image that onPaint bobs after the human runs out of cards;
	/// the bob lifts it up to 20 units above DF_PUSH_YPOS.
	/// </summary>
	public const int DF_PUSH_XPOS = 120;

	public const int DF_PUSH_YPOS = 370;

	/// <summary>
	/// Button positions: index 0 is the bell button and index 1 the deck button, read by both
	/// prepare and ReStartGame.
	/// </summary>
	public int[] nMainMenuXpos = new int[]
	{
		90,
		890,
		790
	};

	public int[] nMainMenuYpos = new int[]
	{
		420,
		496,
		12
	};

	/// <summary>
	/// Name label positions, index 0 for the human and index 1 for the computer, drawn with a
	/// top-center anchor.
	/// </summary>
	public int[] nPlayerIDXpos = new int[]
	{
		882,
		216
	};

	public int[] nPlayerIDYpos = new int[]
	{
		422,
		124
	};

	/// <summary>
	/// Top-left positions of each player's level image; WinLevelIcon is drawn 38 units left of
	/// entry 0.
	/// </summary>
	public int[] nPlayerLevelXpos = new int[]
	{
		876,
		192
	};

	public int[] nPlayerLevelYpos = new int[]
	{
		452,
		154
	};

	public int nAdAddYpos = 100;

	/// <summary>
	/// Set by prepare only when the current stage is 1; enables TutorialCheck and the touch
	/// pointers each frame.
	/// </summary>
	public bool m_bTutorialMode;

	public int nTestCount;

	/// <summary>
	/// While false, onPaint only paints child controls and forwards notifications; it is set true
	/// once a deal is complete.
	/// </summary>
	public bool m_bCardDraw;

	/// <summary>
	/// Index 0 is the human, dealt with the chosen card kind; index 1 is the computer, always dealt
	/// with card kind 0.
	/// </summary>
	public Player2[] m_pPlayer = new Player2[2];

	/// <summary>
	/// Per-player value passed to every Card built for that player.
	/// </summary>
	public int[] nCardShowYpos = new int[]
	{
		-131,
		731
	};

	/// <summary>
	/// Open-card slot positions indexed [player, slot]; both players share the four x values and
	/// differ only in y (450 for the human, 20 for the computer).
	/// </summary>
	public int[,] nCardXpos = new int[,]
	{
		{
			308,
			418,
			528,
			638
		},
		{
			308,
			418,
			528,
			638
		}
	};

	public int[,] nCardYpos = new int[,]
	{
		{
			450,
			450,
			450,
			450
		},
		{
			20,
			20,
			20,
			20
		}
	};

	/// <summary>
	/// Centres of floor piles 0 and 1; effects over a pile are placed 43 right and 65 down from
	/// these.
	/// </summary>
	public int[] nCenterCardXpos = new int[]
	{
		368,
		588
	};

	public int[] nCenterCardYpos = new int[]
	{
		240,
		240
	};

	/// <summary>
	/// Touch-pointer positions: entries 0 to 3 sit above the human's open-card slots, and entry 4
	/// sits beside the deck button.
	/// </summary>
	public int[] nTutorialXpos = new int[]
	{
		306,
		416,
		526,
		636,
		890
	};

	public int[] nTutorialYpos = new int[]
	{
		350,
		350,
		350,
		350,
		396
	};

	/// <summary>
	/// Countdown panel positions, the human's on the right (800) and the computer's on the left
	/// (108); the count digits are drawn 38 right and 40 down from each.
	/// </summary>
	public int[] nCountPanelXpos = new int[]
	{
		800,
		108
	};

	public int[] nCountPanelYpos = new int[]
	{
		246,
		246
	};

	private Image2D[] CountPanel = new Image2D[2];

	public bool m_bMyWin;

	private Image2D imgComCharacter;

	private Image2D pushimg;

	/// <summary>
	/// Phase of the 0.6 second bob of the push image; it wraps to 0 once it passes 0.6.
	/// </summary>
	public float m_PushTime;

	/// <summary>
	/// Set when a placement leaves the human out of cards; it drives the push image and is consumed
	/// by IsGameOverCheck.
	/// </summary>
	private bool m_bPushDraw;

	/// <summary>
	/// The five touch pointers, their bob phases and their visibility flags share the indexing of
	/// nTutorialXpos.
	/// </summary>
	private Image2D[] Tutorialimg = new Image2D[5];

	private float[] m_TutorialTime = new float[5];

	private bool[] m_bTutorialDraw = new bool[5];

	private Image2D imgComcard;

	public float NowTime;

	public bool bAniPlay = true;

	/// <summary>
	/// Each effect below pairs with a public flag. Game logic sets the flag, and onPaint or
	/// DeckCardProcessDraw creates the effect, then destroys it and clears the flag when it stops
	/// playing. The arrays are indexed by floor pile or by player.
	/// </summary>
	private EffectParticle[] ShowCard = new EffectParticle[2];

	public bool[] bShowCardAni = new bool[2];

	private EffectParticle[] ShowXCard = new EffectParticle[2];

	public bool[] bShowXCardAni = new bool[2];

	private EffectParticle[] DeckCard = new EffectParticle[2];

	public bool[] bDeckCardAni = new bool[2];

	private EffectParticle FloorCardMoveEff;

	public bool bFloorCardMoveAni;

	/// <summary>
	/// Shared by the stage intro and the floor-restart sequence; while bReadyStartAni or
	/// bFloorNotStartAni is set, input and the game timers are held.
	/// </summary>
	private EffectParticle ReadyStartEff;

	public bool bReadyStartAni;

	public bool bFloorNotStartAni;

	private EffectParticle MissEff;

	public bool bMissAni;

	private EffectParticle WinEff;

	public bool bWinAni;

	/// <summary>
	/// The two shared piles, handed to both players through setFloorCard.
	/// </summary>
	public Floor m_pFloor;

	/// <summary>
	/// Per-player counts shown on the countdown panels; Shuffle creates them once.
	/// </summary>
	public NumberSprite[] m_pFloorCountNumber = new NumberSprite[2];

	/// <summary>
	/// Created or refreshed by Shuffle, and destroyed by StageAnidraw once the intro fade ends.
	/// </summary>
	public NumberSprite m_pStageNumber;

	public Image2D m_pStageBackimg;

	/// <summary>
	/// The stage image is centred on screen in prepare; the stage number sits 48 left of and 65
	/// above the screen centre.
	/// </summary>
	private float nStageBackXpos;

	private float nStageBackYpos;

	private float nStageBackNumXpos;

	private float nStageBackNumYpos;

	/// <summary>
	/// Seconds since the intro began; the alpha stays at 255 for the first 0.5 seconds.
	/// </summary>
	public float StageAniTime;

	private MSFont[] idFont = new MSFont[2];

	private Image2D[] levelFont = new Image2D[2];

	/// <summary>
	/// Only index 1 is ever created, from MainApp.nLVIcon, and every entry is drawn beside the
	/// human's level image.
	/// </summary>
	private Image2D[] WinLevelIcon = new Image2D[2];

	/// <summary>
	/// Holds 52 distinct values. Positions 0 to 25 hold 1 to 26 in random order and go to the
	/// human; positions 26 to 51 hold 27 to 52 and go to the computer.
	/// </summary>
	public System.Collections.Generic.List<int> arrayCard = new System.Collections.Generic.List<int>();

	/// <summary>
	/// Resets per-round animation and tutorial state, then rebuilds arrayCard by rejection
	/// sampling: it draws random values and appends only unseen ones until each half is full, so
	/// every value of its range appears exactly once.
	/// </summary>
	public void Shuffle()
	{
		this.m_bMyWin = false;
		for (int i = 0; i < 2; i++)
		{
			this.bDeckCardAni[i] = false;
			this.bShowXCardAni[i] = false;
			this.bShowCardAni[i] = false;
		}
		this.StageAniTime = 0f;
		this.arrayCard.Clear();
		int nCount = 0;
		int iMax = 26;
		this.m_bPushDraw = false;
		for (int j = 0; j < 5; j++)
		{
			this.m_TutorialTime[j] = 0f;
			this.m_bTutorialDraw[j] = false;
			if (this.Tutorialimg[j] != null)
			{
				this.Tutorialimg[j].destroy();
				this.Tutorialimg[j] = null;
			}
		}
		while (nCount < iMax)
		{
			// Range(0, 26) yields 0 to 25, so r becomes 1 to 26.
			int r = UnityEngine.Random.Range(0, iMax);
			r++;
			if (!this.arrayCard.Contains(r))
			{
				this.arrayCard.Add(r);
				nCount++;
			}
		}
		// Continues from nCount 26 up to 52; Range(26, 52) yields 26 to 51, so r becomes 27 to 52
		// and cannot collide with the first half.
		while (nCount < iMax * 2)
		{
			int r = UnityEngine.Random.Range(iMax, iMax * 2);
			r++;
			if (!this.arrayCard.Contains(r))
			{
				this.arrayCard.Add(r);
				nCount++;
			}
		}
		this.bFloorCardMoveAni = false;
		// prepare nulls this sprite before calling here, and StageAnidraw destroys it after each
		// intro, so it is rebuilt when missing; otherwise only its number is updated.
		if (this.m_pStageNumber == null)
		{
			this.m_pStageNumber = new NumberSprite(18, StageInfo.getInstance.GetNowStage(), 10, false);
		}
		else
		{
			this.m_pStageNumber.setNum(StageInfo.getInstance.GetNowStage());
		}
		// Both count sprites are created together, so checking entry 0 covers both.
		if (this.m_pFloorCountNumber[0] == null)
		{
			this.m_pFloorCountNumber[0] = new NumberSprite(18, 9L, 10, false);
			this.m_pFloorCountNumber[1] = new NumberSprite(18, 9L, 10, false);
		}
	}

	/// <summary>
	/// Destroys every particle effect held by the scene and by each player, and clears the matching
	/// flags so onPaint does not recreate them next frame. Clearing ReadyStartEff also clears both
	/// start flags, which releases input and the timers.
	/// </summary>
	public void clearEffectAll()
	{
		for (int i = 0; i < 2; i++)
		{
			if (this.m_pPlayer[i] != null)
			{
				this.m_pPlayer[i].clearEffectAll();
			}
			if (this.DeckCard[i] != null)
			{
				this.DeckCard[i].destroy();
				this.DeckCard[i] = null;
			}
			if (this.ShowCard[i] != null)
			{
				this.bShowCardAni[i] = false;
				this.ShowCard[i].destroy();
				this.ShowCard[i] = null;
			}
			if (this.ShowXCard[i] != null)
			{
				this.bShowXCardAni[i] = false;
				this.ShowXCard[i].destroy();
				this.ShowXCard[i] = null;
			}
		}
		if (this.FloorCardMoveEff != null)
		{
			this.bFloorCardMoveAni = false;
			this.FloorCardMoveEff.destroy();
			this.FloorCardMoveEff = null;
		}
		if (this.WinEff != null)
		{
			this.bWinAni = false;
			this.WinEff.destroy();
			this.WinEff = null;
		}
		if (this.MissEff != null)
		{
			this.bMissAni = false;
			this.MissEff.destroy();
			this.MissEff = null;
		}
		if (this.ReadyStartEff != null)
		{
			this.bReadyStartAni = false;
			this.bFloorNotStartAni = false;
			this.ReadyStartEff.destroy();
			this.ReadyStartEff = null;
		}
	}

	/// <summary>
	/// Builds the scene for a stage: buttons, images, players, a fresh deal and the floor, then
	/// starts the intro. The cards stay hidden through setBack(true) until StageAnidraw finishes
	/// the ready effect and calls setBack(false).
	/// </summary>
	public override void prepare()
	{
		TStoreInAppManager.Instance.hideAdMobTopBanner();
		if (StageInfo.getInstance.GetNowStage() == 1)
		{
			this.m_bTutorialMode = true;
		}
		else
		{
			this.m_bTutorialMode = false;
		}
		this.bReadyStartAni = false;
		this.bFloorNotStartAni = false;
		this.bWinAni = false;
		this.bMissAni = false;
		this.NowTime = 0f;
		this.bAniPlay = true;
		this.setBounds(0, 0, GameManager.ASW, GameManager.ASH);
		// The bell button reports notification 10 and has a highlight image; the deck button
		// reports 20 and the menu button 30.
		CtrlButton ctrlButton = new CtrlButton(this.nMainMenuXpos[0], this.nMainMenuYpos[0], new Image2D(3, "bell_normal", true));
		ctrlButton.setNotify(new CtrlNotify(this, 10));
		ctrlButton.setHighlightImage(new Image2D(3, "bell_heat", true));
		base.addChild(ctrlButton);
		CtrlButton ctrlButton2;
		// Card kind 0 uses the plain deck image; any other kind is appended to the name, so kind 2
		// loads card_deck_02.
		if (MainApp.getInstance.nCardKind == 0)
		{
			ctrlButton2 = new CtrlButton(this.nMainMenuXpos[1], this.nMainMenuYpos[1], new Image2D(3, "card_deck", true));
		}
		else
		{
			ctrlButton2 = new CtrlButton(this.nMainMenuXpos[1], this.nMainMenuYpos[1], new Image2D(3, "card_deck_0" + MainApp.getInstance.nCardKind, true));
		}
		ctrlButton2.setNotify(new CtrlNotify(this, 20));
		base.addChild(ctrlButton2);
		CtrlButton ctrlButton3 = new CtrlButton(GameManager.ASW - 120, 10, new Image2D(3, "menu", true));
		ctrlButton3.setNotify(new CtrlNotify(this, 30));
		base.addChild(ctrlButton3);
		// The int overload of Random.Range excludes its upper bound, so the computer shows one of
		// profile0 to profile2.
		int nProfile = UnityEngine.Random.Range(0, 3);
		this.imgComCharacter = new Image2D(23, "profile" + nProfile, false);
		this.pushimg = new Image2D(3, "push", true);
		for (int i = 0; i < 5; i++)
		{
			this.Tutorialimg[i] = new Image2D(3, "touch", true);
		}
		int nIndex = 0;
		for (int j = 0; j < 2; j++)
		{
			if (j == 0)
			{
				this.m_pPlayer[j] = new Player2(j, true, MainApp.getInstance.nCardKind);
			}
			else
			{
				this.m_pPlayer[j] = new Player2(j, true, 0);
			}
		}
		this.imgComcard = new Image2D(5, "back", false);
		this.m_pStageBackimg = null;
		// Cleared so that Shuffle creates a new stage number sprite for the current stage.
		this.m_pStageNumber = null;
		this.m_pStageBackimg = new Image2D(3, "stage", true);
		// Centres the stage image by subtracting half its size from the screen centre.
		this.nStageBackXpos = GameManager.cx - (float)this.m_pStageBackimg.getWidth() / 2f;
		this.nStageBackYpos = GameManager.cy - (float)this.m_pStageBackimg.getHeight() / 2f;
		this.nStageBackNumXpos = GameManager.cx - 48f;
		this.nStageBackNumYpos = GameManager.cy - 65f;
		this.Shuffle();
		// Deals arrayCard[0..25] to the human. For k 0 to 21 the cards form the face-down deck at
		// x 970, with y falling 16 per card (496 for k 0, 160 for k 21); k 22 to 25 fill open
		// slots 0 to 3.
		for (int k = 0; k < 26; k++)
		{
			if (k >= 22)
			{
				this.m_pPlayer[0].AddOpenCard(new Card(this.arrayCard[nIndex++], this.nCardXpos[0, k - 22], this.nCardYpos[0, k - 22], false, 0, this.nCardShowYpos[0], 0, MainApp.getInstance.nCardKind));
			}
			else
			{
				this.m_pPlayer[0].AddCloseCard(new Card(this.arrayCard[nIndex++], 970, 496 - 16 * k, true, 0, this.nCardShowYpos[0], 0, MainApp.getInstance.nCardKind));
			}
		}
		// Deals arrayCard[26..51] to the computer the same way, with its deck stacked at x -70 and
		// y rising from 10 to 346.
		for (int l = 0; l < 26; l++)
		{
			if (l >= 22)
			{
				this.m_pPlayer[1].AddOpenCard(new Card(this.arrayCard[nIndex++], this.nCardXpos[1, l - 22], this.nCardYpos[1, l - 22], false, 1, this.nCardShowYpos[1], 0, 0));
			}
			else
			{
				this.m_pPlayer[1].AddCloseCard(new Card(this.arrayCard[nIndex++], -70, 10 + 16 * l, true, 1, this.nCardShowYpos[1], 0, 0));
			}
		}
		for (int m = 0; m < 2; m++)
		{
			this.m_pPlayer[m].Init();
		}
		this.m_pFloor = new Floor(0);
		// Hides all cards until the intro ends.
		this.setBack(true);
		for (int n = 0; n < 2; n++)
		{
			this.m_pPlayer[n].setFloorCard(this.m_pFloor);
		}
		for (int i = 0; i < 2; i++)
		{
			if (this.idFont[i] == null)
			{
				this.idFont[i] = new MSFont(string.Empty);
				this.idFont[i].setScale(new Vector2(1.3f, 1.3f));
				this.idFont[i].setColor(uint.MaxValue);
			}
		}
		if (this.CountPanel[0] == null)
		{
			this.CountPanel[0] = new Image2D(5, "countdown", false);
			this.CountPanel[1] = new Image2D(5, "countdown", false);
		}
		if (this.levelFont[0] == null)
		{
			this.levelFont[0] = new Image2D(7, MainApp.getInstance.strContryCode, false);
			this.levelFont[1] = new Image2D(7, MainApp.getInstance.strContryCode, false);
		}
		// Only the computer's entry is created, and only when the level icon index is positive;
		// the image name is nLVIcon minus 1.
		if (this.WinLevelIcon[1] == null && MainApp.getInstance.nLVIcon > 0)
		{
			this.WinLevelIcon[1] = new Image2D(23, string.Empty + (MainApp.getInstance.nLVIcon - 1), false);
		}
		// With social login data, the human's label shows that name alone. Otherwise the stored ID
		// is shown, and the computer's label shows the stage number. If neither name is present,
		// no label is drawn.
		if (PacketSyncInfo.getInstance.IsFbData())
		{
			if (PacketSyncInfo.getInstance.getfbname() != string.Empty)
			{
				this.idFont[0].drawString(PacketSyncInfo.getInstance.getfbname(), this.nPlayerIDXpos[0], this.nPlayerIDYpos[0], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			}
		}
		else if (StageInfo.getInstance.getMyID() != string.Empty)
		{
			this.idFont[0].drawString(StageInfo.getInstance.getMyID(), this.nPlayerIDXpos[0], this.nPlayerIDYpos[0], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
			this.idFont[1].drawString(" Stage" + StageInfo.getInstance.GetNowStage(), this.nPlayerIDXpos[1], this.nPlayerIDYpos[1], exPlane.Anchor.TopCenter).setZ(Image2D.depth);
		}
		// Enables full drawing and starts the intro that StageAnidraw runs.
		this.m_bCardDraw = true;
		this.bReadyStartAni = true;
		TStoreInAppManager.Instance.GP_loadInsertAd();
	}

	/// <summary>
	/// Passes the flag to both players and to the floor, skipping null members, so it can run
	/// before the floor exists.
	/// </summary>
	public void setBack(bool bBack2)
	{
		for (int i = 0; i < 2; i++)
		{
			if (this.m_pPlayer[i] != null)
			{
				this.m_pPlayer[i].setBack(bBack2);
			}
		}
		if (this.m_pFloor != null)
		{
			this.m_pFloor.setBack(bBack2);
		}
	}

	/// <summary>
	/// Adds an in-game menu control as a child, which base.onPaint then paints.
	/// </summary>
	public void GameInMenuShow()
	{
		base.addChild(new CtrlGameInMenu(this));
	}

	/// <summary>
	/// Starts a new round in the same scene. It removes every child, including an open in-game
	/// menu, rebuilds the buttons, destroys and recreates both players and the floor, and deals
	/// again from a fresh shuffle. Unlike prepare, it keeps the tutorial mode, the computer
	/// portrait and the label texts, and it loads no ad.
	/// </summary>
	public void ReStartGame()
	{
		// Drops onPaint to its minimal path while the objects are being replaced.
		this.m_bCardDraw = false;
		if (this.pushimg != null)
		{
			this.pushimg.destroy();
			this.pushimg = null;
		}
		for (int i = 0; i < 5; i++)
		{
			if (this.Tutorialimg[i] != null)
			{
				this.Tutorialimg[i].destroy();
				this.Tutorialimg[i] = null;
			}
		}
		this.m_bPushDraw = false;
		for (int j = 0; j < 5; j++)
		{
			this.m_TutorialTime[j] = 0f;
			this.m_bTutorialDraw[j] = false;
			if (this.Tutorialimg[j] != null)
			{
				this.Tutorialimg[j].destroy();
				this.Tutorialimg[j] = null;
			}
		}
		this.pushimg = new Image2D(3, "push", true);
		base.removeAllChild();
		CtrlButton ctrlButton = new CtrlButton(this.nMainMenuXpos[0], this.nMainMenuYpos[0], new Image2D(3, "bell_normal", true));
		ctrlButton.setNotify(new CtrlNotify(this, 10));
		ctrlButton.setHighlightImage(new Image2D(3, "bell_heat", true));
		base.addChild(ctrlButton);
		CtrlButton ctrlButton2;
		if (MainApp.getInstance.nCardKind == 0)
		{
			ctrlButton2 = new CtrlButton(this.nMainMenuXpos[1], this.nMainMenuYpos[1], new Image2D(3, "card_deck", true));
		}
		else
		{
			ctrlButton2 = new CtrlButton(this.nMainMenuXpos[1], this.nMainMenuYpos[1], new Image2D(3, "card_deck_0" + MainApp.getInstance.nCardKind, true));
		}
		ctrlButton2.setNotify(new CtrlNotify(this, 20));
		base.addChild(ctrlButton2);
		CtrlButton ctrlButton3 = new CtrlButton(GameManager.ASW - 120, 10, new Image2D(3, "menu", true));
		ctrlButton3.setNotify(new CtrlNotify(this, 30));
		base.addChild(ctrlButton3);
		if (this.m_pStageBackimg != null)
		{
			this.m_pStageBackimg.destroy();
			this.m_pStageBackimg = null;
		}
		// StageAnidraw destroys this image after each intro, so it must be recreated before the
		// next one.
		this.m_pStageBackimg = new Image2D(3, "stage", true);
		this.Shuffle();
		int nIndex = 0;
		// The old players and floor are destroyed before new ones are built, so their cards and
		// images are released.
		for (int k = 0; k < 2; k++)
		{
			if (this.m_pPlayer[k] != null)
			{
				this.m_pPlayer[k].destroy();
				this.m_pPlayer[k] = null;
			}
		}
		if (this.m_pFloor != null)
		{
			this.m_pFloor.destroy();
			this.m_pFloor = null;
		}
		for (int l = 0; l < 2; l++)
		{
			if (l == 0)
			{
				this.m_pPlayer[l] = new Player2(l, true, MainApp.getInstance.nCardKind);
			}
			else
			{
				this.m_pPlayer[l] = new Player2(l, true, 0);
			}
		}
		this.m_pFloor = new Floor(0);
		for (int m = 0; m < 2; m++)
		{
			this.m_pPlayer[m].setFloorCard(this.m_pFloor);
		}
		for (int n = 0; n < 26; n++)
		{
			if (n >= 22)
			{
				this.m_pPlayer[0].AddOpenCard(new Card(this.arrayCard[nIndex++], this.nCardXpos[0, n - 22], this.nCardYpos[0, n - 22], false, 0, this.nCardShowYpos[0], 0, MainApp.getInstance.nCardKind));
			}
			else
			{
				this.m_pPlayer[0].AddCloseCard(new Card(this.arrayCard[nIndex++], 970, 496 - 16 * n, true, 0, this.nCardShowYpos[0], 0, MainApp.getInstance.nCardKind));
			}
		}
		for (int i = 0; i < 26; i++)
		{
			if (i >= 22)
			{
				this.m_pPlayer[1].AddOpenCard(new Card(this.arrayCard[nIndex++], this.nCardXpos[1, i - 22], this.nCardYpos[1, i - 22], false, 1, this.nCardShowYpos[1], 0, 0));
			}
			else
			{
				this.m_pPlayer[1].AddCloseCard(new Card(this.arrayCard[nIndex++], -70, 10 + 16 * i, true, 1, this.nCardShowYpos[1], 0, 0));
			}
		}
		for (int i = 0; i < 2; i++)
		{
			this.m_pPlayer[i].Init();
		}
		// Hides the cards again until the intro calls setBack(false).
		this.setBack(true);
		this.m_bCardDraw = true;
		this.bReadyStartAni = true;
	}

	/// <summary>
	/// Reports once that the human ran out of cards. It returns true and clears m_bPushDraw, which
	/// also stops the push image; later calls return false until the flag is set again.
	/// </summary>
	public bool IsGameOverCheck()
	{
		if (this.m_bPushDraw)
		{
			this.m_bPushDraw = false;
			return true;
		}
		return false;
	}

	public void cardAniInit()
	{
		this.NowTime = 0f;
	}

	/// <summary>
	/// Destroys the scene-owned images, sprites, players and floor, removes the child controls,
	/// then clears the effects. The label, level, icon and panel arrays are set to null themselves,
	/// not only their elements.
	/// </summary>
	public override void release()
	{
		for (int i = 0; i < 2; i++)
		{
			if (this.idFont[i] != null)
			{
				this.idFont[i].destroy();
			}
		}
		this.idFont = null;
		for (int j = 0; j < 2; j++)
		{
			if (this.levelFont[j] != null)
			{
				this.levelFont[j].destroy();
			}
		}
		this.levelFont = null;
		for (int k = 0; k < 2; k++)
		{
			if (this.WinLevelIcon[k] != null)
			{
				this.WinLevelIcon[k].destroy();
			}
		}
		this.WinLevelIcon = null;
		for (int l = 0; l < 2; l++)
		{
			if (this.CountPanel[l] != null)
			{
				this.CountPanel[l].destroy();
			}
		}
		this.CountPanel = null;
		for (int m = 0; m < 2; m++)
		{
			if (this.m_pPlayer[m] != null)
			{
				this.m_pPlayer[m].destroy();
				this.m_pPlayer[m] = null;
			}
		}
		if (this.m_pFloor != null)
		{
			this.m_pFloor.destroy();
			this.m_pFloor = null;
		}
		base.removeAllChild();
		Graphics2D.release();
		if (this.pushimg != null)
		{
			this.pushimg.destroy();
			this.pushimg = null;
		}
		if (this.imgComCharacter != null)
		{
			this.imgComCharacter.destroy();
			this.imgComCharacter = null;
		}
		if (this.imgComcard != null)
		{
			this.imgComcard.destroy();
			this.imgComcard = null;
		}
		for (int n = 0; n < 5; n++)
		{
			if (this.Tutorialimg[n] != null)
			{
				this.Tutorialimg[n].destroy();
				this.Tutorialimg[n] = null;
			}
		}
		for (int i = 0; i < 2; i++)
		{
			if (this.m_pFloorCountNumber[i] != null)
			{
				this.m_pFloorCountNumber[i].destroy();
				this.m_pFloorCountNumber[i] = null;
			}
		}
		if (this.m_pStageNumber != null)
		{
			this.m_pStageNumber.destroy();
			this.m_pStageNumber = null;
		}
		if (this.m_pStageBackimg != null)
		{
			this.m_pStageBackimg.destroy();
			this.m_pStageBackimg = null;
		}
		// The players are already destroyed and null here, so this clears only the scene's own
		// effects and flags.
		this.clearEffectAll();
	}

	/// <summary>
	/// Requests a refill of an empty open slot for the human when the deck still has cards;
	/// DeckCardProcessDraw carries out the refill. Pointer 4 is reset so it disappears until
	/// TutorialCheck shows it again.
	/// </summary>
	public void BringDeckCard()
	{
		if (this.m_pPlayer[0].m_pCloseCard.Count > 0 && this.m_pPlayer[0].GetOpenCardCount() < 4)
		{
			this.bDeckCardAni[0] = true;
			this.m_TutorialTime[4] = 0f;
			this.m_bTutorialDraw[4] = false;
			if (this.Tutorialimg[4] != null)
			{
				this.Tutorialimg[4].destroy();
				this.Tutorialimg[4] = null;
			}
		}
	}

	/// <summary>
	/// Returns false as soon as either given value, when positive, is adjacent under CheckCard to
	/// any open card of either player; otherwise it returns true, including when both values are 0
	/// or negative. For example, given 5 and 0 with an open 6, the result is false.
	/// </summary>
	public bool IsCloseOpenCorrectCard(int nCloseCard1, int nCloseCard2)
	{
		bool result = false;
		int[] nCloseCheckCard = new int[2];
		nCloseCheckCard[0] = nCloseCard1;
		nCloseCheckCard[1] = nCloseCard2;
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (this.m_pPlayer[i].m_pOpenCard[j] != null)
				{
					for (int k = 0; k < 2; k++)
					{
						if (nCloseCheckCard[k] > 0 && this.CheckCard(nCloseCheckCard[k], this.m_pPlayer[i].m_pOpenCard[j].idx))
						{
							return result;
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Detects a stalemate. It returns true, and plays the card-change sound, only when both piles
	/// hold a card and no open card of either player fits either pile. A player with fewer than
	/// four open cards and a non-empty deck can still draw, so that case alone returns false.
	/// </summary>
	public bool IsCheckNoCorrectCard()
	{
		// An empty pile accepts a card, so there can be no stalemate.
		if (this.m_pFloor.GetCardNumber(0) == 0 || this.m_pFloor.GetCardNumber(1) == 0)
		{
			return false;
		}
		for (int i = 0; i < 2; i++)
		{
			if (this.m_pPlayer[i].GetOpenCardCount() == 4)
			{
				for (int j = 0; j < 4; j++)
				{
					if (this.m_pPlayer[i].m_pOpenCard[j] != null)
					{
						for (int k = 0; k < 2; k++)
						{
							if (this.m_pFloor.GetCardNumber(k) > 0)
							{
								if (this.CheckCard(this.m_pFloor.GetCardNumber(k), this.m_pPlayer[i].m_pOpenCard[j].idx))
								{
									return false;
								}
							}
						}
					}
				}
			}
			else
			{
				if (this.m_pPlayer[i].m_pCloseCard.Count > 0)
				{
					return false;
				}
				for (int l = 0; l < 4; l++)
				{
					if (this.m_pPlayer[i].m_pOpenCard[l] != null)
					{
						for (int m = 0; m < 2; m++)
						{
							if (this.m_pFloor.GetCardNumber(m) > 0)
							{
								if (this.CheckCard(this.m_pFloor.GetCardNumber(m), this.m_pPlayer[i].m_pOpenCard[l].idx))
								{
									return false;
								}
							}
						}
					}
				}
			}
		}
		Ctrl.theSoundMgr.playFX(SoundManager.SND_CARDCHANGE);
		return true;
	}

	/// <summary>
	/// Moves the front deck card of each player onto the floor pile with the same index,
	/// repositioned to that pile's centre. Nothing moves unless both decks have cards, so the piles
	/// are always fed in pairs.
	/// </summary>
	public void AddFloorCard()
	{
		int c = 0;
		int k = 0;
		int[] nCloseCheckCard = new int[2];
		if (this.m_pPlayer[0].m_pCloseCard.Count > 0 && this.m_pPlayer[1].m_pCloseCard.Count > 0)
		{
			nCloseCheckCard[0] = this.m_pPlayer[0].m_pCloseCard.Count - 1;
			nCloseCheckCard[1] = this.m_pPlayer[1].m_pCloseCard.Count - 1;
			for (int i = 0; i < 2; i++)
			{
				if (nCloseCheckCard[i] < 0)
				{
					nCloseCheckCard[i] = 0;
				}
			}
			for (int j = 0; j < 2; j++)
			{
				Card card = (Card)this.m_pPlayer[j].m_pCloseCard.Dequeue();
				card.setCardInfo(this.nCenterCardXpos[j], this.nCenterCardYpos[j], false, j, this.nCardShowYpos[j], 0, 0);
				this.m_pFloor.AddCard(j, card);
				this.m_pPlayer[j].RemoveCloseCard(0);
			}
		}
	}

	/// <summary>
	/// The round ends when the computer has no cards left; this is checked after a floor clear and
	/// after each placement effect.
	/// </summary>
	public bool IsComputerGameOver()
	{
		return this.m_pPlayer[1].IsGameOver();
	}

	/// <summary>
	/// Calls SetBack with the given flag on each open card of the chosen player. The human's cards
	/// get true on a miss and false when the miss time runs out.
	/// </summary>
	public void OpenCardShow(int nPlayerIndex, bool bOpenCardShow)
	{
		if (bOpenCardShow)
		{
			for (int i = 0; i < 4; i++)
			{
				if (this.m_pPlayer[nPlayerIndex] != null && this.m_pPlayer[nPlayerIndex].m_pOpenCard[i] != null)
				{
					this.m_pPlayer[nPlayerIndex].m_pOpenCard[i].SetBack(true);
				}
			}
		}
		else
		{
			for (int j = 0; j < 4; j++)
			{
				if (this.m_pPlayer[nPlayerIndex] != null && this.m_pPlayer[nPlayerIndex].m_pOpenCard[j] != null)
				{
					this.m_pPlayer[nPlayerIndex].m_pOpenCard[j].SetBack(false);
				}
			}
		}
	}

	/// <summary>
	/// Decides which touch pointers to show. Pointer 4 shows while the human can draw from the deck
	/// into an empty slot. Pointers 0 to 3 show over each open card that CheckFloor places on a
	/// pile (result 0 or 1). A pointer that turns off has its image destroyed, and onPaint
	/// recreates it when needed.
	/// </summary>
	public void TutorialCheck()
	{
		if (this.m_pPlayer[0].m_pCloseCard.Count > 0 && this.m_pPlayer[0].GetOpenCardCount() < 4)
		{
			this.m_bTutorialDraw[4] = true;
		}
		else
		{
			this.m_bTutorialDraw[4] = false;
			if (this.Tutorialimg[4] != null)
			{
				this.Tutorialimg[4].destroy();
				this.Tutorialimg[4] = null;
			}
		}
		for (int i = 0; i < 4; i++)
		{
			if (this.m_pPlayer[0] != null && this.m_pPlayer[0].m_pOpenCard[i] != null)
			{
				int nFloorPlace = this.CheckFloor(this.m_pPlayer[0].m_pOpenCard[i].idx, 0);
				if (nFloorPlace == 0 || nFloorPlace == 1)
				{
					this.m_bTutorialDraw[i] = true;
				}
				else
				{
					this.m_bTutorialDraw[i] = false;
					if (this.Tutorialimg[i] != null)
					{
						this.Tutorialimg[i].destroy();
						this.Tutorialimg[i] = null;
					}
				}
			}
			else
			{
				this.m_bTutorialDraw[i] = false;
				if (this.Tutorialimg[i] != null)
				{
					this.Tutorialimg[i].destroy();
					this.Tutorialimg[i] = null;
				}
			}
		}
	}

	/// <summary>
	/// Updates each player's countdown digits and advances their auto-card timer while their floor
	/// is in the delete state. It returns true when a timer equals the delete time, and onPaint
	/// then resets both timers and starts the floor-card move. Returning early skips the second
	/// player's update for that frame.
	/// </summary>
	public bool CheckCount()
	{
		float dt = 0f;
		for (int i = 0; i < 2; i++)
		{
			if (this.m_pPlayer[i] != null)
			{
				this.m_pFloorCountNumber[i].setNum(this.m_pPlayer[i].getFloorCardCount());
				// The digits show only when the count is below the delete time plus one; otherwise
				// they are drawn 3000 units to the right, off screen.
				if (this.m_pPlayer[i].IsFloorDelete() && this.m_pPlayer[i].getFloorCardCount() < this.m_pPlayer[i].getFloorCardDeleteTime() + 1f)
				{
					this.m_pFloorCountNumber[i].draw(this.nCountPanelXpos[i] + 38, this.nCountPanelYpos[i] + 40, Image2D.depth - 0.1f);
				}
				else
				{
					this.m_pFloorCountNumber[i].draw(this.nCountPanelXpos[i] + 38 + 3000, this.nCountPanelYpos[i] + 40, Image2D.depth - 0.1f);
				}
				dt = Time.deltaTime;
				if (this.m_pPlayer[i].IsFloorDelete())
				{
					this.m_pPlayer[i].AddNowAutoCardTime(dt);
					if (this.m_pPlayer[i].getNowAutoCardTime() == this.m_pPlayer[i].getFloorCardDeleteTime())
					{
						return true;
					}
				}
				else
				{
					// A player outside the delete state restarts the timer from zero.
					this.m_pPlayer[i].InitNowAutoCardTime();
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Per-frame driver. It draws the fixed panels, advances the game and miss timers, and runs the
	/// computer on its interval. It then refills decks, draws the floor and resolves a floor clear,
	/// and draws each player while resolving any card that finished moving. Last, it paints the
	/// children, the push image, the pointers, the effects and the intro overlay, and forwards any
	/// pending notification.
	/// </summary>
	public override void onPaint()
	{
		if (!this.m_bCardDraw)
		{
			base.onPaint();
			this.procBtnNotification();
			return;
		}
		this.levelFont[0].draw(this.nPlayerLevelXpos[0], this.nPlayerLevelYpos[0], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
		this.levelFont[1].draw(this.nPlayerLevelXpos[1], this.nPlayerLevelYpos[1], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
		for (int i = 0; i < 2; i++)
		{
			if (this.WinLevelIcon[i] != null)
			{
				this.WinLevelIcon[i].draw(this.nPlayerLevelXpos[0] - 38f, this.nPlayerLevelYpos[0], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
			}
		}
		this.CountPanel[0].draw(this.nCountPanelXpos[0], this.nCountPanelYpos[0], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
		this.CountPanel[1].draw(this.nCountPanelXpos[1], this.nCountPanelYpos[1], exPlane.Anchor.TopLeft).setZ(Image2D.depth);
		// dt stays 0 while a start effect plays, which also freezes the push bob.
		float dt = 0f;
		if (!this.bReadyStartAni && !this.bFloorNotStartAni)
		{
			if (this.m_bTutorialMode)
			{
				this.TutorialCheck();
			}
			dt = Time.deltaTime;
			StageInfo.getInstance.AddNowTime(dt);
			// While a miss is active, touches are ignored; once the limit time is reached, the
			// human's open cards are shown again and the miss flag is cleared.
			if (PacketSyncInfo.getInstance.IsCardMiss())
			{
				PacketSyncInfo.getInstance.AddMissTime(dt);
				if (PacketSyncInfo.getInstance.getMissTime() >= PacketSyncInfo.getInstance.getMissLimitTime())
				{
					this.OpenCardShow(0, false);
					PacketSyncInfo.getInstance.InitMissTime();
					PacketSyncInfo.getInstance.SetCardMiss(false);
				}
			}
			if (this.CheckCount())
			{
				for (int j = 0; j < 2; j++)
				{
					if (this.m_pPlayer[j] != null)
					{
						this.m_pPlayer[j].InitNowAutoCardTime();
					}
				}
				this.bFloorCardMoveAni = true;
				this.m_pFloor.SetCardState(_Card.CARD_STATE_FRONT);
			}
		}
		// The AI clock advances only outside the start effects, and reaching the interval resets
		// it even when the computer then makes no move.
		if (StageInfo.getInstance.GetNowTime() >= StageInfo.getInstance.GetAiTime())
		{
			StageInfo.getInstance.InitNowTime();
			if (!this.bFloorNotStartAni && !this.bReadyStartAni)
			{
				this.ComputerAICheck();
			}
		}
		this.DeckCardProcessDraw();
		bool bFloorMove = false;
		// A true draw result means the floor finished its move. Its cards are removed and, unless
		// the computer has run out of cards, the floor-restart effect starts.
		if (this.m_pFloor.draw())
		{
			this.m_pFloor.DeleteCard();
			if (this.IsComputerGameOver())
			{
				this.nNotificationID = MainApp.eState.EN_RESULT_POPUP;
			}
			else
			{
				this.bFloorNotStartAni = true;
			}
		}
		int nPlace = 0;
		for (int k = 0; k < 2; k++)
		{
			if (!bFloorMove)
			{
				// A true draw result means the player's put card has finished moving; GetPutCard
				// returns it, and m_nPrevState tells what the card was doing.
				if (this.m_pPlayer[k].draw())
				{
					this.m_pPlayer[k].draw2();
					Card putCard = this.m_pPlayer[k].GetPutCard();
					if (putCard != null)
					{
						switch (putCard.m_nPrevState)
						{
						// State 2 is a card sent to a pile. The pile is checked again because the
						// other player may have changed it while the card was moving. For example,
						// a 7 sent to a pile showing 6 fails if the opponent first covered the 6
						// with a 5.
						case 2:
						{
							int nStateCheck = this.CheckFloor(putCard.idx, k);
							if (nStateCheck != 2)
							{
								int nCenterPlace = nStateCheck;
								putCard.SetPos(this.nCenterCardXpos[nCenterPlace], this.nCenterCardYpos[nCenterPlace], true);
								nPlace = nCenterPlace;
								if (this.m_pPlayer[k].m_pOpenCard[putCard.m_nHandCard] != null)
								{
									// The floor receives a new Card built from the put card's
									// data, not the put card object itself.
									this.m_pFloor.AddCard(nPlace, new Card(putCard.nCardNum, putCard.m_nXpos, putCard.m_nYpos, putCard.bBack, k, putCard.m_nCardPos, 0, 0));
									this.m_pPlayer[k].InitPutCard(true);
									this.m_pPlayer[k].InitPutFloorHand(putCard.m_nHandCard);
								}
								// Once a placement succeeds, any pending show card on both players
								// is cleared.
								for (int l = 0; l < 2; l++)
								{
									this.m_pPlayer[l].RemoveShowCard();
								}
								if (this.m_pPlayer[k].IsGameOver() && k == 0)
								{
									this.m_bPushDraw = true;
								}
								// Only the computer refills automatically after a play; the
								// human's refill goes through BringDeckCard.
								if (k == 1 && this.m_pPlayer[1].m_pCloseCard.Count > 0 && this.m_pPlayer[1].GetOpenCardCount() < 4)
								{
									this.bDeckCardAni[1] = true;
								}
								// After each successful placement, the table is checked for a
								// stalemate, which starts the floor-card move.
								if (this.IsCheckNoCorrectCard())
								{
									this.bFloorCardMoveAni = true;
									this.m_pFloor.SetCardState(_Card.CARD_STATE_FRONT);
								}
							}
							else
							{
								// The pile no longer accepts the card, so the miss effect plays
								// over the pile it was sent to and the card enters state 6.
								int idx = putCard.m_nHandCard;
								this.bShowXCardAni[putCard.nCenterPlace] = true;
								this.m_pPlayer[k].InitPutCard(true);
								if (this.m_pPlayer[k].m_pOpenCard[idx] != null)
								{
									this.m_pPlayer[k].m_pOpenCard[idx].setState(6);
								}
							}
							break;
						}
						// State 4 ends with only a stalemate check.
						case 4:
							if (this.IsCheckNoCorrectCard())
							{
								this.bFloorCardMoveAni = true;
								this.m_pFloor.SetCardState(_Card.CARD_STATE_FRONT);
							}
							this.m_pPlayer[k].InitPutCard(true);
							break;
						// State 5 is the human's miss set in onPressed; the miss effect plays over
						// the pile that setState(5) returned.
						case 5:
							this.bShowXCardAni[putCard.nCenterPlace] = true;
							this.m_pPlayer[k].InitPutCard(true);
							break;
						}
					}
				}
				else
				{
					this.m_pPlayer[k].draw2();
				}
			}
		}
		if (this.imgComCharacter != null)
		{
			this.imgComCharacter.draw(70f, 60f);
		}
		base.onPaint();
		// The push image bobs on a 0.6 second cycle. It rises 4 units every 0.05 seconds to 20
		// above DF_PUSH_YPOS by 0.25, holds until 0.35, then falls back. At 0.12 seconds, for
		// example, it is drawn at y 362.
		if (this.m_bPushDraw)
		{
			this.m_PushTime += dt;
			if (this.m_PushTime > 0.6f)
			{
				this.m_PushTime = 0f;
			}
			if (this.m_PushTime < 0.3f)
			{
				if (this.m_PushTime < 0.05f)
				{
					this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS).setZ(Image2D.depth - 0.2f);
				}
				else if (this.m_PushTime < 0.1f)
				{
					this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-4).setZ(Image2D.depth - 0.2f);
				}
				else if (this.m_PushTime < 0.15f)
				{
					this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-8).setZ(Image2D.depth - 0.2f);
				}
				else if (this.m_PushTime < 0.2f)
				{
					this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-12).setZ(Image2D.depth - 0.2f);
				}
				else if (this.m_PushTime < 0.25f)
				{
					this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-16).setZ(Image2D.depth - 0.2f);
				}
				else if (this.m_PushTime < 0.3f)
				{
					this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-20).setZ(Image2D.depth - 0.2f);
				}
			}
			else if (this.m_PushTime < 0.35f)
			{
				this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-20).setZ(Image2D.depth - 0.2f);
			}
			else if (this.m_PushTime < 0.4f)
			{
				this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-16).setZ(Image2D.depth - 0.2f);
			}
			else if (this.m_PushTime < 0.45f)
			{
				this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-12).setZ(Image2D.depth - 0.2f);
			}
			else if (this.m_PushTime < 0.5f)
			{
				this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-8).setZ(Image2D.depth - 0.2f);
			}
			else if (this.m_PushTime < 0.55f)
			{
				this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS-4).setZ(Image2D.depth - 0.2f);
			}
			else if (this.m_PushTime < 0.6f)
			{
				this.pushimg.draw(DF_PUSH_XPOS, DF_PUSH_YPOS).setZ(Image2D.depth - 0.2f);
			}
		}
		// Each visible pointer runs the same 0.6 second bob at its nTutorialXpos and nTutorialYpos
		// position, recreating its image if TutorialCheck destroyed it.
		if (!this.bReadyStartAni && !this.bFloorNotStartAni)
		{
			for (int m = 0; m < 5; m++)
			{
				if (this.m_bTutorialDraw[m])
				{
					this.m_TutorialTime[m] += Time.deltaTime;
					if (this.Tutorialimg[m] == null)
					{
						this.Tutorialimg[m] = new Image2D(3, "touch", true);
					}
					if (this.m_TutorialTime[m] > 0.6f)
					{
						this.m_TutorialTime[m] = 0f;
					}
					this.Tutorialimg[m].setZ(1.89f);
					if (this.m_TutorialTime[m] < 0.3f)
					{
						if (this.m_TutorialTime[m] < 0.05f)
						{
							this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m]);
						}
						else if (this.m_TutorialTime[m] < 0.1f)
						{
							this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 4);
						}
						else if (this.m_TutorialTime[m] < 0.15f)
						{
							this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 8);
						}
						else if (this.m_TutorialTime[m] < 0.2f)
						{
							this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 12);
						}
						else if (this.m_TutorialTime[m] < 0.25f)
						{
							this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 16);
						}
						else if (this.m_TutorialTime[m] < 0.3f)
						{
							this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 20);
						}
					}
					else if (this.m_TutorialTime[m] < 0.35f)
					{
						this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 20);
					}
					else if (this.m_TutorialTime[m] < 0.4f)
					{
						this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 16);
					}
					else if (this.m_TutorialTime[m] < 0.45f)
					{
						this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 12);
					}
					else if (this.m_TutorialTime[m] < 0.5f)
					{
						this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 8);
					}
					else if (this.m_TutorialTime[m] < 0.55f)
					{
						this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m] - 4);
					}
					else if (this.m_TutorialTime[m] < 0.6f)
					{
						this.Tutorialimg[m].draw(this.nTutorialXpos[m], this.nTutorialYpos[m]);
					}
				}
			}
		}
		// These are the placement and miss effects for each pile. When a placement effect ends,
		// the result popup is requested if the computer has run out of cards.
		for (int n = 0; n < 2; n++)
		{
			if (this.bShowCardAni[n] && this.ShowCard[n] == null)
			{
				this.ShowCard[n] = new EffectParticle("crab");
				this.ShowCard[n].setStartDelay(0.1f);
				this.ShowCard[n].setPosition(this.nCenterCardXpos[n] + 43, this.nCenterCardYpos[n] + 65);
				this.ShowCard[n].play(false);
			}
			if (this.ShowCard[n] != null && !this.ShowCard[n].isPlay())
			{
				this.bShowCardAni[n] = false;
				this.ShowCard[n].destroy();
				this.ShowCard[n] = null;
				if (this.IsComputerGameOver())
				{
					this.nNotificationID = MainApp.eState.EN_RESULT_POPUP;
				}
			}
			if (this.bShowXCardAni[n] && this.ShowXCard[n] == null)
			{
				Ctrl.theSoundMgr.playFX(SoundManager.SND_MISS);
				this.ShowXCard[n] = new EffectParticle("miss");
				this.ShowXCard[n].setPosition(this.nCenterCardXpos[n] + 43, this.nCenterCardYpos[n] + 65);
				this.ShowXCard[n].play(false);
			}
			if (this.ShowXCard[n] != null && !this.ShowXCard[n].isPlay())
			{
				this.bShowXCardAni[n] = false;
				this.ShowXCard[n].destroy();
				this.ShowXCard[n] = null;
			}
		}
		// Starting the floor-card move cancels all pile effects so they do not overlap it.
		if (this.bFloorCardMoveAni && this.FloorCardMoveEff == null)
		{
			for (int i = 0; i < 2; i++)
			{
				if (this.ShowCard[i] != null)
				{
					this.bShowCardAni[i] = false;
					this.ShowCard[i].destroy();
					this.ShowCard[i] = null;
				}
				if (this.ShowXCard[i] != null)
				{
					this.bShowXCardAni[i] = false;
					this.ShowXCard[i].destroy();
					this.ShowXCard[i] = null;
				}
			}
			this.FloorCardMoveEff = new EffectParticle("no_card");
			this.FloorCardMoveEff.addPosition(0f, 42f);
			this.FloorCardMoveEff.play(false);
		}
		if (this.FloorCardMoveEff != null && !this.FloorCardMoveEff.isPlay())
		{
			this.bFloorCardMoveAni = false;
			this.FloorCardMoveEff.destroy();
			this.FloorCardMoveEff = null;
		}
		// The win and miss effects follow the same flag-then-effect lifecycle at their default
		// position.
		if (this.bWinAni && this.WinEff == null)
		{
			this.WinEff = new EffectParticle("win");
			this.WinEff.play(false);
		}
		if (this.WinEff != null && !this.WinEff.isPlay())
		{
			this.bWinAni = false;
			this.WinEff.destroy();
			this.WinEff = null;
		}
		if (this.bMissAni && this.MissEff == null)
		{
			Ctrl.theSoundMgr.playFX(SoundManager.SND_MISS);
			this.MissEff = new EffectParticle("miss");
			this.MissEff.play(false);
		}
		if (this.MissEff != null && !this.MissEff.isPlay())
		{
			this.bMissAni = false;
			this.MissEff.destroy();
			this.MissEff = null;
		}
		this.StageAnidraw();
		this.procBtnNotification();
	}

	/// <summary>
	/// Carries out the deck refills requested through bDeckCardAni. For the human, a my_deck_ani
	/// effect is created and played; in the same frame the flag is cleared and ChangeOpenCard moves
	/// a deck card into the open slots. The effect is destroyed once it stops. The computer gets no
	/// effect, and its ChangeOpenCard runs at once.
	/// </summary>
	private void DeckCardProcessDraw()
	{
		for (int i = 0; i < 2; i++)
		{
			if (this.bDeckCardAni[i])
			{
				if (this.DeckCard[i] == null)
				{
					if (i == 0)
					{
						this.DeckCard[i] = new EffectParticle("my_deck_ani");
						this.DeckCard[i].addPosition(0f, 0f);
					}
					else if (i == 1 && this.bDeckCardAni[i])
					{
						this.bDeckCardAni[i] = false;
						this.m_pPlayer[i].ChangeOpenCard();
					}
				}
				if (this.DeckCard[i] != null)
				{
					this.DeckCard[i].play(false);
				}
			}
			if (this.DeckCard[i] != null)
			{
				if (i == 1)
				{
					if (this.bDeckCardAni[i])
					{
						this.bDeckCardAni[i] = false;
						this.m_pPlayer[i].ChangeOpenCard();
					}
				}
				else if (this.bDeckCardAni[i])
				{
					this.bDeckCardAni[i] = false;
					this.m_pPlayer[i].ChangeOpenCard();
				}
				if (!this.DeckCard[i].isPlay())
				{
					this.DeckCard[i].destroy();
					this.DeckCard[i] = null;
				}
			}
		}
	}

	/// <summary>
	/// Runs the two start sequences. The intro shows the stage image and number at full alpha for
	/// 0.5 seconds, then gets the alpha from GetMoveXpos with 255, 0, the time past 0.5 and a 0.5
	/// duration. Once that alpha is 0, the images are destroyed and the start sound and ready
	/// effect play once. When the effect ends, setBack(false) reveals the cards and input resumes.
	/// The floor-restart sequence does the same with the second start sound and effect.
	/// </summary>
	private void StageAnidraw()
	{
		if (this.bReadyStartAni)
		{
			float deltaTime = Time.deltaTime;
			this.StageAniTime += deltaTime;
			int nAlpha = 255;
			if (this.StageAniTime > 0.5)
			{
				nAlpha = BKUtility.getInstance.GetMoveXpos(255, 0, this.StageAniTime - 0.5f, 0.5f);
			}
			if (nAlpha != 0)
			{
				if (this.m_pStageBackimg != null)
				{
					this.m_pStageBackimg.setAlpha255(nAlpha);
					this.m_pStageBackimg.draw(this.nStageBackXpos, this.nStageBackYpos).setZ(1.89f);
				}
				if (this.m_pStageNumber != null)
				{
					this.m_pStageNumber.setAlpha255(nAlpha);
					// Single-digit stage numbers are shifted 24 units right so they stay centred.
					if (StageInfo.getInstance.GetNowStage() < 10)
					{
						this.m_pStageNumber.draw((int)(this.nStageBackNumXpos + 24f), (int)this.nStageBackNumYpos, 1.88f);
					}
					else
					{
						this.m_pStageNumber.draw((int)this.nStageBackNumXpos, (int)this.nStageBackNumYpos, 1.88f);
					}
				}
			}
			else
			{
				if (this.m_pStageNumber != null)
				{
					this.m_pStageNumber.destroy();
					this.m_pStageNumber = null;
				}
				if (this.m_pStageBackimg != null)
				{
					this.m_pStageBackimg.destroy();
					this.m_pStageBackimg = null;
				}
				if (this.ReadyStartEff == null)
				{
					Ctrl.theSoundMgr.playFX(SoundManager.SND_START);
					this.ReadyStartEff = new EffectParticle("ready_start");
					this.ReadyStartEff.play(false);
				}
				if (this.ReadyStartEff != null && !this.ReadyStartEff.isPlay())
				{
					this.bReadyStartAni = false;
					this.ReadyStartEff.destroy();
					this.ReadyStartEff = null;
					this.setBack(false);
				}
			}
		}
		else if (this.bFloorNotStartAni)
		{
			if (this.ReadyStartEff == null)
			{
				Ctrl.theSoundMgr.playFX(SoundManager.SND_START2);
				this.ReadyStartEff = new EffectParticle("ready_start2");
				this.ReadyStartEff.play(false);
			}
			if (this.ReadyStartEff != null && !this.ReadyStartEff.isPlay())
			{
				this.bFloorNotStartAni = false;
				this.ReadyStartEff.destroy();
				this.ReadyStartEff = null;
				this.setBack(false);
			}
		}
	}

	/// <summary>
	/// Forwards a pending scene change: a non-negative nNotificationID is copied to MainApp.nScene
	/// and reset to -1, so it is sent only once.
	/// </summary>
	private void procBtnNotification()
	{
		if (this.nNotificationID < 0)
		{
			return;
		}
		MainApp.getInstance.nScene = this.nNotificationID;
		this.nNotificationID = -1;
	}

	/// <summary>
	/// Tests whether the hand value is one above or one below the floor value on a 1 to 13 cycle
	/// that wraps both ways. For example, floor 13 accepts 12 and 1, floor 1 accepts 2 and 13, and
	/// floor 7 accepts 6 and 8.
	/// </summary>
	public bool CheckCard(int nFloorCard, int nHandCard)
	{
		bool result = false;
		int nNumber = nFloorCard + 1;
		if (nNumber == 14)
		{
			nNumber = 1;
		}
		int nNumber2 = nFloorCard - 1;
		if (nNumber2 == 0)
		{
			nNumber2 = 13;
		}
		if (nHandCard == nNumber || nHandCard == nNumber2)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Chooses the pile a card may go to, returning 0 or 1 for a pile or 2 when none fits. While a
	/// pile is empty and nobody is out of cards, a player may use only their own pile, which takes
	/// any card if empty or an adjacent one. Otherwise an empty pile is chosen first, then the
	/// first pile the card fits. With piles 4 and 9, for example, a 10 returns 1 and a 6 returns 2.
	/// </summary>
	public int CheckFloor(int nCardNum, int nPlayerKind)
	{
		int result = 2;
		bool bFloor = false;
		if (this.m_pFloor.GetCardNumber(0) == 0 || this.m_pFloor.GetCardNumber(1) == 0)
		{
			bFloor = true;
		}
		for (int i = 0; i < 2; i++)
		{
			// Once a player is out of cards, the own-pile rule is dropped, so the remaining player
			// can use either pile.
			if (this.m_pPlayer[i] != null && this.m_pPlayer[i].IsGameOver())
			{
				bFloor = false;
			}
		}
		if (bFloor)
		{
			if (this.m_pFloor.GetCardNumber(nPlayerKind) == 0)
			{
				result = nPlayerKind;
			}
			else if (this.CheckCard(this.m_pFloor.GetCardNumber(nPlayerKind), nCardNum))
			{
				result = nPlayerKind;
			}
		}
		else if (this.m_pFloor.GetCardNumber(0) == 0 && this.m_pFloor.GetCardNumber(1) == 0)
		{
			result = nPlayerKind;
		}
		else
		{
			for (int j = 0; j < 2; j++)
			{
				if (this.m_pFloor.GetCardNumber(j) == 0)
				{
					result = j;
					return result;
				}
			}
			for (int k = 0; k < 2; k++)
			{
				if (this.CheckCard(this.m_pFloor.GetCardNumber(k), nCardNum))
				{
					result = k;
					return result;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Plays at most one computer card per call. It scans open slots 0 to 3 in order and sends the
	/// first card that CheckFloor places on a pile, marking it state 2 and starting the placement
	/// effect over that pile. If no card fits, nothing changes.
	/// </summary>
	public void ComputerAICheck()
	{
		for (int i = 0; i < 4; i++)
		{
			if (this.m_pPlayer[1] != null && this.m_pPlayer[1].m_pOpenCard[i] != null)
			{
				int nFloorPlace = this.CheckFloor(this.m_pPlayer[1].m_pOpenCard[i].idx, 1);
				switch (nFloorPlace)
				{
				case 0:
					this.m_pPlayer[1].SetPutCard(i, -1, -1);
					this.m_pPlayer[1].GetPutCard().setCenterPlace(nFloorPlace);
					this.m_pPlayer[1].m_pOpenCard[i].setCenterPlace(nFloorPlace);
					this.m_pPlayer[1].m_pOpenCard[i].setState(2);
					this.bShowCardAni[nFloorPlace] = true;
					return;
				case 1:
					this.m_pPlayer[1].SetPutCard(i, -1, -1);
					this.m_pPlayer[1].GetPutCard().setCenterPlace(nFloorPlace);
					this.m_pPlayer[1].m_pOpenCard[i].setCenterPlace(nFloorPlace);
					this.m_pPlayer[1].m_pOpenCard[i].setState(2);
					this.bShowCardAni[nFloorPlace] = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Handles a touch on one of the human's open cards; touches are swallowed while a start effect
	/// plays or a miss is active. A card that fits is sent to its pile the same way as the
	/// computer's. A card that fits nowhere triggers a miss: the open cards get SetBack(true), the
	/// miss timer starts, and setState(5) supplies the pile for the miss effect. Other touches go
	/// to the base control.
	/// </summary>
	public override bool onPressed(int px, int py)
	{
		if (this.bReadyStartAni || this.bFloorNotStartAni)
		{
			return true;
		}
		if (PacketSyncInfo.getInstance.IsCardMiss())
		{
			return true;
		}
		for (int i = 0; i < 4; i++)
		{
			if (this.m_pPlayer[0] != null && this.m_pPlayer[0].m_pOpenCard[i] != null && this.m_pPlayer[0].m_pOpenCard[i].IsTouch(px, py))
			{
				this.m_TutorialTime[i] = 0f;
				this.m_bTutorialDraw[i] = false;
				if (this.Tutorialimg[i] != null)
				{
					this.Tutorialimg[i].destroy();
					this.Tutorialimg[i] = null;
				}
				int nFloorPlace = this.CheckFloor(this.m_pPlayer[0].m_pOpenCard[i].idx, 0);
				switch (nFloorPlace)
				{
				case 0:
					this.m_pPlayer[0].SetPutCard(i, -1, -1);
					this.m_pPlayer[0].GetPutCard().setCenterPlace(nFloorPlace);
					this.m_pPlayer[0].m_pOpenCard[i].setCenterPlace(nFloorPlace);
					this.m_pPlayer[0].m_pOpenCard[i].setState(2);
					this.bShowCardAni[nFloorPlace] = true;
					break;
				case 1:
					this.m_pPlayer[0].SetPutCard(i, -1, -1);
					this.m_pPlayer[0].GetPutCard().setCenterPlace(nFloorPlace);
					this.m_pPlayer[0].m_pOpenCard[i].setCenterPlace(nFloorPlace);
					this.m_pPlayer[0].m_pOpenCard[i].setState(2);
					this.bShowCardAni[nFloorPlace] = true;
					break;
				case 2:
				{
					this.OpenCardShow(0, true);
					PacketSyncInfo.getInstance.SetCardMiss(true);
					this.m_pPlayer[0].SetPutCard(i, -1, -1);
					int nCenterPlace = this.m_pPlayer[0].m_pOpenCard[i].setState(5);
					this.m_pPlayer[0].GetPutCard().setCenterPlace(nCenterPlace);
					break;
				}
				}
				return true;
			}
		}
		return base.onPressed(px, py);
	}

	public override bool onDragged(int px, int py)
	{
		return base.onDragged(px, py);
	}

	/// <summary>
	/// Releases are swallowed during the start effects; otherwise the base control handles them.
	/// </summary>
	public override bool onReleased(int px, int py)
	{
		return this.bReadyStartAni || this.bFloorNotStartAni || base.onReleased(px, py);
	}
}
