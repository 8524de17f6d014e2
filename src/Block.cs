/*
 * Runs one grid cell's block as a small state machine driven by draw, which the game calls each
 * frame. Idle blocks fall under gravity through the static CtrlGameMain.blocks array, moving into
 * the next row's slot each time they cover one block size. A block marked for destruction starts
 * an EffBomb effect, then waits in DESTROYING until the effect ends before it releases itself and
 * clears its slot.
 */
using UnityEngine;

public class Block
{
	public const int IDLE = 1;
	public const int DROP = 2;
	public const int DESTROY = 3;
	public const int DESTROYING = 4;
	
	public int state;
	public int type;
	public int destroyType;

	public float xPos;
	public float yPos;
	public float yOrg;

	public int idx;
	public bool bFirst = true;
	public bool bPress = false;
	public Image2D img;
	private EffBomb e = null;
	private CtrlGameMain gameMain = null;
	
	public Block (CtrlGameMain main, int idx, int x, int y, bool bFirst) {
		gameMain = main;
		this.bFirst = bFirst;

		prepare ();

		img = new Image2D (3, type.ToString(), true);
	
		this.idx = idx;

		xPos = x;
		yOrg = yPos = y;

		state = IDLE;
	}
	
	private void prepare ()
	{
		if(bFirst) {
			// Range(0, 62) on ints gives 0 to 61, so dividing by 10 gives 0 to 6; 6 comes only
			// from 60 or 61, so 2 draws in 62 pick a special type from RAINBOWBLOCK up to 15.
			type = UnityEngine.Random.Range(0, 62) / 10;
			if(type == 6) {
				type = UnityEngine.Random.Range (CtrlGameMain.RAINBOWBLOCK, 16);
			}
		}
		else
			type = UnityEngine.Random.Range (0, 6);
		
	}

	public void _destroy() {
		state = DESTROY;
	}
	
	public void _destroy(int n) {
		destroyType = n;
		_destroy();
	}
	
	/// <summary>
	/// Draw's DESTROYING case calls this before it nulls the slot, releasing both the effect and
	/// the image.
	/// </summary>
	public void destroy() {
		if(e != null) {
			e.destroy();
		}
		
		img.destroy ();
		img = null;
	}

	public bool draw ()
	{
		switch (state)
		{
		case DESTROY:
			state = DESTROYING;
			
			// Money blocks and types above RAINBOWBLOCK override any destroyType passed to
			// _destroy(int).
			if(type == CtrlGameMain.MONEYBLOCK) {
				destroyType = CtrlGameMain.MONEYBLOCK;
			} else if(type > CtrlGameMain.RAINBOWBLOCK) {
				destroyType = 100;
			}
			
			switch(destroyType)
			{
			case CtrlGameMain.BOMBBLOCK:
				e = new EffBomb(idx, "BombExplosion");
				break;
			case CtrlGameMain.MONEYBLOCK:
				break;
			case 100:
				e = new EffBomb(idx, "GetItem");
				break;
			default:
				break;
			}
			
			// Any destroyType without its own case falls back to the plain destroy effect, or its
			// fever version when bFeverMode is set.
			if ( e == null ) {
				e = new EffBomb( idx, CtrlGameMain.bFeverMode ? "BlockDestroy_Fever" : "BlockDestroy" );
			}
			
			e.setPosition((int)xPos+42, (int)yPos+42);
			e.play(false);

			break;
		case DESTROYING:
			// The slot stays occupied while the effect plays, so the block above sees a
			// non-dropping neighbour and cannot fall yet.
			if(!e.isPlay()) {
				if(CtrlGameMain.blocks[idx].type < CtrlGameMain.NBLOCK) {
					gameMain.addFeverScore(2);
				}
				
				CtrlGameMain.blocks[idx].destroy();
				CtrlGameMain.blocks[idx] = null;
			}
			
			break;
		default:
			drop ();
			
			if(bPress) {
				if ( type <= CtrlGameMain.RAINBOWBLOCK && type != CtrlGameMain.MONEYBLOCK ) {
            	
					img.setTexture ( 3, "b" + type.ToString() );
				} else {
					img.setColor( 0x80808080 );
				}	
			} else {
				img.setTexture ( 3, type.ToString() );
				img.setColor( 0xFFFFFFFF );
			}
			
			img.draw (xPos, yPos);
			break;
		}
		
		return state == IDLE;
	}
	
	public void drop()
	{
		// This is checked every frame, so an idle block starts falling as soon as the cell below
		// it clears.
		if ( canDrop() ) {
			state = DROP;
		}
		
		if ( state == DROP ) 
		{
			yPos += Time.deltaTime * CtrlGameMain.GRAVITY;
			// After falling one BLOCKSIZE from yOrg, the block moves MAX_H slots forward, which is
			// the same column one row down.
			if ( yPos - yOrg >= CtrlGameMain.BLOCKSIZE ) {
				CtrlGameMain.blocks[idx] = null;
				CtrlGameMain.blocks[idx += CtrlGameMain.MAX_H] = this;
				
				// A block that keeps falling keeps its overshoot in yPos and is snapped only when
				// it stops.
				state = canDrop() ? DROP : IDLE;
				yOrg = CtrlGameMain.yStart+(idx/7*85);
				
				if(state == IDLE) {
					yPos = yOrg;
				}
			}
		}
	}
	
	private bool canDrop()
	{
		// Blocks in the bottom row never drop.
		if(idx/CtrlGameMain.MAX_H == (CtrlGameMain.MAX_V-1)) {
			return false;
		}
		
		// A cell below that is still falling also counts as free, so a stacked column falls
		// together.
		return (CtrlGameMain.blocks [idx + CtrlGameMain.MAX_H] == null || CtrlGameMain.blocks [idx + CtrlGameMain.MAX_H].state == DROP);
		
	}
	
}
