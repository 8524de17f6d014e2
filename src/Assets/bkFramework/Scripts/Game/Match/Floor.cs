/*
 * Keeps up to two cards in fixed slots 0 and 1, drawn at the positions in nCenterFloorCardXpos and
 * nCenterFloorCardYpos. Cards placed through AddFloor or AddCard are turned face up. The slots own
 * their cards: replacing, deleting or destroying a card destroys it. draw() paints each card or,
 * for an empty slot, an any_card placeholder. If any card's own draw returns true, both slots are
 * cleared and true is returned.
 */
using UnityEngine;

public class Floor {
	public	int[] nCenterFloorCardXpos		= {368, 588};
	public	int[] nCenterFloorCardYpos		= {240, 240};
	private bool[] bDraw					= new bool[2];
	
	/// <summary>
	/// EMPTY CARD DATA
	/// </summary>
	private Image2D[]	imgEmptyCard		= new Image2D[2];
	private int	nState;
	
	private int m_nPlayerIndex;
	private bool				m_bOpenCardEmpty;
	
	private Card[]		m_Floor				= new Card[2];
	
	public Floor(int nPlayer)
	{
		m_nPlayerIndex						= nPlayer;
		m_Floor[0]							= null;
		m_Floor[1]							= null;	
		
		imgEmptyCard[0]						= new Image2D(3, "any_card", true);
		imgEmptyCard[1]						= new Image2D(3, "any_card", true);
		
		m_bOpenCardEmpty					= false;
		nState								= 1;
	}
				
	/// <summary>
	/// No placeholder images are created here, so empty slots draw nothing, and m_nPlayerIndex
	/// stays 0.
	/// </summary>
	public Floor(Card pFirst, Card pSecond)
	{
		m_Floor[0] 							= pFirst;		// 이렇게 넣어주면 메모리에서는 지워지는 곳은 Floor가 아니라 Card 다. 같은 클래스를 지우는것이 아니라. 다른걸 지우는것
		m_Floor[1] 							= pSecond;
		
		nState								= 1;
	}
	
	public	void AddFloor(Card pFirst, Card pSecond)
	{
		m_Floor[0] 							= pFirst;		// 이렇게 넣어주면 메모리에서는 지워지는 곳은 Floor가 아니라 Card 다. 같은 클래스를 지우는것이 아니라. 다른걸 지우는것
		m_Floor[1] 							= pSecond;
		
		
		m_Floor[0].SetBack(false);
		m_Floor[1].SetBack(false);
		
		m_bOpenCardEmpty					= false;
		nState								= 1;
	}
	
	public void destroy()
	{
		for(int i=0; i<2; i++)
		{
			if(m_Floor[i] != null)
			{
				m_Floor[i].destroy();
				m_Floor[i]					= null;
			}
			if(imgEmptyCard[i] != null)
			{
				imgEmptyCard[i].destroy();
				imgEmptyCard[i]				= null;
			}
		}
	}
	
	public int getCount()
	{
		int nCnt = 0;		
		for(int i=0;i<2;i++)
		{
			if(m_Floor[i] != null)
			{
				nCnt++;
			}
			
		}
			
		return nCnt;
	}
	
	public void AddCard(int nIndex, Card pCard)
	{
		// Indices outside 0..1 are ignored, leaving pCard unplaced.
		if(nIndex < 0 || nIndex > 1)
			return;
		
		if(m_Floor[nIndex] != null)
		{
			m_Floor[nIndex].destroy();
			m_Floor[nIndex] = null;
		}
		
		// 카드앞면
		pCard.SetBack(false);
		m_Floor[nIndex]						= pCard;
	}
	
	public void DeleteCard()
	{
		for(int i=0; i<2; i++) {
			if(m_Floor[i] != null) {
				m_Floor[i].destroy();
				m_Floor[i] = null;
			}
		}
	}
	
	public void SetCardState(int nState)
	{
		for(int i=0;i<2;i++)
		{
			if(m_Floor[i] != null)
			{
				// Each card is told its slot index before its state changes.
				m_Floor[i].setCenterPlace(i);
				m_Floor[i].setState(nState);
			}
		}
	}
	
	public int GetCardNumber(int nIndex)
	{
		// Returns 0 when the index is out of range or the slot is empty.
		int	nIdx							= 0;
		
		if(nIndex >= 0 && nIndex <= 1
			&& m_Floor[nIndex] != null
			) {
			nIdx = m_Floor[nIndex].idx;
		}
		
		return nIdx;
	}
	
	public void setBack(bool bBack)
	{
		for(int i=0; i<2; i++)
		{
			if(m_Floor[i] != null) {
				m_Floor[i].SetBack(bBack);
			}
		}
	}
	
	public void SetOpenCardEmpty(bool bEmpty)
	{
		m_bOpenCardEmpty					= bEmpty;
	}
	
	public bool draw()
	{
		bool bResult						= false;

		for(int i=0; i<2; i++)
		{
			bDraw[i]						= false;
			
			if(m_Floor[i] != null)
			{
				if(m_Floor[i].img != null)
				{
					m_Floor[i].img.setZ(3f);
				}
				
				bDraw[i]					= m_Floor[i].draw();
				
			} else if(!m_bOpenCardEmpty){
				// Unless m_bOpenCardEmpty is set, only the slot matching the player index shows a
				// placeholder; with m_nPlayerIndex 1, an empty slot 0 stays blank.
				if(m_nPlayerIndex == i)
				{
					if(imgEmptyCard[i] != null)
					{
						imgEmptyCard[i].draw(nCenterFloorCardXpos[i], nCenterFloorCardYpos[i]);
					}
					bDraw[i]				= false;
				}
			} else {
					if(imgEmptyCard[i] != null)
					{
						imgEmptyCard[i].draw(nCenterFloorCardXpos[i], nCenterFloorCardYpos[i]);
					}
					bDraw[i]				= false;
			}
			
		}
		// One card reporting true is enough to clear both slots.
		if((bDraw[0] || bDraw[1])) {
			DeleteCard();// 덱에 넣고 카운터 증가후 또 그린다. 그대로 그리면, 어떤게 들어 있는지 알게된다.
			bResult							= true;
		}
		
		return bResult;
	}
}
