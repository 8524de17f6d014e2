/*
 * Holds session-wide account, opponent, match and shop state in one lazily created shared
 * instance, which the constructor fills by calling Init. Init first calls InitData and then also
 * clears the gp account fields, the held items, the shop selection and the ad and weekend flags.
 * InitData resets only per-match values, such as the ready counters, the accumulated times, the
 * in-app item and the opponent data. Most members are plain setters and getters; the others
 * truncate names, rewrite an image size parameter, parse a number, clamp counters at 2 or cap a
 * level icon at 11.
 */
using UnityEngine;
using System;

public class PacketSyncInfo
{
	/// <summary>
	/// Four held-item counts, which Init sets to zero.
	/// </summary>
	public int[]		m_nHaveItem = new int[4];
	public bool			m_bKidDiaRewardCheck = false;
	public bool			m_bSendWeekEnd = false;
	public bool			m_bADShow = false;
	/// <summary>
	/// Neither Init nor InitData assigns m_bSendGpLogin, so it keeps its value through both resets.
	/// </summary>
	public bool			m_bSendGpLogin = false;

	private string		fb_id;
	private string		fb_name;
	private string		fb_jsonData;
	/// <summary>
	/// Reset to -1 by InitData and by InitgpOtherRid.
	/// </summary>
	private int			gp_other_Rid;
	private string		gp_id;
	private string		gp_imgURL;
	private string		gp_name;
	private string		gp_other_imgURL;
	private string		gp_other_name;
	private string		other_LOC;
	private string		other_LVIcon;
	private string		other_CardKind;
	private bool		m_bFBReward;
	private bool		m_bFacebookWall;
	private bool		m_bPopUpShow;
	private bool		m_bFirstMatch;
	private bool		bNetworkInitComplete;
	private string		m_strCancelUserName;
	private int			nWinID;
	private int			nReadyCount;
	private int			nRequestCount;
	private int			nReReadyCount;
	private bool		m_bCardMiss;
	/// <summary>
	/// Each of the four float times grows through its Add method and pairs with a fixed limit
	/// getter: miss 1.0, show-open 5.0, wait 9.5 and logo 3.0.
	/// </summary>
	private float		m_MissTime;
	private float		m_ShowOpenTime;
	private float		m_WaitTime;
	private float		m_LogoTime;
	private bool		bShuffleSync;
	/// <summary>
	/// Reset to -1 by InitData and by InitInAppItem.
	/// </summary>
	private int			nInAppItem;
	private bool		bLevelUpAni;
	private bool		bStageClear;
	private bool		bInAppProcessing;
	private bool		bNetAiMode;
	private int			nAiIndex;
	private bool		m_bChangeFB;
	private bool		m_bFBData;

	
	private PacketSyncInfo()
	{
		Init();
	}
	
	//===================================================================================
	// Singleton Method
	//===================================================================================
	private static PacketSyncInfo instance = null;
	private static System.Object syncRoot = new System.Object();
	/// <summary>
	/// Integer form of other_CardKind, which setOtherCardKind keeps in step and InitData resets to
	/// 0.
	/// </summary>
	int nother_CardKind;
	
	public static PacketSyncInfo getInstance
	{
		get
		{
	    	lock(syncRoot)
	    	{
	        	if(instance == null)
				{
					instance = new PacketSyncInfo();
				}
	        	
		   		return instance;
			}
		}
	}
	
	public bool IsAdShow()
	{
		return m_bADShow;
	}
	
	public void setAdShow(bool bAdShow)
	{
		m_bADShow = bAdShow;
	}
	
	public void setfbid(string id)
	{
		fb_id = id;
	}
	
	public void setfbName(string name)
	{
		// Keeps at most the first 8 characters; a null name throws NullReferenceException when
		// Length is read.
		if(name.Length > 8)
		{
			fb_name = name.Substring(0, 8);
		}else
		{
			fb_name = name;
		}
	}	
	
	public void setgpid(string id)
	{
		gp_id = id;
	}
	
	public void setgpImgURL(string imgURL)
	{
		int nPos = 0;
		// The rewrite happens only when "sz=50" occurs after index 0, and Replace then changes
		// every occurrence. For example, "...photo.jpg?sz=50" becomes "...photo.jpg?sz=150".
		nPos = imgURL.LastIndexOf("sz=50");
		if(nPos > 0)
		{
			gp_imgURL = imgURL.Replace("sz=50", "sz=150");
		}else
		{
			gp_imgURL = imgURL;
		}
	}
	
	public void setgpOtherImgURL(string imgURL)
	{
		gp_other_imgURL = imgURL;
	}
	
	public void setgpOtherName(string name)
	{
		// Opponent names, opponent locations and gp names are cut to 6 characters, so "abcdefgh"
		// becomes "abcdef".
		if(name.Length > 6)
		{
			name = name.Substring(0, 6);
		}
		
		gp_other_name = name;
	}
	
	public void setOtherLOC(string name)
	{
		if(name.Length > 6)
		{
			name = name.Substring(0, 6);
		}
		
		other_LOC = name;
	}
	
	public void setOtherLVIcon(string name)
	{
		other_LVIcon = name;
	}
	
	public void setOtherCardKind(string name)
	{
		other_CardKind = name;
		
		// Convert.ToInt32 returns 0 for null and throws FormatException for text that is not an
		// integer. In that case other_CardKind has already changed while nother_CardKind keeps its
		// old value.
		nother_CardKind = System.Convert.ToInt32(other_CardKind);
	}
	
	public int getOtherIntCardKind()
	{
		return nother_CardKind;
	}
	
	public void setgpName(string name)
	{
		if(name.Length > 6)
		{
			name = name.Substring(0, 6);
		}
		gp_name = name;
	}
	
	public void setCancelUserName(string name)
	{
		m_strCancelUserName = name;
	}
	
	public void InitgpOtherRid()
	{
		gp_other_Rid = -1;
	}
	
	public void setgpOtherRid(int Rid)
	{
		gp_other_Rid= Rid;
	}
	
	public string getfbname()
	{
		return fb_name;
	}
	
	public string getfbid()
	{
		return fb_id;
	}
	
	
	public void setFbData(bool bData)
	{
		m_bFBData = bData;
	}
	
	public bool IsFbData()
	{
		return m_bFBData;
	}
	
	public void setfbjsonData(string strData)
	{
		fb_jsonData = strData;
	}
	
	public string getfbjsonData()
	{
		return fb_jsonData;
	}
	
	public void AddShowOpenTime(float nTime)
	{
		m_ShowOpenTime += nTime;
	}
	
	public void InitShowOpenTime()
	{
		m_ShowOpenTime = 0.0f;
	}
	
	public float getShowOpenTime()
	{
		return m_ShowOpenTime;
	}
	
	public float getShowOpenLimitTime()
	{
		return 5.0f;
	}
	
	public string getgpid()
	{
		// When TStoreInAppManager.Instance.bElrotorTest is set, a fixed literal id is returned
		// instead of the stored gp_id.
		if(TStoreInAppManager.Instance.bElrotorTest)
		{
			return "100000000000000000001";
		}
		return gp_id;
	}
	
	public string getgpImgURL()
	{
		return gp_imgURL;
	}
	
	public string getgpOtherImgURL()
	{
		return gp_other_imgURL;
	}
	
	public string getgpOtherName()
	{
		return gp_other_name;
	}
	
	public string getOtherLOC()
	{
		return other_LOC;
	}
	
	public string getOtherLVIcon()
	{
		return other_LVIcon;
	}
	
	public string getOtherCardKind()
	{
		return other_CardKind;
	}
	
	public string getgpName()
	{
		return gp_name;
	}
	
	public string getCancelUserName()
	{
		return m_strCancelUserName;
	}
	
	public int getgpOtherRid()
	{
		return gp_other_Rid;
	}
	
	public void AddLogoTime(float nTime)
	{
		m_LogoTime += nTime;
	}
	
	public void InitLogoTime()
	{
		m_LogoTime = 0.0f;
	}
	
	public float getLogoLimitTime()
	{
		return 3.0f;
	}
	
	public float getLogoTime()
	{
		return m_LogoTime;
	}

	public void AddWaitTime(float nTime)
	{
		m_WaitTime += nTime;
	}
	
	public void InitWaitTime()
	{
		m_WaitTime = 0.0f;
	}
	
	public float getWaitLimitTime()
	{
		return 9.5f;
	}
	
	public float getWaitTime()
	{
		return m_WaitTime;
	}
	
	
	public void AddMissTime(float nTime)
	{
		m_MissTime += nTime;
	}
	
	public void InitMissTime()
	{
		m_MissTime = 0.0f;
	}
	
	public float getMissLimitTime()
	{
		return 1.0f;
	}
	
	public float getMissTime()
	{
		return m_MissTime;
	}
	
	public void SetCardMiss(bool bMiss)
	{
		m_bCardMiss = bMiss;
	}
	
	public bool IsCardMiss()
	{
		return m_bCardMiss;
	}
	
	public void SetKidDiaRewardCheck(bool bCheck)
	{
		m_bKidDiaRewardCheck = bCheck;
	}
	
	public bool IsKidDiaRewardCheck()
	{
		return m_bKidDiaRewardCheck;
	}
	
	public void SetShuffle(bool bSend)
	{
		bShuffleSync = bSend;
	}
	
	public bool IsShuffleSend()
	{
		return bShuffleSync;
	}
	
	public void SetWinID(int nID)
	{
		nWinID  = nID;
	}
	
	public void InitWinID()
	{
		nWinID = 0;
	}
	
	public int getWinID()
	{
		return nWinID;
	}
	
	public void IncrementReadyCount()
	{
		nReadyCount++;
		// The ready, re-ready and request counters saturate at 2, so further increments leave them
		// at 2 until their Init method or InitData sets them to 0.
		if(nReadyCount > 2)
		{
			nReadyCount = 2;
		}
	}
	
	public void IncrementReReadyCount()
	{
		nReReadyCount++;
		if(nReReadyCount > 2)
		{
			nReReadyCount = 2;
		}
	}
	
	public void IncrementRequestCount()
	{
		nRequestCount++;
		if(nRequestCount > 2)
		{
			nRequestCount = 2;
		}
	}
	
	public void InitReadyCount()
	{
		nReadyCount = 0;
	}
	
	public void InitReReadyCount()
	{
		nReReadyCount = 0;
	}
	
	public void InitRequestCount()
	{
		nRequestCount = 0;
	}
	
	public int getReadyCount()
	{
		return nReadyCount;
	}
	
	public int getReReadyCount()
	{
		return nReReadyCount;
	}
	
	public int getRequestCount()
	{
		return nRequestCount;
	}
	
	public void InitData()
	{
		nReadyCount = 0;
		nReReadyCount = 0;
		nRequestCount = 0;
		nWinID  = 0;
		bShuffleSync = false;
		m_bCardMiss = false;
		m_MissTime = 0.0f;
		m_ShowOpenTime = 0.0f;
		m_WaitTime = 0.0f;
		m_LogoTime = 0.0f;
		// Every per-match reset sets bNetworkInitComplete back to false.
		bNetworkInitComplete = false;
		
		nInAppItem = -1;
		bInAppProcessing = false;
		
		bLevelUpAni = false;
		bStageClear = false;
		
		bNetAiMode = false;
		nAiIndex = 0;
		
		m_bFirstMatch = true;
		m_bPopUpShow = false;
		
		m_bFacebookWall = false;
		m_bFBReward = false;
		fb_jsonData = string.Empty;
		m_bChangeFB = false;
		fb_id = string.Empty;
		fb_name = string.Empty;
		m_bFBData = false;
		
		gp_other_imgURL = string.Empty;
		gp_other_name = string.Empty;
		
		// Opponent fields get non-empty defaults: location "KR", and level icon and card kind "0".
		// Their getters return these values until a setter changes them.
		other_LOC = "KR";
		
		m_strCancelUserName = string.Empty;
		
		other_LVIcon = "0";
		other_CardKind = "0";
		nother_CardKind = 0;
		gp_other_Rid = -1;
	}
	
	public void Init()
	{
		InitData();
		
		gp_id = string.Empty;
		gp_imgURL = string.Empty;
		gp_name = string.Empty;
		
		// Init sets m_bADShow to true, while InitData leaves it unchanged.
		m_bADShow = true;
		m_bSendWeekEnd = false;

		// Field initializers run before the constructor, so m_bSpadeShop, which is declared false
		// below, is true after construction and after every Init.
		m_bSpadeShop = true;
		m_nShopIconSelect = 0;
		
		for(int i = 0;i < 4;i++)
		{
			m_nHaveItem[i] = 0;
		}
		
		SetKidDiaRewardCheck(false);
	}
	
	public void setShopSelectIcon(int nSelect )
	{
		m_nShopIconSelect = nSelect;
	}
	
	public int getShopSelectIcon()
	{
		return m_nShopIconSelect;
	}
	
	public void InitShopSelectIcon()
	{
		m_nShopIconSelect = 0;
	}
	
	public bool			m_bSpadeShop = false;
	public int			m_nShopIconSelect = 0;
	
	public void setSpadeShop(bool bSpadeShop)
	{
		m_bSpadeShop = bSpadeShop;
		// Changing the shop kind also resets the selected icon to 0.
		InitShopSelectIcon();
	}
	
	public bool IsSpadeShop()
	{
		return m_bSpadeShop;
	}
	
	public void setChangeFB(bool bChangeFB)
	{
		m_bChangeFB = bChangeFB;
	}
	
	public bool IsChangeFB()
	{
		return m_bChangeFB;
	}
	
	public void setFBReward(bool bFBReward)
	{
		m_bFBReward = bFBReward;
	}
	
	public bool IsFBReward()
	{
		return m_bFBReward;
	}
	
	public void setFacebookWall(bool bFacebookWall)
	{
		m_bFacebookWall = bFacebookWall;
	}
	
	public bool IsFacebookWall()
	{
		return m_bFacebookWall;
	}
	
	public void setPopUpShow(bool bPopUpShow)
	{
		m_bPopUpShow = bPopUpShow;
	}
	
	public bool IsPopUpShow()
	{
		return m_bPopUpShow;
	}
	
	public void setFirstMatch(bool bFirstMatch)
	{
		m_bFirstMatch = bFirstMatch;
	}
	
	public bool IsFirstMatch()
	{
		return m_bFirstMatch;
	}
	
	public void setAiIndex(int nIndex)
	{
		nAiIndex = nIndex;
		// Indexes above 11 are still stored in full, but the level icon is capped at "11"; for
		// example, 15 stores nAiIndex 15 and icon "11".
		if(nAiIndex > 11)
		{
			setOtherLVIcon(""+11);
		}else
		{
			setOtherLVIcon(""+nAiIndex);
		}
	}
	
	public int getAiIndex()
	{
		return nAiIndex;
	}
	
	public void setInAppItem(int nItem)
	{
		nInAppItem = nItem;
	}
	
	public int getInAppItem()
	{
		return nInAppItem;
	}
	
	public void setLevelUpAni(bool bAni)
	{
		bLevelUpAni = bAni;
	}
	
	public bool IsLevelUpAni()
	{
		return bLevelUpAni;
	}
	
	public void setStageClearAni(bool bAni)
	{
		bStageClear = bAni;
	}
	
	public bool IsStageClearAni()
	{
		return bStageClear;
	}
	
	public void setInAppProcess(bool bProcess)
	{
		bInAppProcessing = bProcess;
	}
	
	public bool IsInAppProcess()
	{
		return bInAppProcessing;
	}
	
	public void setAiMode(bool bAreaNetAiMode)
	{
		bNetAiMode = bAreaNetAiMode;
	}
	
	public bool IsAiMode()
	{
		return bNetAiMode;
	}
	
	public void InitInAppItem()
	{
		nInAppItem = -1;
	}	
	
	public void setNetworkComplete(bool bComplete)
	{
		bNetworkInitComplete = bComplete;
	}
	
	public bool IsNetworkComplete()
	{
		return bNetworkInitComplete;
	}
}
