/*
 * Keeps per-player countdown state and the AI think counter in one lazily created shared instance,
 * next to helpers for screen coordinates, alpha values, loading-bar widths and linear movement.
 * InitTimerRelation must run before TimerPause or TimerUnPause, because it creates the two BKTimer
 * objects those calls use. InitAiThink resets the think counter, IncrementThinkCount steps it, and
 * GetThinkMoveXpos turns it into an x position.
 */
using UnityEngine;
using System;

public class BKUtility
{
	public const int DF_TIME_OUT_TIME					= 360000;
	
	private string m_strCordinate;
	private bool initialized = false;
	
	private int[] nCheckYpos = new int[]{38, 61, 87, 114, 139, 171, 202, 236};
	private int[] nEatAniYpos = new int[]{-14, 6, 30, 53, 79, 105, 125, 165};
	private int[] nHourseYpos = new int[]{17, 41, 65, 91, 118, 145, 177, 208};
	private int[] nHourseCanEatYpos = new int[]{11, 35, 60, 85, 113, 139, 171, 201};
	private int[] nHourseCursorYpos = new int[]{11, 35, 60, 85, 113, 139, 171, 201};
	private int[] nHourseCanMoveYpos = new int[]{43, 67, 93, 119, 148, 177, 210, 244};
	private int[] nKingDieAniYpos = new int[]{4, 29, 52, 77, 103, 130, 161, 191};
	private int[] m_nTimerCount = new int[2];
	private int m_nAiThinkMoveXpos;
	private int m_nAiThinkCount;
	
	private bool m_bThinkMoveRight;
	private BKTimer[] m_Timer = new BKTimer[2];
	private byte[] m_nSecond = new byte[2];
	
	
	private BKUtility()
	{
	}
	
	
	private static BKUtility instance = null;
	private static System.Object syncRoot = new System.Object();

	public static BKUtility getInstance
	{
		get
		{
	    	lock(syncRoot)
	    	{
	        	if(instance == null)
				{
					instance = new BKUtility();
				}	        	
		   		return instance;
			}
		}
	}	
	
	/**
	 * location 중복 문제를 막기 위하여 사용
	 */
	public string GetSumString(int nXpos, int nYpos)
	{
		// Appends x and then y as decimal text, so (3, 5) gives "35"; the result also stays in
		// m_strCordinate.
		m_strCordinate = string.Empty;
		m_strCordinate += nXpos;
		m_strCordinate += nYpos;
		
		return m_strCordinate;
	}	
	
	public int GetAlphaPercent(int nAlphaValue)
	{
		// Maps a percent from 0 to 100 onto 0 to 255 with integer division, so 50 gives 127.
		return 0xff*nAlphaValue/100;
	}

	public void InitTimerRelation(bool bAni)
	{
		SetMinute(60);
		for(int i = 0;i < 2;i++ )
		{
			// Both player slots restart at DF_TIME_OUT_TIME and 60 seconds, or 70 when bAni is
			// set. Each timer is created only on first use and is reset on every call.
			m_nTimerCount[i] = DF_TIME_OUT_TIME;
			m_nSecond[i] = 60;
			if(bAni)
			{
				m_nSecond[i] += 10;
			}
			if(m_Timer[i] == null)
			{
				m_Timer[i] = new BKTimer();
			}
			m_Timer[i].Reset();
		}
	}
	
	public void TimerPause(int nPlayer)
	{
		m_Timer[nPlayer].Pause();
	}
	
	public void TimerUnPause(int nPlayer)
	{
		m_Timer[nPlayer].Unpause();
	}
	
	public bool IsTimeGameOver(int nPlayer)
	{
		bool bResult = false;
		
		if(m_nTimerCount[nPlayer] <= 0)
		{
			bResult = true;
		}
		return bResult;
	}
	
	public string GetTimeInfo(int nPlayer)
	{
		return "Time 00 : 00";
	}
	
	
	public void SetMinute(byte nSecond)
	{
	}
	
	public byte GetMinute(int nPlayer)
	{
		return 0;
	}
	
	public byte GetMinute(int nPlayer, int nIndex)
	{
		return 0;
	}

	public int GetHourseScreenXpos(int nXpos)
	{
		// Columns are 1-based and 50 pixels apart, starting from x 473, so column 3 maps to 573.
		return 473+50*(nXpos-1);
	}

	public int GetHourseScreenYpos(int nYpos)
	{
		return 50*(nYpos-1);
	}

	public int GetLoadingWidth(int nNowCount, int nMaxCount, int nLimitCount)
	{
		int nResult = 0;
		// The count is treated as 1-based, so the first step gives width 0. For example, limit
		// 200, max 10 and now 6 give 200/10*5 = 100; results above the limit are clamped to it.
		nNowCount--;
		nResult = (int)((float)nLimitCount/nMaxCount*nNowCount);
		if(nResult > nLimitCount)
		{
			nResult = nLimitCount;
		}
		return nResult;
	}

	public int GetMoveXpos(int nStartXpos, int nEndXpos, float nNowTime, float nMaxTime)
	{
		// Interpolates linearly by the fraction nNowTime/nMaxTime and clamps at the end point, so
		// moving from 100 to 40 at half time gives 70.
		float fMoveValue = nStartXpos;
		float fXvalue = 0.0f;
		
		if(nEndXpos < nStartXpos)
		{
			fXvalue = nStartXpos-nEndXpos;
			fMoveValue = nStartXpos-fXvalue*(nNowTime/nMaxTime);
			
			if(fMoveValue < nEndXpos)
			{
				fMoveValue = nEndXpos;
			}
		}
		else
		{
			fXvalue = nEndXpos-nStartXpos;
			fMoveValue = nStartXpos+fXvalue*( nNowTime/nMaxTime);
			
			if(fMoveValue > nEndXpos)
			{
				fMoveValue = nEndXpos;
			}
		}
		
		return (int)fMoveValue;
	}

	public int GetMoveYpos(int nStartYpos, int nEndYpos, float nNowTime, float nMaxTime)
	{
		float fMoveValue = nStartYpos;
		float fXvalue = 0.0f;
		
		if(nEndYpos < nStartYpos)
		{
			fXvalue = nStartYpos-nEndYpos;
			fMoveValue = nStartYpos-fXvalue*(nNowTime/nMaxTime);
			if(fMoveValue < nEndYpos)
			{
				fMoveValue = nEndYpos;
			}
		}
		else
		{
			fXvalue = nEndYpos-nStartYpos;
			fMoveValue = nStartYpos+fXvalue*(nNowTime/nMaxTime);
			
			if(fMoveValue > nEndYpos)
			{
				fMoveValue = nEndYpos;
			}
		}
		
		return (int)fMoveValue; 
	}
	
	public int GetMoveXPos(int nStartXpos, int nEndXpos, int nNowCount, int nMaxCount)
	{
		int nMoveValue = nEndXpos-nStartXpos;
		// Splits the distance into nMaxCount-1 equal steps. Count 1 gives the start and counts at
		// or above nMaxCount give the end, so moving from 0 to 90 over 4 counts gives 60 at count
		// 3.
		float fMoveValue = ((float)nMoveValue)/(nMaxCount-1);
		int nResult = 0;
		
		if(nNowCount == 1)
		{
			nResult = nStartXpos;
		}
		else if(nNowCount >= nMaxCount)
		{
			nResult = nEndXpos;
		}
		else
		{
			nResult = nStartXpos + (int)(fMoveValue*(nNowCount-1));
		}
		return nResult;
	}
	
	public int GetMoveYPos(int nStartYpos, int nEndYpos, int nNowCount, int nMaxCount)
	{
		int nMoveValue = nEndYpos-nStartYpos;
		float fMoveValue = ((float)nMoveValue)/(nMaxCount-1);
		int nResult = 0;
	
		if(nNowCount == 1)
		{
			nResult = nStartYpos;
		}
		else if(nNowCount >= nMaxCount)
		{
			nResult = nEndYpos;	
		}
		else
		{
			nResult = nStartYpos + (int)(fMoveValue*(nNowCount-1));
		}
		return nResult;
	}

	public void InitAiThink()
	{
		m_nAiThinkMoveXpos = 795;
		m_nAiThinkCount = 0;
		m_bThinkMoveRight = true;
	}

	public bool IsThinkMoveRight()
	{
		return m_bThinkMoveRight;
	}

	public void IncrementThinkCount()
	{
		if(m_bThinkMoveRight)
		{
			m_nAiThinkCount++;
			// The counter bounces between 0 and 10 and turns around at each end, so
			// GetThinkMoveXpos ranges from 795 to 855 in steps of 6.
			if(m_nAiThinkCount >= 10)
			{
				m_nAiThinkCount = 10;
				m_bThinkMoveRight = false;
			}
		}
		else
		{
			m_nAiThinkCount--;
			if(m_nAiThinkCount <= 0)
			{
				m_nAiThinkCount = 0;
				m_bThinkMoveRight = true;
			}
		}
	}
	
	public int GetThinkMoveXpos()
	{
		int nResult = 0;
		nResult = m_nAiThinkMoveXpos+m_nAiThinkCount*6;
		
		return nResult;
	}
}
