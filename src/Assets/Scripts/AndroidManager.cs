using UnityEngine;

using System;

public class AndroidManager : MonoBehaviour
{
	private static AndroidManager _instance;
	
	public AndroidJavaObject activity;
	public string androidLog = "No Log";
	
	
	#region Native Code
	
	void Awake ()
    {
		#if UNITY_ANDROID
		AndroidJavaClass UnityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		activity = UnityPlayer.GetStatic<AndroidJavaObject>( "currentActivity" );
		#endif
    }
	
	void Initialize ()
    {
		TStoreInAppManager.Instance.InitAPLib();
    }
	
	#endregion // Native Code
	
	#region From Java
	
	// called from java
	void AndroidLog ( string newAndroidLog )
    {
		androidLog = newAndroidLog;
	}
	
	void MeTapsResult ( string strReturn )
	{
		MainApp.getInstance.MeTapsResult(strReturn);
	}
	
	void TapJoyResult ( string strReturn )
	{
		MainApp.getInstance.TapJoyResult(strReturn);
	}
	
	void TapJoyEarn ( string strReturn )
	{
		int int_ReturnValue = int.Parse(strReturn);
		MainApp.getInstance.TapJoyEarn(int_ReturnValue);
	}
	
	// facebook 보상
	public void FB_reward()
	{
		MainApp.getInstance.FB_reward();
	}
	
	public void setVideoAdShow(string strAdShow)
	{
		int nVideoShow = int.Parse(strAdShow);
		
		if(nVideoShow == 1)
			MainApp.getInstance.m_bVideoShow = true;
		else
			MainApp.getInstance.m_bVideoShow = false;
	}
	
	public void SimplePopup(string strItem)
	{
		MainApp.getInstance.ShowWait(false);
		
		int nItem = int.Parse(strItem);
		
		MainApp.getInstance.SimplePopup(nItem);
	}	
	
	public void CompleteFullAd()
	{
		MainApp.getInstance.ShowWait(false);
		MainApp.getInstance.CompleteFullAd();
	}
	
	// edit box input ok
	public void dighehsqjfdjTek(string strItem)
	{
		MainApp.getInstance.dighehsqjfdjTek(strItem);
	}	
	
	public void getContry(string strContry)
	{
		if(strContry.Length == 0)
			strContry = "KR";
		
		MainApp.getInstance.strServerSendContryCode = strContry.ToUpper();
	}	
	
	
	public void pauseCall()
	{		
		MainApp.getInstance.SleepLeave();
	}	
	
	public void showLoadMyphoto()
	{
		MainApp.getInstance.m_bMyImageDownLoad = true;
	}
	
	// google play
	public void GooglePlusInvited(string strMsg)
	{
		MainApp.getInstance.GooglePlusInvited(strMsg);
	}
	
	public void GoogleJoinCancel(string strMsg)
	{
		MainApp.getInstance.GoogleJoinCancel(strMsg);
	}	
	
	public void GooglePlusLoginSucess()
	{
		MainApp.getInstance.GooglePlusLogin(true);
	}
	
	public void GooglePlusLoginFail()
	{
		MainApp.getInstance.GooglePlusLogin(false);
	}
	
	public void GooglePlusLogOut()
	{
		MainApp.getInstance.GooglePlusLogOut();
	}
	
	public void GoogleRoomCreated(string strTargetID)
	{
		strTargetID = strTargetID.Trim();
		MainApp.getInstance.GoogleMakeRoom(strTargetID);
	}
	
	public void ShowWaitTrue()
	{
		MainApp.getInstance.ShowWait(true);
	}

	public void ShowWaitFalse()
	{
		MainApp.getInstance.ShowWait(false);
	}
	
	public void GoogleJoinedCancelRoom()
	{
		MainApp.getInstance.GoogleJoinedCancelRoom();
	}
	
	public void GoogleJoinedRoom(string strTargetID)
	{
		strTargetID = strTargetID.Trim();
		
		MainApp.getInstance.GoogleJoinRoom(strTargetID);
	}

	#endregion // From Java
	
	public static AndroidManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType(typeof(AndroidManager)) as AndroidManager;
				
				if(_instance == null)
				{
					_instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();
				}
			}
			
			return _instance;
		}
	}		
}
