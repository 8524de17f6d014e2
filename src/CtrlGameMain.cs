/*
 * Runs one timed round of a 7-by-11 chain-matching block game. A press starts a chain, drags
 * extend it to orthogonally adjacent blocks of the same type (rainbow blocks act as wildcards),
 * and the release sets nLock to 1. Each onPaint frame advances the timers and fever gauge,
 * resolves a chain in destroyBlock or a pressed item in itemBlock, draws the blocks, refills the
 * top row and removes finished effects. nLock orders these phases: input is taken only at 0, and
 * it returns to 0 once every block's draw reports idle. When the 60-second timer runs out, a
 * game-over effect plays and the scene switches through procBtnNotification.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CtrlGameMain : CtrlScene 
{
	/// <summary>
	/// Grid origin in screen pixels; cell (x, y) is drawn at xStart + x*BLOCKSIZE, yStart +
	/// y*BLOCKSIZE.
	/// </summary>
	public const int xStart = 5;
	public const int yStart = 88;
	public const int BLOCKSIZE = 85;
	public const int MAX_H = 7;
	public const int MAX_V = 11;
	public const float GRAVITY = 1550;
	private const int MAX_WIDTH = MAX_H * BLOCKSIZE;
	private const int MAX_HEIGHT = MAX_V * BLOCKSIZE;

	/// <summary>
	/// Types below NBLOCK are ordinary colours. MONEYBLOCK equals NBLOCK, so every "type &lt;
	/// NBLOCK" test excludes it. RAINBOWBLOCK is the wildcard, and types above it (up to 15) are
	/// item blocks handled in itemBlock.
	/// </summary>
	public const int MONEYBLOCK = 9;
	public const int RAINBOWBLOCK = 10;
	public const int BOMBBLOCK = 14;
	public const int NBLOCK = 9;
	
	private const int MAX_TIME = 60;
	private const int COMBO_TIME = 3;



	/// <summary>
	/// Static, so initGame allocates it once and retry reuses it; a cell's index is y*7 + x.
	/// </summary>
	public static Block[] blocks = null;
	public int MAX_SIZE = 7 * 11;
	
	/// <summary>
	/// Index and type of the item block pressed this frame; itemBlock consumes them whenever
	/// nItemBlock is non-zero.
	/// </summary>
	public int nItemBlockIdx = 0;
	public int nItemBlock = 0;
	
	/// <summary>
	/// Fever gauge value in 0..100; reaching 100 starts fever mode.
	/// </summary>
	private int nFeverScore = 0;
	
	private float tmTimer = 0;
	private float tmMinusFever = 0;
	
	/// <summary>
	/// Five timer digit images: slot 2 is a fixed separator, the others show two whole-second and
	/// two fractional digits.
	/// </summary>
	private Image2D[] imgTimer = new Image2D[5];
	private int[] nImgTime = new int[5];
	
	public static bool bFeverMode = false;
	public Image2D imgFeverFG;
	
	private float tmCombo = 0;
	private int nComboCount = 0;
	
	private bool bHurryup = false;
	
	/// <summary>
	/// Game-over phase: 0 playing, 1 game-over effect playing, 2 finished with the scene change
	/// requested.
	/// </summary>
	private int nEOG = 0;
	
	private EffectParticle startEff = null;
	private EffectParticle eogEff = null;
	
	private float tmFeverEff = 0;

	public static List<EffectParticle> effectList = new List<EffectParticle>();
	
	NumberSprite scoreNum = null;
	
	exAtlas numAtlas = null;

	/// <summary>
	/// Grid indices destroyed by the last chain, filled from 0 up to nDestroyCount; nTempDestroyCnt
	/// counts the extra blocks feverBomb destroys.
	/// </summary>
	private int[] destroyArray;
	private int nDestroyCount = 0;
	private int nTempDestroyCnt = 0;

	private int selectedType;
	/// <summary>
	/// Each entry packs a cell as x &lt;&lt; 24 | y; for example x=3, y=2 decodes in destroyBlock
	/// to index 3 + 7*2 = 17.
	/// </summary>
	public List<int> selectedList = new List<int>();
	/// <summary>
	/// Last cell added to the chain; -1 means no press is in progress, which makes onDragged ignore
	/// drags.
	/// </summary>
	private int xLast = -1;
	private int yLast = -1;
	
	/// <summary>
	/// Exclusive right and bottom grid edges in pixels: 595 + 5 = 600 and 935 + 88 = 1023.
	/// </summary>
	private int mx = MAX_WIDTH+5;
	private int my = MAX_HEIGHT+88;
	
	/// <summary>
	/// Phase lock: 0 accepts input, 1 is set by onReleased, 2 means a selection was resolved, 3 a
	/// chain of three or more (item blocks spawn once blocks settle), 4 an item block was used.
	/// </summary>
	private int nLock = 0;
	
	/// <summary>
	/// True while the chain's colour is still open because its last matching block was a rainbow.
	/// </summary>
	private bool bRainbow = false;
	
	private int[] types = new int[6];

	public override void prepare ()
	{
		// The fever foreground starts clipped to 100 pixels wide; drawFeverGauge re-clips it every
		// frame to the gauge value.
		imgFeverFG = new Image2D(6, "fever_fg", true);
		imgFeverFG.draw(8, 60).setClipping(0, 0, 100, (int)imgFeverFG.getHeight()).setZ(1000); 
		
		CtrlButton btnOption = new CtrlButton (450, 3, new Image2D (6, "btnOption", true));
		// The option button posts notification id 10, which procBtnNotification writes into
		// MainApp.nScene.
		btnOption.setNotify (new CtrlNotify (this, CtrlGameMain.RAINBOWBLOCK));
		addChild (btnOption);

		initGame ();
	}
	
	public override void release ()
	{
		if(startEff != null)
			startEff.destroy();
		
		if(eogEff != null)
			eogEff.destroy();
		
		if(scoreNum != null) 
			scoreNum.destroy();

		endFeverMode ();
		
		imgFeverFG.destroy();
		
		Graphics2D.release();
		
		blocks_destroy();
		
		// The timer digit images exist only after drawTimer has loaded the atlas, so they are
		// destroyed only in that case.
		if(numAtlas != null)
		{
			numAtlas = null;
			for ( int i=0; i<5; i++ )
			{
				imgTimer[i].destroy();
			}
		}
		
	}

	public override void onPaint ()
	{
		// During fever, a fever effect spawns at screen centre every half second.
		if(bFeverMode) {
			tmFeverEff += Time.deltaTime;
			if(tmFeverEff > 0.5f) {
				addEffect ("FeverEffect", GameManager.cx, GameManager.cy);
				tmFeverEff = 0;
			}
		}
		
		// The combo countdown stops just below -0.1, so combo() can treat tmCombo <= 0 as an
		// expired window.
		if(tmCombo > -0.1) {
			tmCombo -= Time.deltaTime;
		}
		
		drawCurScore();
		drawFeverGauge();
		destroyBlock ();

		itemBlock ();
		
		// idle stays true only when every existing block's draw returns true.
		bool idle = true;
		for (int i = MAX_SIZE-1; i >= 0; i--) {
			if (blocks [i] != null && !blocks [i].draw ()) {
				if (idle) {
					idle = false;
				}
			}
		}
		
		base.onPaint ();

		// Input unlocks only after all blocks settle. Item blocks spawn only after a chain of
		// three or more (nLock 3), not after a short selection or an item use.
		if (nLock >= 2 && idle) {
			if(nLock == 3)
				createItemBlock ();

			nLock = 0;
		}
		
		genBlock ();


		drawEffect ();
		
		eog();
		
		procBtnNotification();
	}
	
	public override void onGUI ()
	{

	}

	private void drawCurScore()
	{
		if(scoreNum == null)
		{
			scoreNum = new NumberSprite(13, -1, 16, false);
		}
		
		scoreNum.setNum(MainApp.getInstance.nGameScore);
		
		scoreNum.draw(GameManager.cx + 20,  15, exPlane.Anchor.TopCenter);
	}
	
	private void eog()
	{
		// Phase 0 waits for the timer to pass MAX_TIME. Phase 1 waits for the game-over effect to
		// finish, then ends fever and requests scene 20 once.
		if(nEOG == 0) {
			if(tmTimer > MAX_TIME) {
				nEOG = 1;
				if(eogEff == null)
				{
					eogEff = new EffectParticle("GameOverEffect");
				}
				
				eogEff.setPosition(GameManager.cx, GameManager.cy);
				eogEff.play(false);
			}
		}
		else if(nEOG == 1)
		{
			if(!eogEff.isPlay())
			{
				endFeverMode();
			
				eogEff.destroy();
				eogEff = null;
			
				nEOG = 2;
				nNotificationID = 20; // go to result
			}
		}
	}
	
	private void drawFeverGauge()
	{
		float tick = Time.deltaTime;
		
		Graphics2D.drawCacheImage(6, "fever_bg", 8,60, 101.9f);
			
		// While the start effect plays, and after game over, the timer is held; only the gauge
		// background is drawn.
		if(startEff != null)
		{
			if(!startEff.isPlay())
			{
				Graphics2D.clear();
				
				startEff.destroy();
				startEff = null;
			}
			return;
		}
		
		if(nEOG > 0) {
			return;
		}
		
		tmTimer += tick;
		tmMinusFever += tick;
					
		// Hurry-up fires once, when 10 seconds remain.
		if(!bHurryup && tmTimer >= 50) {
			addEffect ("Hurryup", GameManager.cx, GameManager.cy);
			bHurryup = true;
		}
		
		drawTimer();
		
		// The gauge drains once per elapsed second. In fever mode it drops by 14 and fever ends
		// below 0: from 100 that is the eighth second (100 - 7*14 = 2, then -12). Otherwise it
		// drops by 2, clamped at 0.
		if(tmMinusFever > 1.0f) {
			tmMinusFever -= 1f;
			
			if(bFeverMode) {
				nFeverScore -= CtrlGameMain.BOMBBLOCK;
				if(nFeverScore < 0) {
					endFeverMode();
				}
			} else {
				nFeverScore -= 2;
				if(nFeverScore < 0) {
					nFeverScore = 0;
				}
			}
		}
		
		// The foreground is clipped to the gauge fraction of its width, so 50 shows half; at 0 it
		// is pushed to Z 10000.
		if (nFeverScore > 0) {
			imgFeverFG.setClipping ( 0, 0, (int)(nFeverScore * imgFeverFG.getWidth()/100), (int)imgFeverFG.getHeight()).setZ(101.8f);
		}
		else
			imgFeverFG.setZ(10000);
		
	}
	
	private void drawTimer()
	{
		// On first use this loads the digit atlas and builds the five images 33 pixels apart from
		// x=15, with the separator at 81.
		if(numAtlas == null) {			
			numAtlas = (exAtlas)Resources.Load("exAtlases/" + def.strAtlasName[10], Image2D.staticAtlas.GetType());
		
			for(int i = 0; i < 5; ++i ) {
				if ( i != 2 ) {
	            	imgTimer[i] = new Image2D (numAtlas, 10, "0");
	            	imgTimer[i].draw (15+(i*33), 10).setZ(100);
				}
			}
			
			imgTimer[2] = new Image2D(numAtlas, 10, "c");
			imgTimer[2].draw(81, 10).setZ(100);
		}
		
		// Remaining seconds are split into digits: tmTimer 12.345 gives sec 47.655, so the digits
		// are 4 and 7, then 6 and 5 after the separator.
		float sec = MAX_TIME - (tmTimer*1000)/1000.0f;
		if(sec < 0) sec = 0;
		nImgTime[0] = (int)sec / 10;
		nImgTime[1] = (int)sec % 10;
		
		nImgTime[3] = (int)(sec*10)%10;
		nImgTime[4] = (int)(sec*100)%10;

		for ( int i = 0; i < 5; ++i ) {
			if ( i != 2 ) {
            	imgTimer[i].setTexture ( numAtlas, nImgTime[i].ToString() );
			}

		}
	}
	
	private void initGame()
	{
		// The arrays are allocated once; every call refills the blocks array with fresh blocks.
		if(destroyArray == null) {
			destroyArray = new int[MAX_SIZE];
		}
		
		if(blocks == null) {
			blocks = new Block[MAX_SIZE];
		}
		
		int i;

		System.DateTime nvDateTime = System.DateTime.Now;
		
		// Seeds Unity's random generator from the low 28 bits of the clock ticks.
		UnityEngine.Random.seed = (int)(nvDateTime.Ticks & 268435455);
		for (i = 0; i < MAX_SIZE; i++)
		{
			blocks[i] = new Block (this, i, xStart+(i%7*85), yStart+(i/7*85), true);
		}
		
		endFeverMode();
		
		bHurryup = false;
		nComboCount = 0;
		nEOG = 0;
		nFeverScore = 0;
		tmTimer = tmMinusFever = tmCombo = 0;
		bFeverMode = false;
		
		MainApp.getInstance.nGameScore = MainApp.getInstance.nExp = MainApp.getInstance.nGetMoney = 0;

		selectedList.Clear();

		resetAllEffect();
		
		// The start effect is reused if it already exists; while it plays, drawFeverGauge holds
		// the timer.
		if(startEff == null)
		{
			startEff = new EffectParticle("GameStartEffect");
		}
		
		startEff.setPosition(GameManager.cx, GameManager.cy);
		startEff.play(false);
	}
	
	private void blocks_destroy()
	{
		for (int i = 0; i < MAX_SIZE; i++)
		{
			if(blocks[i] != null)
			blocks[i].destroy ();
		}
	}
	
	private void genBlock()
	{
		// Only the top row is refilled here: any empty cell gets a new block, built with false as
		// the last argument, unlike the initial layout.
		for (int i = 0; i < 7; i++)
		{
			if(blocks[i] == null) {
				blocks[i] = new Block (this, i, xStart+(i*85), yStart, false);
			}
		}

	}

	private void createItemBlock()
	{		
		// A 10% chance of a random item type from 10 to 15 (16 is exclusive), then an independent
		// 50% chance of a rainbow block.
		if ( UnityEngine.Random.Range(0, 100) < RAINBOWBLOCK )
		{
			_createItemBlock(UnityEngine.Random.Range(RAINBOWBLOCK, 16));
		}
		
		if ( UnityEngine.Random.Range(0, 100) < 50 )
		{
			_createItemBlock(RAINBOWBLOCK);
		}
		
		// After a chain of five or more, one cell that the chain emptied becomes a money block.
		// Once any listed cell holds an ordinary block, random picks among the first nDestroyCount
		// entries repeat until one is settled (state 1) and ordinary.
		if(nDestroyCount > 4)
		{
			int i=0;
			foreach(int n in destroyArray)
			{
				if(blocks[n]!= null && blocks[n].type < NBLOCK)
				{
					while(true)
					{
						int r = UnityEngine.Random.Range(0, nDestroyCount);
						int x = destroyArray[r];
						if(blocks[x] != null && blocks[x].state == 1 && blocks[x].type < NBLOCK)
						{
							blocks[x].type = MONEYBLOCK;
							
							blocks[x].img.setTexture(3,MONEYBLOCK.ToString()); 
							addEffect ("BlockChange", (int)(blocks[x].xPos+42), (int)(blocks[x].yPos+42));

							break;
						}
					}
					break;
				}
			}
		}
	}
	
	private void _createItemBlock(int item)
	{
		// Picks random cells until one is settled and ordinary, then gives it the item's type and
		// texture.
		int n = 0;
		while(n == 0)
		{
			int r = UnityEngine.Random.Range(0, MAX_SIZE);
			if(blocks[r] != null && blocks[r].state == 1 && blocks[r].type < NBLOCK)
			{
				blocks[r].type = item;
				
				blocks[r].img.setTexture(3, item.ToString()); 
				addEffect ("BlockChange", (int)(blocks[r].xPos+42), (int)(blocks[r].yPos+42));
				
				n = 1;
			}
		}
	}
	
	private void destroyBlock()
	{
		// Moves nLock from 1 to 2 straight away, so a later frame does not resolve the same
		// selection again.
		if(nLock == 1)
		{	
			nLock = 2;
			
			int index = 0;
			for (int i = 0; i < MAX_SIZE; i++)
			{
				if(blocks[i] != null) {
					blocks[i].bPress = false;
				}
			}
			
			// A chain of three or more is destroyed and scored. A single money block is collected
			// on its own for 50. A two-block selection is discarded.
			if(selectedList.Count > 2)
			{
				nDestroyCount = nTempDestroyCnt = 0;
				
				bool beNotify = false;
				foreach(int val in selectedList)
				{
					index = ((val >> 24) & 0xFFF) + (MAX_H * (val & 0xFFF));
					
					// Any money block in the chain pays a bonus sized by the whole chain length.
					if(!beNotify && blocks[index].type == MONEYBLOCK) {
						beNotify = true;
					}

					blocks[index]._destroy();
					destroyArray[nDestroyCount++] = index;
				}
				
				if(beNotify) {
					addMoney(nDestroyCount);
				}
				
				feverBomb();
				addScore();
				combo ();
				
				nLock = 3;
			}
			else if(selectedList.Count == 1)
			{
				index = ((selectedList[0] >> 24) & 0xFFF) + (MAX_H * (selectedList[0] & 0xFFF));
				
				if (blocks[index].type == MONEYBLOCK) {
					blocks[index]._destroy ();
					
					addMoney (1);
				}
			}
			
			selectedList.Clear();	
		}
	}
	
	private void combo()
	{
		// The first clear, or any clear after the 3-second window has lapsed, counts as 1; a clear
		// inside the window adds to the count. From the second chained clear, the combo effect
		// shows 50 pixels above the last destroyed block.
		if((++nComboCount) == 1) {
			tmCombo = COMBO_TIME;
		} else {
			if(tmCombo <= 0) {
				nComboCount = 1;
			}

			tmCombo = COMBO_TIME;
		}
		
		if(nComboCount > 1) {
			addEffect ("Combo", (int)blocks[destroyArray[(nDestroyCount-1)]].xPos+42, (int)blocks[destroyArray[(nDestroyCount-1)]].yPos+42-50);
		}
	}
	
	private void addMoney ( int cnt )
	{
		// Adds to the game score: 50 for one block, otherwise 50 times the triangular number, so 3
		// blocks give 6*50 = 300.
		if ( cnt == 1 )
		{
			MainApp.getInstance.nGameScore += 50;
			return;
		}
		
		MainApp.getInstance.nGameScore += (int)(((1+cnt)/2f)*cnt) * 50; 
	}
	
	private void addScore()
	{
		// Neighbours destroyed by feverBomb are scored together with the chain.
		_addScore(nDestroyCount+nTempDestroyCnt);
	}
	
	private void _addScore(int cnt)
	{
		// Scores 10 times the triangular number of the count: 4 blocks give (5/2)*4 = 10, so 100
		// points; 5 blocks give 150.
		MainApp.getInstance.nGameScore += (int)(((1+cnt)/2f)*cnt) * 10; 
	}
	
	private void feverBomb ()
	{
		// In fever mode, each destroyed cell also destroys its settled ordinary neighbours left,
		// right, above and below, with edge checks at columns 0 and 6 and rows 0 and 10.
		if(!bFeverMode) {
			return;
		}
		
		int index = 0;
		
		int px, py;
		int nCnt = 0;
		for (int i = 0; i < nDestroyCount; i++) 
		{
			index = destroyArray[i];
			
			px = index % MAX_H;
			py = index / MAX_H;
			
			if(px < 6 && blocks[index+1].state == 1 && blocks[index+1].type < NBLOCK) {
				blocks[index+1]._destroy();
				nCnt++;
			}
			
			if(px > 0 && blocks[index-1].state == 1 && blocks[index-1].type < NBLOCK) {
				blocks[index-1]._destroy();
				nCnt++;
			}
			
			if(py < 10 && blocks[index+MAX_H].state == 1 && blocks[index+MAX_H].type < NBLOCK) {
				blocks[index+MAX_H]._destroy();
				nCnt++;
			}
			
			if(py > 0 && blocks[index-MAX_H].state == 1 && blocks[index-MAX_H].type < NBLOCK) {
				blocks[index-MAX_H]._destroy();
				nCnt++;
			}
		}
		
		nTempDestroyCnt += nCnt;
		
	}
	
	public void addFeverScore ( int n )
	{
		// The gauge does not fill during fever; crossing 100 is clamped back to 100 by
		// startFeverMode.
		if(bFeverMode)
			return;
		
		if((nFeverScore += n) >= 100 )
		{
			startFeverMode ();
		}
	}
	
	private void startFeverMode()
	{
		nFeverScore = 100;
		bFeverMode = true;
		
		// Resets the drain clock, so the first 14-point drain comes a full second later.
		tmMinusFever = 0;
		
		addEffect ("FeverEffect2", GameManager.cx, GameManager.cy);
	}
	
	private void endFeverMode()
	{
		nFeverScore = 0;
		bFeverMode = false;
		
		Graphics2D.clear();
	}

	private void itemBlock()
	{
		// Acts on the item pressed in onPressed, then sets nLock to 4 so input resumes once the
		// blocks settle.
		if ( nItemBlock > 0 )
		{
			int i = 0;
			int nType = 0;
			int cnt = 0;
			switch( nItemBlock )
			{
			// Item 11 destroys itself, counts types 0 to 5 across the board and clears every block
			// of the least common type present; ties go to the lowest type because the comparison
			// is strict.
			case 11:

				{
					blocks[nItemBlockIdx]._destroy ();
					
					for(i = 0; i < types.Length; i++) {
						types[i] = 0;
					}
					
					for ( i = 0; i < MAX_SIZE; i++ )
					{
						if(blocks[i].type < CtrlGameMain.NBLOCK) {
							types[blocks[i].type]++;
						}
					}
					
					int min = 999;
					for(i = 0; i < types.Length; i++) {
						if(types[i] == 0) {
							continue;
						}
						if(min > types[i]) {
							min = types[i];
							nType = i;
						}
					}
					
					clearBlocks(nType);
				}
				break;
			// Item 12 turns two random settled ordinary blocks into rainbows, then destroys
			// itself.
			case 12:
			
				i = 0;

				while(i < 2) 
				{
					nType = UnityEngine.Random.Range(0, MAX_SIZE);
					if(blocks[nType] != null && blocks[nType].state == 1 && blocks[nType].type < NBLOCK) {
						blocks[nType].type = RAINBOWBLOCK;
						blocks[nType].img.setTexture(3, blocks[nType].type.ToString()); 
						addEffect ("BlockChange", (int)(blocks[nType].xPos+42), (int)(blocks[nType].yPos+42));
						i++;
					}
				}
				
				blocks[nItemBlockIdx]._destroy ();

				break;
			// Item 13 recolours every ordinary border block to one random type from 0 to 5: top
			// row 0-6, bottom row 70-76, left column 7..63 and right column 13..69. The item
			// itself becomes that type instead of being destroyed.
			case 13:
				addEffect ("GetItem", (int)(blocks[nItemBlockIdx].xPos+42), (int)(blocks[nItemBlockIdx].yPos+42));
				
				nType = UnityEngine.Random.Range(0, 6);
				
				int index = 0;
				for ( i = 0; i < 7; i++ )
				{
					if(blocks[i].type < CtrlGameMain.NBLOCK) {
						blocks[i].type = nType;							
						blocks[i].img.setTexture(3,nType.ToString());
						addEffect ("BlockChange", (int)(blocks[i].xPos+42), (int)(blocks[i].yPos+42));
					}
					
					index = i+(10*7);
					if(blocks[index].type < CtrlGameMain.NBLOCK) {
						blocks[index].type = nType;
						blocks[index].img.setTexture(3,nType.ToString());
						addEffect ("BlockChange", (int)(blocks[index].xPos+42), (int)(blocks[index].yPos+42));
					}
						
				}
				
				for ( i = 7; i < MAX_SIZE-7; i +=7 )
				{
					if(blocks[i].type < CtrlGameMain.NBLOCK) {
						blocks[i].type = nType;					
						blocks[i].img.setTexture(3,nType.ToString());
						addEffect ("BlockChange", (int)(blocks[i].xPos+42), (int)(blocks[i].yPos+42));
					}
					
					index = i+7-1;
					if(blocks[index].type < CtrlGameMain.NBLOCK) {
						blocks[index].type = nType;
						blocks[index].img.setTexture(3,nType.ToString());
						addEffect ("BlockChange", (int)(blocks[index].xPos+42), (int)(blocks[index].yPos+42));
					}
				}
				
				blocks[nItemBlockIdx].bPress = false;
				blocks[nItemBlockIdx].type = nType;
				blocks[nItemBlockIdx].img.setTexture(3,nType.ToString());
				break;
			// Item 14 destroys and scores the ordinary blocks in its row and column: index 17
			// covers cells 14-20 and 3, 10, ..., 73.
			case 14:
		
				blocks[nItemBlockIdx]._destroy(nItemBlock);
				
				{
					int p = nItemBlockIdx / 7;
					
					for(i = 0; i < 7; ++i ) {
						index = (p*7)+i;
						
						if(blocks[index].type < CtrlGameMain.NBLOCK) {
							blocks[index]._destroy(nItemBlock);
							cnt++;
						}
					}

					p = nItemBlockIdx % 7;
					for(i = 0; i < 11; ++i) {
						index = (i*7)+p;
						
						if(blocks[index].type < CtrlGameMain.NBLOCK) {
							blocks[index]._destroy(nItemBlock);
							cnt++;
						}
					}
					
					_addScore(cnt);
				}
				break;
			// Item 15 destroys itself and starts fever mode with a full gauge.
			case 15:
				blocks[nItemBlockIdx]._destroy ();
				
				startFeverMode ();
				break;
			}
	
			nLock = 4;
			nItemBlock = 0;
		}
	}
	
	private void clearBlocks(int type)
	{
		int i;
		int cnt = 0;
		// Destroys every block of the given type and scores the whole count as one clear.
		for(i = 0; i < MAX_SIZE; ++i ) {
			if(blocks[i].type == type) {
				blocks[i]._destroy ();
				cnt++;
			}
		}
		
		_addScore(cnt);
	}
	
	public void drawEffect()
	{
		// Iterating backwards means removing a finished effect does not skip the next one.
		for(int i=effectList.Count-1; i>=0; --i)
		{
			if(effectList[i] != null && !effectList[i].isPlay())
			{
				effectList[i].destroy();
				effectList.Remove(effectList[i]);
			}
		}
	}
	
	public void addEffect (string strEff, int x, int y)
	{
		EffectParticle eff = new EffectParticle(strEff);
		eff.setPosition(x, y);
		eff.play(false);
		
		effectList.Add(eff);
	}
	
	private void resetAllEffect ()
	{
		for(int i=effectList.Count-1; i>=0; --i)
		{
			if(effectList[i] != null)
			{
				effectList[i].destroy();
				effectList.Remove(effectList[i]);
			}
		}
	}
	
	public void retry ()
	{
		// Destroys the old blocks before initGame puts new ones into the same static array.
		blocks_destroy();
		
		initGame();
	}
	
	public void pause ()
	{
		for(int i=effectList.Count-1; i>=0; --i)
		{
			if(effectList[i] != null)
			{
				effectList[i].hide();
			}
		}
	}
	
	public void resume ()
	{
		for(int i=effectList.Count-1; i>=0; --i)
		{
			if(effectList[i] != null)
			{
				effectList[i].show();
			}
		}
	}
	
	private void procBtnNotification()
	{
		// A pending notification id becomes the next scene number and is then cleared, so it is
		// applied once.
		if(nNotificationID < 0) {
			return;
		}
		
		MainApp.getInstance.nScene = nNotificationID;
		nNotificationID = -1;
	}



	public override bool onPressed (int px, int py)
	{
		// After game over, all input is swallowed.
		if (nEOG > 0) {
			return true;
		}
		
		// Presses count only while unlocked and inside the grid; the cell comes from integer
		// division by 85.
		if (nLock == 0 && px > xStart && py > yStart && px < mx && py < my) {
			int x = (px - xStart) / BLOCKSIZE;
			int y = (py - yStart) / BLOCKSIZE;
			int index = y * 7 + x;

			if (blocks [index] != null && blocks [index].state == 1) {
				// Item blocks are not chained; they are marked for itemBlock, which runs on the
				// next frame without waiting for release.
				if (blocks [index].type > RAINBOWBLOCK) {
					nItemBlockIdx = index;
					nItemBlock = blocks [index].type;

					blocks [index].bPress = true;
				} else {
					xLast = x;
					yLast = y;
					// Ordinary, money and rainbow blocks start a chain, with their own type as the
					// chain colour.
					selectedList.Add (x << 24 | y);
				
					selectedType = blocks [index].type;
				
					if (blocks [index].type == RAINBOWBLOCK) {
						bRainbow = true;
					}
				
					blocks [index].bPress = true;
				}
			}

			return true;
		}
		
		return base.onPressed (px, py);
	}
	
	public override bool onDragged (int px, int py)
	{
		if (nEOG > 0) {
			return true;
		}
		
		if (nLock == 0 && xLast >= 0 && px > xStart && py > yStart && px < mx && py < my) {
			int x = (px - xStart) / BLOCKSIZE;
			int y = (py - yStart) / BLOCKSIZE;
			int index = y * 7 + x;
			
			// A drag extends the chain only to a cell exactly one step horizontally or vertically
			// from the last one that is not already pressed.
			if ((Mathf.Abs (x - xLast) == 1 && y == yLast) || (Mathf.Abs (y - yLast) == 1 && x == xLast)) 
			{
				if(!blocks [index].bPress) {
					// While a rainbow is open any block qualifies, and the next ordinary block
					// fixes selectedType and closes the wildcard. Blocks above 10 are never added,
					// and a money block is refused while a rainbow is open.
					if(bRainbow || (blocks [index].type == selectedType) || (blocks [index].type == RAINBOWBLOCK)) 
					{
						int t = blocks [index].type;
						
						if(t == RAINBOWBLOCK) {
							bRainbow = true;
						}
				
						if (bRainbow && t < NBLOCK)
						{
							selectedType = t;
							bRainbow = false;
						}
						 	
						if(t <= RAINBOWBLOCK) {
							if(bRainbow && t == NBLOCK ) {
								return true;
							}
							
							xLast = x;
							yLast = y;
							blocks[index].bPress = true;
							selectedList.Add(x << 24 | y);
						}
					}
				}
			}
			
			return true;
		}
		
		return base.onDragged (px, py);
	}
	
	public override bool onReleased (int px, int py)
	{
		if (nEOG > 0) {
			return true;
		}
		
		// Ends the drag; nLock 1 hands any selection to destroyBlock on the next frame.
		xLast = yLast = -1;
		
		if(selectedList.Count > 0) {
			nLock = 1;
			return true;
		}
		
		return base.onReleased (px, py);
	}


}
