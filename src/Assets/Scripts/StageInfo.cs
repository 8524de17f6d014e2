using UnityEngine;
using System;

public class StageInfo
{
	public const int MAX_STAGE = 10;
	int		m_nStage;
	int		m_nNowStage;
	string	m_strMyID;
	string	m_strMyPID;
	string	m_strOtherID;
	string	m_strOtherPID;
	int		m_nMyRP;
	int		m_nOtherRP;
	int		m_nOtherWin;
	float	m_NowTime;
	float	m_NetNowTime;
	float	m_NetAiTime;

	private StageInfo()
	{
		init();
	}

	private static StageInfo instance = null;
	private static System.Object syncRoot = new System.Object();

	public static StageInfo getInstance
	{
		get
		{
	    	lock(syncRoot)
	    	{
	        	if(instance == null)
				{
					instance = new StageInfo();
				}

		   		return instance;
			}
		}
	}

	public void init()
	{
		m_nStage = 1;
		m_nNowStage = 1;
		m_strMyID = string.Empty;
		m_strMyPID = "0";
		m_strOtherID = string.Empty;
		m_strOtherPID = "0";
		m_nMyRP = 1500;
		m_nOtherRP = 1500;
		m_nOtherWin = 0;
		m_NowTime = 0.0f;
		m_NetNowTime = 0.0f;
		m_NetAiTime = 4.0f;
	}

	// 열린 스테이지 (1..10)
	public void SetStage(int nStage)
	{
		m_nStage = nStage;
	}

	public int GetStage()
	{
		return m_nStage;
	}

	public void IncrementStage()
	{
		if(m_nStage < MAX_STAGE)
		{
			m_nStage++;
		}
	}

	// 플레이 중인 스테이지
	public void SetNowStage(int nStage)
	{
		m_nNowStage = nStage;
	}

	public int GetNowStage()
	{
		return m_nNowStage;
	}

	public void SetMyID(string strID)
	{
		m_strMyID = strID;
	}

	public string getMyID()
	{
		return m_strMyID;
	}

	public void SetMyPID(string strPID)
	{
		m_strMyPID = strPID;
	}

	public string getMyPID()
	{
		return m_strMyPID;
	}

	public void SetOtherID(string strID)
	{
		m_strOtherID = strID;
	}

	public string getOtherID()
	{
		return m_strOtherID;
	}

	public void SetOtherPID(string strPID)
	{
		m_strOtherPID = strPID;
	}

	public string getOtherPID()
	{
		return m_strOtherPID;
	}

	public void SetMyRP(int nRP)
	{
		m_nMyRP = nRP;
	}

	public void SetOtherRP(int nRP)
	{
		m_nOtherRP = nRP;
	}

	public void SetOtherWin(int nWin)
	{
		m_nOtherWin = nWin;
	}

	public int getOtherWinCount()
	{
		return m_nOtherWin;
	}

	// 싱글 게임 컴퓨터의 카드 내는 시간
	public void AddNowTime(float nTime)
	{
		m_NowTime += nTime;
	}

	public void InitNowTime()
	{
		m_NowTime = 0.0f;
	}

	public float GetNowTime()
	{
		return m_NowTime;
	}

	public float GetAiTime()
	{
		return 4.0f - (m_nNowStage - 1) * 0.3f;
	}

	// 네트워크 AI 모드의 카드 내는 시간
	public void AddNetNowTime(float nTime)
	{
		m_NetNowTime += nTime;
	}

	public void InitNetNowTime()
	{
		m_NetNowTime = 0.0f;
	}

	public float GetNetNowTime()
	{
		return m_NetNowTime;
	}

	public void SetNetAiTime(float nTime)
	{
		m_NetAiTime = nTime;
	}

	public float GetNetAiTime()
	{
		return m_NetAiTime;
	}
}
