/*
 * Holds one side's cards: a face-down deck queue and four hand slots. ChangeOpenCard moves the
 * next deck card into an empty slot, and m_PutCard tracks cards while they move. draw keeps the
 * first tracked card whose move ended that frame, GetPutCard hands it to the caller and
 * InitPutCard then drops it. IsFloorDelete and the capped timer decide when play is stuck long
 * enough to clear the floor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player2 {
	public	Queue	m_pCloseCard			= new Queue();		// 덱 (뒷면)
	public	Card[]	m_pOpenCard				= new Card[4];		// 손 (앞면), null = 빈 자리
	public	int		m_nCardKind;

	int				m_nPlayerIndex;							// 자기 바닥 자리

	int[]			m_nHandXpos				= new int[4];
	int[]			m_nHandYpos				= new int[4];
	List<Card>		m_PutCard				= new List<Card>();	// 움직이는 중인 낸 카드
	Card			m_pEndCard;									// 이번 프레임에 움직임이 끝난 카드
	Floor			m_pFloor;
	int				m_nDeckHandCardIndex	= -1;
	float			m_NowAutoCardTime;

	public Player2(int nPlayerIndex, bool bRoomMaster, int nCardKind)
	{
		m_nPlayerIndex						= nPlayerIndex;
		m_nCardKind							= nCardKind;
	}

	public void AddCloseCard(Card pCard)
	{
		m_pCloseCard.Enqueue(pCard);
	}

	public void AddOpenCard(Card pCard)
	{
		// With four cards already in hand, the card is not placed.
		int i								= getHandCardEmptyIndex();
		if(i < 0)
			return;
		m_pOpenCard[i]						= pCard;
		pCard.m_nHandCard					= i;
		// A slot's screen position is taken from the first card dealt into it. ChangeOpenCard
		// later sends deck cards to these coordinates.
		m_nHandXpos[i]						= pCard.m_nXpos;
		m_nHandYpos[i]						= pCard.m_nYpos;
	}

	public void RemoveCloseCard(int nIndex)
	{
		// 덱에서는 이미 꺼냈다
	}

	public void Init()
	{
		m_PutCard.Clear();
		m_pEndCard							= null;
		m_nDeckHandCardIndex				= -1;
		m_NowAutoCardTime					= 0;
	}

	public void setFloorCard(Floor pFloor)
	{
		m_pFloor							= pFloor;
		// This also sets the static that every Card shares, so floor targets follow the floor last
		// given to any player.
		Card.pFloor							= pFloor;
	}

	public void setBack(bool bBack)
	{
		for(int i=0; i<4; i++)
		{
			if(m_pOpenCard[i] != null)
				m_pOpenCard[i].SetBack(bBack);
		}
	}

	public int GetOpenCardCount()
	{
		int nCnt							= 0;
		for(int i=0; i<4; i++)
		{
			if(m_pOpenCard[i] != null)
				nCnt++;
		}
		return nCnt;
	}

	public int getHandCardEmptyIndex()
	{
		for(int i=0; i<4; i++)
		{
			if(m_pOpenCard[i] == null)
				return i;
		}
		return -1;
	}

	public int getTotalRemindCard()
	{
		return m_pCloseCard.Count + GetOpenCardCount();
	}

	public bool IsGameOver()
	{
		return getTotalRemindCard() == 0;
	}

	public void SetPutCard(int nHandIndex, int nState, int nStateCheck)
	{
		Card pCard							= m_pOpenCard[nHandIndex];
		pCard.m_nHandCard					= nHandIndex;
		pCard.setStateCheck(nStateCheck);
		// Contains keeps a card listed once, even if it is played again before its move ends.
		if(!m_PutCard.Contains(pCard))
			m_PutCard.Add(pCard);
	}

	public Card GetPutCard()
	{
		// A card that ended this frame comes before the newest card still moving.
		if(m_pEndCard != null)
			return m_pEndCard;
		return m_PutCard.Count > 0 ? m_PutCard[m_PutCard.Count - 1] : null;
	}

	public int GetPutCardCount()
	{
		return m_PutCard.Count;
	}

	public void InitPutCard(bool bInit)
	{
		// Removes whatever GetPutCard returns: the card that ended in this frame's draw if there
		// is one, otherwise the newest card still moving.
		m_PutCard.Remove(GetPutCard());
		m_pEndCard							= null;
	}

	public void InitPutFloorHand(int nHandIndex)
	{
		if(m_pOpenCard[nHandIndex] != null)
		{
			m_pOpenCard[nHandIndex].destroy();
			m_pOpenCard[nHandIndex]			= null;
		}
	}

	public void RemoveShowCard()
	{
		// 바닥이 바뀌어 지울 표시가 없다
	}

	// 덱의 다음 카드를 빈 손 자리로 가져온다
	public bool ChangeOpenCard(int nHandIndex = -1)
	{
		if(nHandIndex < 0)
			nHandIndex						= getHandCardEmptyIndex();
		// Returns false on an out-of-range or occupied slot or an empty deck. The default of -1
		// picks the first empty slot.
		if(nHandIndex < 0 || nHandIndex > 3 || m_pOpenCard[nHandIndex] != null || m_pCloseCard.Count == 0)
			return false;

		Card pCard							= (Card)m_pCloseCard.Dequeue();
		m_pOpenCard[nHandIndex]				= pCard;
		pCard.m_nHandCard					= nHandIndex;
		// bNow is false, so the card stays drawn where it was and state 4 tweens it into the slot.
		pCard.SetPos(m_nHandXpos[nHandIndex], m_nHandYpos[nHandIndex], false);
		pCard.SetBack(false);
		pCard.setState(4);
		m_PutCard.Add(pCard);
		m_nDeckHandCardIndex				= -1;
		return true;
	}

	public void setDeckHandCardIndex(int nIndex)
	{
		m_nDeckHandCardIndex				= nIndex;
	}

	public int getDeckHandCardIndex()
	{
		return m_nDeckHandCardIndex;
	}

	public void InitDeckHandCardIndex()
	{
		m_nDeckHandCardIndex				= -1;
	}

	// 낼 카드도 가져올 카드도 없으면 바닥을 지울 시간을 센다 (빈 자리가 있으면 자기 자리에만 낼 수 있다)
	public bool IsFloorDelete()
	{
		if(m_pFloor == null || m_pFloor.getCount() == 0 || m_pFloor.GetCardNumber(m_nPlayerIndex) == 0)
			return false;
		// Play is still possible if the hand is empty, or if a slot is open and the deck can fill
		// it.
		if(GetOpenCardCount() == 0 || (GetOpenCardCount() < 4 && m_pCloseCard.Count > 0))
			return false;
		for(int i=0; i<4; i++)
		{
			for(int k=0; m_pOpenCard[i] != null && k<2; k++)
			{
				// Distance in ranks, mod 13. A hand K (13) on a floor A (1) gives (13-1+13)%13 =
				// 12, and A on K gives 1, so ranks one apart, wrapping K to A, can be played.
				int d						= (m_pOpenCard[i].idx - m_pFloor.GetCardNumber(k) + 13) % 13;
				// The other player's floor spot counts only when the floor holds two cards.
				if((d == 1 || d == 12) && (k == m_nPlayerIndex || m_pFloor.getCount() == 2))
					return false;
			}
		}
		return true;
	}

	public float getFloorCardDeleteTime()
	{
		return 5.0f;
	}

	public void AddNowAutoCardTime(float nTime)
	{
		// Capped at the 5 s limit, so the count never passes it.
		m_NowAutoCardTime					= System.Math.Min(m_NowAutoCardTime + nTime, getFloorCardDeleteTime());
	}

	public float getNowAutoCardTime()
	{
		return m_NowAutoCardTime;
	}

	public void InitNowAutoCardTime()
	{
		m_NowAutoCardTime					= 0;
	}

	public int getFloorCardCount()
	{
		// Whole seconds left, rounded up: after 1.2 s, 3.8 remain and 4 is shown. At the limit it
		// shows 0.
		return (int)System.Math.Ceiling(getFloorCardDeleteTime() - m_NowAutoCardTime);
	}

	// 손의 카드를 그린다. 낸 카드의 움직임이 끝난 프레임에 true
	public bool draw()
	{
		// Cleared each frame so that GetPutCard only sees a card that ended in this frame's draw.
		m_pEndCard							= null;
		for(int i=0; i<4; i++)
		{
			// Every hand card is drawn. Only the first tracked card to end, in slot order, is
			// kept.
			if(m_pOpenCard[i] != null && m_pOpenCard[i].draw() && m_pEndCard == null && m_PutCard.Contains(m_pOpenCard[i]))
				m_pEndCard					= m_pOpenCard[i];
		}
		return m_pEndCard != null;
	}

	// 덱을 그린다
	public void draw2()
	{
		foreach(Card pCard in m_pCloseCard)
			pCard.draw();
	}

	public void clearEffectAll()
	{
		// 플레이어가 가진 이펙트는 없다
	}

	public void destroy()
	{
		for(int i=0; i<4; i++)
		{
			if(m_pOpenCard[i] != null)
			{
				m_pOpenCard[i].destroy();
				m_pOpenCard[i]				= null;
			}
		}
		// Deck cards are destroyed here. m_PutCard only ever lists cards that were in hand slots,
		// so it is just cleared.
		foreach(Card pCard in m_pCloseCard)
			pCard.destroy();
		m_pCloseCard.Clear();
		m_PutCard.Clear();
	}
}
