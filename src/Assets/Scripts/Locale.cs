/*
 * Holds the process-wide current language as an index into two parallel tables: txtLocale gives
 * the folder code used in resource paths, and txtMap gives the lowercase system-language name used
 * to pick a default. The KO to ZH_TW constants are those indices, and the is* helpers compare
 * against them.
 */
using System;
using UnityEngine;

public class Locale
{
    public const int KO = 0;
    public const int EN = 1;
    public const int JA = 2;
    public const int ZH_CN = 3;
    public const int ZH_TW = 4;

    static String[] txtLocale = { "ko", "en", "ja", "zh_cn", "zh_tw" };
    static String[] txtMap = { "korean", "english", "japanese", "chinesesimplified", "chinesetraditional" };
    static double[] fWon2Locale = { 1.0, 0.001, 1.0 };
    /// <summary>
    /// Starts at KO until setLocale is called.
    /// </summary>
    static int curLoc = 0;

    public Locale()
    {
    }

    public static void setLocale(int loc)
    {
        // No range check; getLanguage indexes txtLocale with this value, so it must be 0 to 4.
        curLoc = loc;
    }

    public static int getLocale()
    {
        return curLoc;
    }

    /// <summary>
    /// Lowercases Application.systemLanguage and returns the first txtMap index whose name contains
    /// it, e.g. "japanese" gives 2.
    /// </summary>
    public static int getDefaultLocale()
    {
        String strLang = Application.systemLanguage.ToString().ToLower();
        Debug.Log(">>>>sysLang=" + strLang);
        Debug.Log(">>>>strLang=" + def.strAndroidLang);
        String strAL = def.strAndroidLang;
        // Plain "chinese" is resolved through def.strAndroidLang: exactly "zh_CN" selects
        // simplified, and any other non-null value selects traditional.
        if (strLang != null && strLang.CompareTo("chinese") == 0 && strAL != null)
        {
            if (strAL.CompareTo("zh_CN") == 0)
                strLang = "chinesesimplified";
            else
                strLang = "chinesetraditional";
        }

        for (int i = 0; i < txtMap.Length; ++i)
        {
            if (txtMap[i].Contains(strLang))
                return i;
        }

        // Unmatched languages default to EN.
        return 1;
    }

    public static String getLanguage()
    {
        return txtLocale[curLoc];
    }

    public static bool isEnglish()
    {
        return curLoc == EN;
    }

    public static bool isKorea()
    {
        return curLoc == KO;
    }

    public static bool isChina()
    {
        return curLoc == ZH_CN || curLoc == ZH_TW;
    }

    public static bool isJapan()
    {
        return curLoc == JA;
    }
}
