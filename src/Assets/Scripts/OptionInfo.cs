/*
 * Keeps the sound switch and the selected betting amount in one lazily created shared instance,
 * which starts with sound on and betting 0.
 */
using UnityEngine;
using System;

public class OptionInfo
{
	public static int[] bettingMoney = new int[] {0, 10, 100, 1000, 5000};
	bool m_bSoundOn;
	int m_nBetting;
	
	private OptionInfo()
	{
		init();
	}	
	
	private static OptionInfo instance = null;
	private static System.Object syncRoot = new System.Object();
	
	public static OptionInfo getInstance
	{
		get
		{
	    	lock(syncRoot)
	    	{
	        	if(instance == null)
				{
					instance = new OptionInfo();
				}
	        	
		   		return instance;
			}
		}
	}
	
	public void init()
	{
		m_bSoundOn = true;
		m_nBetting = 0;
	}
	
	public void setBetting(int nBetting)
	{
		// Stores the amount, not the index, so index 3 stores 1000; an index outside 0 to 4 throws
		// IndexOutOfRangeException.
		m_nBetting = bettingMoney[ nBetting ];
	}
	
	public int getBetting()
	{
		return m_nBetting;
	}
	
	public void SetSoundOn(bool bSoundOn)
	{
		m_bSoundOn = bSoundOn;
	}
	
	public bool IsSoundOn()
	{
		return m_bSoundOn;
	}

	public void ToggleSound()
	{
		// Unlike SetSoundOn, toggling also sets both volumes to 0 or 50 and calls flushSoundVolume
		// on the sound manager.
		if(m_bSoundOn)
		{
			m_bSoundOn = false;
			Ctrl.theSoundMgr.volBGM = 0;
			Ctrl.theSoundMgr.volFX = 0;
			Ctrl.theSoundMgr.flushSoundVolume();
		}
		else
		{
			m_bSoundOn = true;
			Ctrl.theSoundMgr.volBGM = 50;
			Ctrl.theSoundMgr.volFX = 50;
			Ctrl.theSoundMgr.flushSoundVolume();
		}
	}
}
