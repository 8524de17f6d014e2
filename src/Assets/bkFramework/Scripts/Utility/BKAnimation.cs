/*
 * Plays timed sprite moves. Each BKAnimation draws one image moving from a start to an end
 * position over a set time, summing Time.deltaTime itself. BKAnimationList runs its children one
 * after another. BKMultiAnimationList runs them in parallel groups keyed by a frame index, which
 * advances when a child flagged as next-frame ends. Both lists hide each finished child and return
 * false from play once every child is done.
 */
using UnityEngine;
using System.Collections.Generic;

public class BKMultiAnimationList {
	public const int	MAX_ANIMATION_FRAME		= 10;
	public float		ToTalAniTime;
	public float		nListNowTime;
	public int			nNowCount;
	public int			m_nNowFrameIndex;
	public List<BKAnimation> child				= new List<BKAnimation>();
	public int[]		m_nMaxFrameCount		= new int[MAX_ANIMATION_FRAME];
	public int[]		m_nNowFrameCount		= new int[MAX_ANIMATION_FRAME];
	
	public BKMultiAnimationList()
	{
		ToTalAniTime		= 0;
		nNowCount			= 0;
		for(int i=0; i<MAX_ANIMATION_FRAME; i++)
		{
			m_nMaxFrameCount[i]	= 0;
			m_nNowFrameCount[i]	= 0;
		}
		m_nNowFrameIndex	= 0;
	}
	
	// bNextFrame은 다음 프레임 여부
	public void AddAnimation(Image2D pImg, int nXpos, int nYpos, float fPlayTime, int nNextXpos = 0, int nNextYpos = 0, int nDrawType = 0, int nFrame = 0, bool bNextFrame = false)
	{
		BKAnimation pAni = new BKAnimation(pImg, nXpos, nYpos, fPlayTime, nNextXpos, nNextYpos, nDrawType, nFrame, bNextFrame);
		
		ToTalAniTime += fPlayTime;
		// nFrame indexes a ten-slot array, so values outside 0 to 9 throw.
		m_nMaxFrameCount[nFrame]++;
		child.Add(pAni);
	}
	
	public void reset()
	{
		nNowCount			= 0;
		m_nNowFrameIndex	= 0;
		foreach(BKAnimation info in child)
		{
			info.reset();
		}
	}
	
	public void clear()
	{
		ToTalAniTime		= 0f;
		nNowCount			= 0;
		for(int i=0; i<MAX_ANIMATION_FRAME; i++)
		{
			m_nMaxFrameCount[i]	= 0;
			m_nNowFrameCount[i]	= 0;
		}
		m_nNowFrameIndex	= 0;
		
		foreach(BKAnimation info in child)
		{
			info.destroy();
		}
		child.Clear();
	}
	
	public bool play()
	{
		float	fDeltaTime	= 0;

		fDeltaTime			= Time.deltaTime;
		nListNowTime		+= fDeltaTime;
		
		// nNowCount counts finished children; when it equals the child count, play reports that
		// the list is done.
		if(nNowCount == child.Count)
		{
			return false;
		}
		
		// Every child whose frame is at or below the current index plays on this call, so groups
		// overlap rather than replace each other. The index can rise mid-loop, so a later-listed
		// child of the next frame starts in the same call. For example, if A (frame 0, next-frame)
		// ends, the index becomes 1, and B (frame 1) listed after A plays at once.
		foreach(BKAnimation info in child)
		{
			if(info.getFrame() <= m_nNowFrameIndex)
			{
				if(info.IsFinish())
				{
				}
				else
				if(info.play())
				{
				}
				else
				{
					info.hide();
					nNowCount++;
					m_nNowFrameCount[m_nNowFrameIndex]++;
					
					if(info.IsNextFrame())
					{
						m_nNowFrameIndex++;
					}
				}				
			}
		}
		
		return true;
	}
}

public class BKAnimationList {
	public float	ToTalAniTime;
	public float	nListNowTime;
	public int		nNowCount;
	public	List<BKAnimation> child		= new List<BKAnimation>();
	
	public BKAnimationList() {
		ToTalAniTime	= 0f;
		nNowCount		= 0;
	}
	
	public void AddAnimation(Image2D pImg, int nXpos, int nYpos, float fPlayTime, int nNextXpos = 0, int nNextYpos = 0, int nDrawType = 0) {
		BKAnimation pAni;
		pAni = new BKAnimation(pImg, nXpos, nYpos, fPlayTime, nNextXpos, nNextYpos, nDrawType, 0, false);
		
		ToTalAniTime += fPlayTime;
		
		child.Add(pAni);
	}
	
	public void reset() {
		nNowCount	= 0;
		foreach(BKAnimation info in child) {
			info.reset();
		}
	}
	
	public void clear() {	
		ToTalAniTime	= 0f;
		nNowCount		= 0;
		foreach(BKAnimation info in child) {
			info.destroy();
		}
		child.Clear();
	}
	
	public bool play() {
		float	fDeltaTime	= 0;
		
		fDeltaTime			= Time.deltaTime;
		nListNowTime		+= fDeltaTime;
		
		if(nNowCount == child.Count) {
			return false;
		}
		
		// Only the child at nNowCount plays. When its play returns false, it is hidden and the
		// next child starts on the following call.
		if(nNowCount < child.Count && !child[nNowCount].play()) {
			child[nNowCount].hide();
			nNowCount++;
		}
		
		return true;
	}
}





public class BKAnimation {
	public const int	ANI_DEFAULT		= 0;
	public const int	ANI_FLIP_X		= 1;
	public const int	ANI_FLIP_UP		= 2;
	public const int	ANI_FLIP_DOWN	= 3;
	
	private Image2D		pAniImg;
	private int			m_nXpos;
	private int			m_nYpos;
	private int			m_nNextXpos;
	private int			m_nNextYpos;
	private float		m_PlayTime;
	private int			m_nDrawType;
	
	private int			m_nFrame;
	private bool		m_bFinish;
	private bool		m_bNextFrame;
	public	float		NowTime;
	
	public BKAnimation() {
		init();
	}
	
	public BKAnimation(Image2D pImg, int nXpos, int nYpos, float fPlayTime, 
								int nNextXpos = 0, int nNextYpos = 0, int nDrawType = 0, int nFrame = 0, bool bNextFrame = false)
	{
		m_nXpos 		= nXpos;
		m_nYpos			= nYpos;
		pAniImg			= pImg;
		m_bNextFrame	= bNextFrame;
		m_bFinish		= false;
		
		m_nNextXpos		= nNextXpos;
		m_nNextYpos		= nNextYpos;
		m_nFrame		= nFrame;
		
		// A next coordinate of 0 means no movement on that axis, because the end is set to the
		// start.
		if(nNextXpos == 0)
			m_nNextXpos	= nXpos;	
			
		if(nNextYpos == 0)
			m_nNextYpos	= nYpos;
			
		m_nDrawType		= nDrawType;
		
		// 이미지 x축이 뒤집혀서 만들어지는 곳에 쓰임
		if(m_nDrawType == ANI_FLIP_X)
		{
			m_nXpos			+= (int)pImg.getWidth();
			m_nNextXpos		+= (int)pImg.getWidth();
		}
		else if(m_nDrawType == ANI_FLIP_DOWN)
		{
			// Flip-down moves both ends up by the image height and flip-up moves them down. For
			// example, y 100 with height 40 becomes 60 for flip-down and 140 for flip-up.
			m_nYpos			-= (int)pImg.getHeight();
			m_nNextYpos		-= (int)pImg.getHeight();
		}
		else if(m_nDrawType == ANI_FLIP_UP)
		{
			m_nYpos			+= (int)pImg.getHeight();
			m_nNextYpos		+= (int)pImg.getHeight();
		}
		
		m_PlayTime		= fPlayTime;
		NowTime			= 0f;
	}
	
	private void init() {}
	
	public bool IsNextFrame()
	{
		return m_bNextFrame;
	}
	
	public bool IsFinish()
	{
		return m_bFinish;
	}
	
	public void reset()
	{
		NowTime			= 0f;
		m_bFinish		= false;
	}
	
	public void destroy() {
			pAniImg.destroy();
			pAniImg	= null;
	}
	
	public void hide()
	{
		pAniImg.hide();
	}
	
	public int getFrame()
	{
		return m_nFrame;
	}
	
	public bool play()
	{
		float	fDeltaTime = 0;
		fDeltaTime	= Time.deltaTime;
		
		NowTime += fDeltaTime;
		
		// The time is checked before drawing, so the last call draws nothing and returns false.
		// reset clears the time and the finish flag so the move can play again.
		if(NowTime >= m_PlayTime)
		{
			m_bFinish		= true;
			return false;
		}
		
		m_bFinish			= false;
		
		switch(m_nDrawType)
		{
		case ANI_DEFAULT:
			// For each axis, BKUtility is given the start, end, elapsed time and total time to get
			// the current position.
			pAniImg.draw(BKUtility.getInstance.GetMoveXpos(m_nXpos, m_nNextXpos, NowTime, m_PlayTime),
				BKUtility.getInstance.GetMoveYpos(m_nYpos, m_nNextYpos, NowTime, m_PlayTime));
			break;
		case ANI_FLIP_X:
			pAniImg.drawFlipX(BKUtility.getInstance.GetMoveXpos(m_nXpos, m_nNextXpos, NowTime, m_PlayTime),
				BKUtility.getInstance.GetMoveYpos(m_nYpos, m_nNextYpos, NowTime, m_PlayTime));
			break;
		case ANI_FLIP_UP:
			pAniImg.drawFlipY(BKUtility.getInstance.GetMoveXpos(m_nXpos, m_nNextXpos, NowTime, m_PlayTime),
				BKUtility.getInstance.GetMoveYpos(m_nYpos, m_nNextYpos, NowTime, m_PlayTime), true);
			break;
		case ANI_FLIP_DOWN:
			pAniImg.drawFlipY(BKUtility.getInstance.GetMoveXpos(m_nXpos, m_nNextXpos, NowTime, m_PlayTime),
				BKUtility.getInstance.GetMoveYpos(m_nYpos, m_nNextYpos, NowTime, m_PlayTime), false);
			break;				
		}
				
		return true;
	}
}
