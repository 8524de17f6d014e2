/*
 * Loads a text resource or byte buffer into one string and reads it as scenes. A scene header
 * starts with '<', then a number and optional '+'-separated long parameters up to the line end,
 * followed by body lines up to the next '<'. nFilePos is the single cursor shared by every reader,
 * so readScene or readNextScene must position it before readNextLine, readWholeSceneText or
 * readWCT64 is called. Parsed parameters are left in arg for getIntArg and getLongArg.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class TextFile {
	public int nParamCount;
	int nFilePos;
	string strText;
	/// <summary>
	/// With true, findScene returns the first header that matches the number; otherwise it collects
	/// every match and picks one at random.
	/// </summary>
	bool bQuickSearch = true;
	ArrayList	arg = new ArrayList();

	public TextFile() {
	}
	
	bool openFromPath(string strPath) {
		TextAsset data = (TextAsset)Resources.Load(strPath, typeof(TextAsset));
		if(!data) {
			return false;
		}
		
		strText = data.ToString();
		Dos2Unix();
		
		getTextInfo();
		nFilePos = 0;
		return true;
	}

	void Dos2Unix() { // 아이폰에서는 텍스트 파일을 LF문자로 처리해야 한다
		strText = strText.Replace("\r\n", "\n");
	}

	public bool open(string fn) {
		// Falls back to the English folder when the current language has no such file.
		return openFromPath("Text/" + Locale.getLanguage() + "/" + fn) || openFromPath("Text/en/" + fn);
	}

	/// <summary>
	/// Read may return fewer bytes than asked, so the loop continues until nToRead bytes arrive or
	/// the stream ends; an exception from Read returns false.
	/// </summary>
	public bool load(Stream s, int nToRead, bool bEncrypted, bool bFilter) {
		int nRead = 0;
		int i = 0;
		byte[] buf = new byte[nToRead];
		string s1;
		
		System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
		
		while(nToRead > 0) {
			try {
				nRead = s.Read(buf, i, nToRead);
			}
			catch(System.Exception e) {
				nToRead = 0;
				nRead = 0;
				return false;
			}
			
			if(nRead <= 0)
				break;
			
			i += nRead;
			nToRead -= nRead;
		}
		
		if(bEncrypted)
			def.decryptBuffer(buf, 0, i);
		
		try {
			s1 = utf8.GetString(buf, 0, i);
			if(bFilter) {
				s1 = s1.Replace("\r\n", string.Empty);
				// Semicolons become line breaks before the escaped forms are restored, so an
				// escaped ';' ends up as a character rather than a line break.
				s1 = s1.Replace(';', '\n');
				s1 = s1.Replace("&#47&", "/");
				s1 = s1.Replace("&#59&", ";");
				s1 = s1.Replace("&#60&", "<");
			}
		
			strText = s1;
		}
		catch(System.Exception e) {}
		
		// Also reached when decoding failed; the previous text then stays and true is still
		// returned.
		nFilePos = 0;
		getTextInfo();
		return true;
	}
	
	public bool load(byte[] buffer, bool bEncrypted, bool bFilter) {
		string s1;
		
		if(bEncrypted)
			def.decryptBuffer(buffer, 0, buffer.Length);
		
		try {
			s1 = System.Text.Encoding.UTF8.GetString(buffer);
			if(bFilter) {
				s1 = s1.Replace("\r\n", string.Empty);
				s1 = s1.Replace(';', '\n');
				s1 = s1.Replace("&#47&", "/");
				s1 = s1.Replace("&#59&", ";");
				s1 = s1.Replace("&#60&", "<");
			}
		
			strText = s1;
		}
		catch(System.Exception e) {}
		
		nFilePos = 0;
		getTextInfo();
		return true;
	}

	public void clear() {
		nFilePos = 0;
		strText = string.Empty;
	}
	
	public void set(TextFile sb) {
		nFilePos = 0;
		strText = sb.strText;
		getTextInfo();
	}

	public void setText(string strAdd, bool bAdd) {
		if(!bAdd) {
			clear();
		}
		
		strText += strAdd;
		getTextInfo();
	}
	
	public void refresh() {
		nFilePos = 0;
	}

	void getTextInfo() {
		// Guarantees a trailing '\n' so the last line ends like every other line for readNextLine
		// and locate.
		if(strText.Length > 0 && strText.LastIndexOf("\n") != strText.Length - 1)
			strText += '\n';
	}

	/// <summary>
	/// Parameters are stored as boxed longs, so each is unboxed as long before it is narrowed; an
	/// index past the count gives 0.
	/// </summary>
	public int getIntArg(int nIndex) {
		if(arg.Count > nIndex)
			return (int)((long)arg[nIndex]);
	
		return 0;
	}
	
	public long getLongArg(int nIndex) {
		if(arg.Count > nIndex)
			return (long)arg[nIndex];
	
		return 0L;	
	}
	
	/// <summary>
	/// Accumulates digits until it meets '+', '\n', '&gt;' or '&amp;', and leaves nFilePos on that
	/// stop. Any '-' makes the result negative, so "12+" gives 12 and "-3\n" gives -3.
	/// </summary>
	long getLong(int nPos) {
		int i;
		long nRet = 0;
		bool bPlus = false;
		
		for(i = nPos; i < strText.Length; i++) {
			char c = strText.Substring(i, 1).ToCharArray()[0];
			if(c == '+' || c == '\n' || c == '>' || c == '&') {
				nFilePos = i;
				break;
			}
			
			if(c == '-')
				bPlus = true;
				
			if(c >= '0' && c <= '9') {
				nRet = nRet * 10;
				nRet = nRet + (c - '0');
			}
		}
		
		return bPlus ? -nRet : nRet;
	}
	
	int getParam(int nPos) {
		int i;
		char c;
		int nRet = 0;
		
		for(i = nPos; i < strText.Length; i++) {
			c = strText.Substring(i, 1).ToCharArray()[0];
			
			if(c >= '0' && c <= '9') {
				nRet = nRet * 10;
				nRet = nRet + (c - '0');
			}
			else
				break;
		}
		
		return nRet;
	}
	
	bool moveTo(char cKey) {
		int i;
		char c;
		
		for(i = nFilePos; i < strText.Length; i++) {
			c = strText.Substring(i, 1).ToCharArray()[0];
			if(c == '\n') {
				nFilePos = i - 1;
				return false;
			}
			else if(c == cKey) {
				nFilePos = i + 1;
				return true;
			}
		}
		
		nFilePos = i;
		return false;
	}
	
	int findScene(int nScene) {
		int n = 0;
		
		arg.Clear();
		
		if(nScene < -1 || strText.Length == 0)
			return -1;
		
		// With -1 the search continues from the cursor and looks only at the next header, which is
		// accepted only if its number is 0; other values search from the start.
		int nPos = (nScene == -1) ? nFilePos : 0;
		while((nPos = strText.IndexOf("<", nPos)) >= 0) {
			nPos++;
			long nTemp = getLong(nPos);
			if(nScene == -1){
				return (nTemp == 0) ? nPos - 1 : -1;
			}
			if(nTemp == nScene) {
				if(bQuickSearch)
					return nPos - 1;
				
				arg.Add(nPos - 1L);
				n++;
			}
		}
		
		if(n > 0)
			return (int)arg[Random.Range(0, n)];
		
		return -1;
	}
	
	void locate(int nLine) {
		int i = nFilePos;
		int nLines = 0;
		
		while((i = strText.IndexOf("\n", i)) >= 0) {
			nLines++;
			i++;
			if(nLine <= nLines) {
				nFilePos = i;
				return;
			}
		}
	}
	
	int countLine(int posFrom) {
		int i;
		char c;
		int nCount = 0;
		
		for(i = posFrom; i < strText.Length; i++) {
			c = strText.Substring(i, 1).ToCharArray()[0];
			if(c == '\n')
				nCount++;
			if(c == '<')
				break;
		}
		
		return nCount;
	}
	
	void removeLine(int nLine) {
		int i = 0;
		
		while((i = strText.IndexOf('\n', i)) >= 0) {
			i++;
			nLine--;
			if(nLine <= 0) {
				strText = strText.Remove(0, i - 1);
				return;
			}
		}
	}

	public bool readNextScene() {
		return readScene(-1);
	}
	
	/// <summary>
	/// For "&lt;12+5+-3\n", findScene puts the cursor on '&lt;'. Each moveTo('+') steps past a '+',
	/// and getLong reads 5 and then -3, leaving nParamCount at 2. locate(1) then moves past the
	/// header's line break to the first body line. A number below -1 only rewinds the cursor.
	/// </summary>
	public bool readScene(int nScene) {
		nParamCount = 0;

		if(nScene < -1) {
			nFilePos = 0;
			return true;
		}

		nFilePos = findScene(nScene);
		if(nFilePos == -1) {
			nFilePos = 0;
			return false;
		}

		while (moveTo('+')) {
			arg.Add(getLong(nFilePos));
			nParamCount++;
		}

		locate(1);

		return true;
	}

	bool insertLineFeed(int nPos) {
		strText = strText.Insert(nPos, "\n");
		return true;
	}

	public string readWholeSceneText() {
		string ret = null;
		int nPos = nFilePos;

		nPos = strText.IndexOf('<', nPos);
		if(nPos < 0)
			nPos = strText.Length;

		// The character just before '<', which is the line break ending the body, is left out. For
		// example, "AB\n<2" read from A gives "AB", and the cursor ends on the '<'.
		if(nFilePos < nPos)
			ret = strText.Substring(nFilePos, nPos - nFilePos - 1);

		nFilePos = nPos;

		return ret;
	}

	/// <summary>
	/// Only undoes the URL-safe alphabet; '=' padding must still be present for
	/// Convert.FromBase64String.
	/// </summary>
	public static byte[] FromBase64URLSafe(string strBase64Encoded)
	{
    	strBase64Encoded = strBase64Encoded.Replace('-', '+');
    	strBase64Encoded = strBase64Encoded.Replace('_', '/');
		return System.Convert.FromBase64String(strBase64Encoded);
	}

	public static string getStringUTF8(string str) 
	{
		System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
		return utf8.GetString(utf8.GetBytes(str));
	}

	public static string StringFromBase64URLSafe(string strBase64Encoded) 
	{
		System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
		return utf8.GetString(FromBase64URLSafe(strBase64Encoded));
	}

	public static string ToBase64URLSafe(byte[] data, int offset, int len)
	{
		string strBase64 = System.Convert.ToBase64String(data, offset, len, System.Base64FormattingOptions.None);
    	strBase64 = strBase64.Replace('+', '-');
    	strBase64 = strBase64.Replace('/', '_');
		return strBase64;
	}

	public static string StringToBase64URLSafe(string strRaw)
	{
		if(strRaw == null)
			return string.Empty;

		System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
		byte[] buf = utf8.GetBytes(strRaw);
		return ToBase64URLSafe(buf, 0, buf.Length);
	}

	public byte[] readWCT64() {
		string str = readWholeSceneText();
		if(str != null)
			return FromBase64URLSafe(str.Trim());

		return null;
	}	
	
	/// <summary>
	/// Returns the line without its '\n', and an empty string for a blank line. Reaching '&lt;'
	/// ends the scene: the partial line or null is returned, and the cursor stays on '&lt;', so
	/// later calls also return null.
	/// </summary>
	public string readNextLine() {
		int nStart = nFilePos;
		
		if(nFilePos >= strText.Length)
			return null;
			
		while(nFilePos < strText.Length) {
			char c = strText.Substring(nFilePos, 1).ToCharArray()[0];
			if(c == '<')
				break;
			else if(c == '\n') {
				string ret = (nStart == nFilePos) ? string.Empty : strText.Substring(nStart, (nFilePos - nStart));
				nFilePos++;
				return ret;
			}
			
			nFilePos++;
		}
		
		return (nStart == nFilePos) ? null : strText.Substring(nStart, (nFilePos - nStart));
	}
}
