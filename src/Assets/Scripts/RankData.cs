/*
 * Holds one leaderboard entry and fills it from a comma-separated record. put splits the record
 * into fields in a fixed order, and pickLNumber turns the score field into a long.
 */
using UnityEngine;

public class RankData 
{
	public long nData = 0L;
	public int nRank;
	public int nLv = 0;
	public string strID = string.Empty;
	public string strUserName = string.Empty;
	public string strFace		 = string.Empty;
	public string strLanguage = string.Empty;
	public string strImgURL		= string.Empty;
	public string strFID		= string.Empty;

	public RankData()
	{
		// -1 is the rank until put or the other constructor sets one.
		nRank = -1;
	}

	public RankData(int nRank, long nD, string strID)
	{
		this.nRank = nRank;
		this.nData = nD;
		this.strID = strID;
	}

	public void initialize()
	{
		nData = 0L;
		nRank = 999999999;
		strID = string.Empty;
		strImgURL = "http://cdn.example/HeroTacTics3/default_profile.png";
	}

	/// <summary>
	/// Expects rank,id,score,level,name. For example, "3,abc,1200pts,7,Bob" gives rank 3, id abc,
	/// score 1200, level 7 and name Bob. Rank and level go through int.Parse and throw on
	/// non-digits, and a record with fewer than five fields makes the final Substring run past the
	/// end and throw.
	/// </summary>
	public void put(string strData)
	{
		int i;
		string strTemp = string.Empty;

		for (int j = 0; j < 5; j++) {
			i = strData.IndexOf(",");
			if(i == -1)
				i = strData.Length;
			strTemp = strData.Substring(0, i);
			
			switch(j) {
			case 0: nRank = int.Parse(strTemp); break;
			case 1: strID = strTemp; break;
			case 2: nData = pickLNumber(strTemp); break;
			case 3: nLv = int.Parse(strTemp); break;
			case 4: strUserName = strTemp; return;
			}
		
			strData = strData.Substring(i + 1);
		}
	}
	
	/// <summary>
	/// Keeps only the leading digits, so "-5" and "" both give 0.
	/// </summary>
	long pickLNumber(string strText) {
		if(strText == null)
			return 0L;
		
		int i = 0;
		int nLength = strText.Length;
		char c = '0';
		
		long nRet = 0L;
		for(i = 0; i < nLength; i++) {
			c = strText[i];
			if(c >= '0' && c <= '9') {
				nRet = nRet * 10L;
				nRet = nRet + (c - '0');
			}
			else
				break;
		}
		
		return nRet;
	}
}
