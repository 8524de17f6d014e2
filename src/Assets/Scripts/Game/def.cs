using System;

/// <summary>
/// Shared constants and small helpers used across the game.
/// </summary>
public static class def
{
	public const int PAD_L = 4;
	public const int IMAGE_COMMON = 2;
	public const int IMAGE_NULL = -1;

	/// <summary>
	/// Read on every getString call, so changing it switches between the _KID and regular tables
	/// from the next lookup on.
	/// </summary>
	public static bool bKidVersion = true;		// 키즈 빌드 : 동의서, 키즈 타이틀
	public static bool bGuest = false;
	public static bool bLormetec = false;
	public static string strAndroidLang = null;

	public static string strCFG = "cfg";
	public static string strADV = "adv";
	public static string strGameData = "gamedata";
	public static string strGameData2 = "gamedata2";

	public static string[] strAtlasName = {
		"canvas", "backimage", "common", "game", "popup", "card", "slot", "flag", "atlas8", "atlas9",
		"num_timer", "num_11", "num_spade", "num_13", "num_14", "num_15", "num_16", "num_diamond", "num_stage", "num_slot",
		"atlas20", "atlas21", "agree", "menu" };

	public static int[] nWinIcon = { 0, 1, 5, 10, 20, 30, 50, 70, 100, 150, 200, 300, 500 };		// 뱃지별 승리 수
	public static int[] nInappNumer = { 10, 50, 100, 500, 0 };
	public static int[] nAIRpData = { 1400, 1600 };
	public static string[] strAiName = {
		"Alex", "Bora", "Chris", "Dana", "Eric", "Fay", "Gina", "Hana", "Ivan", "Jin",
		"Kate", "Leo", "Mina", "Nick", "Olga", "Paul", "Rui", "Sora", "Tom", "Yuna" };

	/// <summary>
	/// Must stay nonzero and unchanged between protectData and getProtectData; with 1 both return n
	/// as is, e.g. 500 stays 500.
	/// </summary>
	public static long PROTECTION_DATA = 1;

	public static long protectData(long n)
	{
		return n * PROTECTION_DATA;
	}

	public static long getProtectData(long n)
	{
		return n / PROTECTION_DATA;
	}

	public static string getString(defText.Type type)
	{
		string[] txt;
		switch(Locale.getLocale())
		{
		case Locale.KO:		txt = bKidVersion ? defText.txtRscKO_KID : defText.txtRscKO;	break;
		case Locale.JA:		txt = bKidVersion ? defText.txtRscJA_KID : defText.txtRscJA;	break;
		case Locale.ZH_CN:	txt = bKidVersion ? defText.txtRscCN_KID : defText.txtRscCN;	break;
		case Locale.ZH_TW:	txt = bKidVersion ? defText.txtRscTW_KID : defText.txtRscTW;	break;
		// Any locale not listed above falls back to the English tables.
		default:			txt = bKidVersion ? defText.txtRscEN_KID : defText.txtRscEN;	break;
		}
		// NONE (-1) returns string.Empty without touching a table; any other value is a raw index,
		// so a Type outside 0..77 throws IndexOutOfRangeException.
		return type == defText.Type.NONE ? string.Empty : txt[(int)type];
	}

	public static long getSystemTime()
	{
		// UTC milliseconds since the Unix epoch, so the device time zone does not change it.
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	public static int crc(byte[] buf, int start, int len, uint seed)
	{
		return FileIOEnc.crc(buf, start, len, seed);
	}

	public static void decryptBuffer(byte[] buf, int offset, int length)
	{
		csNetwork.DecryptBuffer(buf, offset, length);
	}
}
