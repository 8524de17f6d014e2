/*
 * Tracks one slot reel of six symbol positions that scroll upward and wrap from the top limit to
 * the bottom. The reel slows in steps as wraps accumulate until it stops.
 */
using UnityEngine;

public class SlotInfo {
	
	public	int[]		nSlotYpos = new int[6];
	public 	int		nSlotSpinCount;
	public 	int		m_nMaxSlotSpinCount;
	public	int		nSlotSpeed;
	public	int		m_nLimitUpYpos;
	public	int		m_nLimitDownYpos;
	public	int		m_nSlotValue;
	public	int 	m_nGapPos;
	
	public	bool	bSlotOver;
	
	
	public SlotInfo( int nMaxSlotSpinCount, int nLimitUpYpos, int nLimitDownYpos, int nSlotValue )
	{
		nSlotSpinCount = 0;
		nSlotSpeed = 20;
		
		m_nMaxSlotSpinCount = nMaxSlotSpinCount;
		m_nSlotValue = nSlotValue;
		m_nLimitUpYpos = nLimitUpYpos;
		m_nLimitDownYpos = nLimitDownYpos;
		
		bSlotOver	=	false;	
		m_nGapPos = 0;
	}
	
	// ½½·Ô ¸ØÃç¾ú³ª? !!!!
	public bool IsSlotOver()
	{
		return bSlotOver; 
	}
	
	// ½½·Ô ¹ø¹® ¹ÝÈ¯
	public int getSlotValue()
	{
		return m_nSlotValue;
	}
	
	public void setSlotYpos( int nIndex, int nValue )
	{
		nSlotYpos[nIndex] = nValue;
	}
	
	public int getSlotYpos( int nIndex )
	{
		return nSlotYpos[nIndex];
	}
	
	/////////////////////////////////
	//¼Óµµ ´Ù¿î½ÃÅ°·Á°í ÇÏ´Â°æ¿ì »ç¿ë
	public void DecrementSpeed()
	{
		for(int i=0;i<6;i++)
		{
			if( nSlotSpinCount < m_nMaxSlotSpinCount)
			{
				nSlotYpos[i] -= nSlotSpeed ; 
			}
			
			if( nSlotYpos[i] < m_nLimitUpYpos )
			{
				int nTemp = nSlotYpos[i];
				m_nGapPos = nTemp - m_nLimitUpYpos;
				// The wrap carries the overshoot: with limits 0 and 500, y=10 and speed 20, y
				// becomes -10 and is stored as 490 with m_nGapPos at -10. Each wrapped position
				// adds one spin.
				nSlotYpos[i] = m_nLimitDownYpos + ( nTemp-m_nLimitUpYpos );
				nSlotSpinCount++;
			}
			
		}
		/////¸ØÃç´Â ½©´» ·£´ýÀ¸·Î ¹Þ¾Æ¿Í¾ßµÊ
		if( nSlotSpinCount == m_nMaxSlotSpinCount)
		{
			if( !bSlotOver)
			{
				bSlotOver = true;
			}
			nSlotSpeed = 0 ;
		}
		else if( nSlotSpinCount == m_nMaxSlotSpinCount -3 )
		{
			nSlotSpeed = 10 ;
		}
		else if( nSlotSpinCount == m_nMaxSlotSpinCount -2 )
		{
			nSlotSpeed = 6 ;
		}
		else if( nSlotSpinCount == m_nMaxSlotSpinCount -1 )
		{
			nSlotSpeed = 2 ;
		}
	}
}
