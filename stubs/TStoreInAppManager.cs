// Stand-in for TStoreInAppManager, the C# face of the Android plug-in (store billing, AdMob/Chartboost/TapJoy ads,
// Google Play Games sign-in and rooms, Facebook). None of those services is here: billing answers unpaid, ads have
// nothing to show, Facebook is not logged in, Google sign-in answers with a local account named after this machine's
// user. Answers go to the AndroidManager GameObject through the engine stand-in's message queue, as the plug-in's do.
using System;
using UnityEngine;

public class TStoreInAppManager {
	public static TStoreInAppManager Instance = new TStoreInAppManager();

	public bool bElrotorTest = false;
	public static string strPaid = "-1";		// 결제 결과: 테스트만 바꾼다
	bool bGoogleLogin = false;

	static void answer(string method, string arg = null) {
		Frame.SendMessage("AndroidManager", method, arg);
	}

	public void InitAPLib() { }
	public void getKRCode() { }
	public string getRefer() { return ""; }
	public void UpdateGame() { }
	public void OpenReview() { }
	public void copy2Clipboard(string str) { }
	public void showSimpleDialog(string str) { Debug.Log("[dialog] " + str); }
	public void InitActivity() { }
	public void ExitGame() { Application.Quit(); }
	public void MakeMoney(int nItem) { answer("dighehsqjfdjTek", strPaid); }
	public void ShowViewFullAd() { answer("ShowWaitFalse"); }
	public void SaveViewFullAd(int n) { }
	public void ShowChartboost() { }
	public void showAdMobTopBanner() { }
	public void hideAdMobTopBanner() { }
	public void GP_ShowInsertAd() { }
	public void GP_loadInsertAd() { }
	public void GP_StartGoogle() { }
	public void GP_Login() { bGoogleLogin = true; answer("GooglePlusLoginSucess"); }
	public void GP_Logout() { bGoogleLogin = false; answer("GooglePlusLogOut"); }
	public bool GP_IsLogin() { return bGoogleLogin; }
	public string GP_GetGoogleMyID() { return "local-" + Environment.UserName; }
	public string GP_GetGoogleMyName() { return Environment.UserName; }
	public string GP_GetGoogleMyImgURL() { return ""; }
	public void GP_MultiInviteUser() { answer("ShowWaitFalse"); }		// 초대할 사람이 없다
	public void GP_MultiInvitedMessage() { }
	public void GP_InvitedYES() { }
	public void GP_InvitedNO() { }
	public void GP_ReaderBoard(long n) { }
	public void GP_Achievement() { }
	public void GP_AchievementUnLock(int n) { }
	public bool FB_IsLogin() { return false; }
	public int FB_GetState() { return -1; }
	public string FB_GetFacebookMyID() { return ""; }
	public string FB_GetFacebookMyName() { return ""; }
	public void FB_ReqScoreList() { }
	public void FB_SendHighScore(int n) { }
	public int FB_GetScoreListState() { return -1; }
	public string FB_GetJsonData() { return ""; }
	public void FB_PostWall(string a, string b, string c) { }
	public void TapJoyLink() { }
	public void MeTapsLink() { }
}
