/*
 * Tweens a playing card sprite between positions. setState starts from the card's drawn position
 * and picks a target, and draw advances the tween by the frame time, snaps at the end and reports
 * that frame. Player2 drives hand and deck cards this way, and the static pFloor must be set
 * before state 2 is used.
 */
using UnityEngine;

public class _Card {
	public const int CARD_STATE_FRONT	= 3;		// 바닥 카드가 화면 밖으로 나간다
}

public class Card {
	public static Floor pFloor;						// 날아갈 바닥 자리

	public	int		nCardNum;						// 1..52
	public	int		idx;							// 1(A)..13(K)
	public	bool	bBack;
	public	int		m_nXpos;						// 놓일 자리
	public	int		m_nYpos;
	public	int		m_nCardPos;						// 바닥에서 나갈 때의 Y (화면 밖)
	public	int		m_nHandCard			= -1;		// 손 자리 0..3
	public	int		m_nPrevState;					// 방금 끝난 상태
	public	int		nCenterPlace;					// 바닥 자리 0/1
	public	Image2D	img;

	int		m_nCardKind;
	int		nState;
	int		m_nStateCheck		= -1;
	float	m_Time;
	float	fx, fy, sx, sy, tx, ty;

	public Card(int nCardNum, int nXpos, int nYpos, bool bBack, int nPlayer, int nCardPos, int nState, int nCardKind = 0)
	{
		this.nCardNum						= nCardNum;
		// Rank from the card number: 1..13 give 1..13, 14 gives 1 and 52 gives 13, so every suit
		// repeats the ranks.
		idx									= (nCardNum - 1) % 13 + 1;
		img									= new Image2D(5, "back", false);
		setCardInfo(nXpos, nYpos, bBack, nPlayer, nCardPos, nState, nCardKind);
	}

	public void setCardInfo(int nXpos, int nYpos, bool bBack, int nPlayer, int nCardPos, int nState = 0, int nCardKind = 0)
	{
		SetPos(nXpos, nYpos, true);
		m_nCardPos							= nCardPos;
		m_nCardKind							= nCardKind;
		nCenterPlace						= nPlayer;
		this.nState							= nState;
		SetBack(bBack);
	}

	public void SetBack(bool bBack)
	{
		this.bBack							= bBack;
		// A face-down card shows "back" for kind 0 or "back_0" plus the kind otherwise (kind 2
		// gives back_02). A face-up card shows "card_" plus its number.
		img.setTexture(5, bBack ? (m_nCardKind == 0 ? "back" : "back_0" + m_nCardKind) : "card_" + nCardNum);
	}

	public void SetPos(int nXpos, int nYpos, bool bNow)
	{
		m_nXpos								= nXpos;
		m_nYpos								= nYpos;
		// With bNow the drawn position jumps too. Without it only the target moves, and the card
		// glides there on its next setState.
		if(bNow) {
			fx								= nXpos;
			fy								= nYpos;
		}
	}

	public void setCenterPlace(int nCenterPlace)
	{
		this.nCenterPlace					= nCenterPlace;
	}

	public void setStateCheck(int nStateCheck)
	{
		m_nStateCheck						= nStateCheck;
	}

	public int getStateCheck()
	{
		return m_nStateCheck;
	}

	// 2: 바닥으로, 3: 바닥에서 나감, 4: 덱에서 손으로, 5: 잘못 냄(흔들림), 6: 손으로 돌아감
	public int setState(int nState)
	{
		this.nState							= nState;
		m_nPrevState						= 0;
		m_Time								= 0;
		// The tween starts from the current drawn point, so a move interrupted midway carries on
		// from where the card is.
		sx									= fx;
		sy									= fy;
		tx									= m_nXpos;
		ty									= m_nYpos;
		if(nState == 2) {
			tx								= pFloor.nCenterFloorCardXpos[nCenterPlace];
			ty								= pFloor.nCenterFloorCardYpos[nCenterPlace];
		} else if(nState == _Card.CARD_STATE_FRONT) {
			tx								= fx;
			ty								= m_nCardPos;
		}
		return nCenterPlace;
	}

	public bool IsTouch(int px, int py)
	{
		return nState == 0 && img.inBound(px, py);
	}

	// 상태 애니메이션이 끝난 프레임에 true
	public bool draw()
	{
		bool bEnd							= false;
		if(nState != 0) {
			m_Time							+= Time.deltaTime;
			// States 2, 4 and 6 last 0.15 s and the others 0.3 s. With 1/30 s frames a 0.15 s move
			// ends on the fifth frame (0.167 ≥ 0.15).
			float t							= System.Math.Min(1f, m_Time / (nState == 2 || nState == 4 || nState == 6 ? 0.15f : 0.3f));
			fx								= sx + (tx - sx) * t;
			fy								= sy + (ty - sy) * t;
			if(nState == 5 && t < 1f) {
				// State 5 shakes by ±6 px, changing sign every 0.05 of t until the move ends.
				fx							+= (t * 20) % 2 < 1 ? 6 : -6;
			}
			if(t >= 1f) {
				m_nPrevState				= nState;
				this.nState					= 0;
				bEnd						= true;
			}
		}
		img.draw(fx, fy);
		return bEnd;
	}

	public void destroy()
	{
		img.destroy();
	}
}
