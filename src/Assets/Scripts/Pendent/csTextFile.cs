/*
 * Holds a block of text and walks it with the cursor nFilePos to read scenes, which are sections
 * opened by '<', a number, optional '+'-prefixed numeric parameters, then body lines. Text comes
 * from a Resources text asset, from a stream or byte array that can be decrypted and unescaped, or
 * from another instance. Every path resets the cursor and makes non-empty text end in a newline.
 * readScene or readNextScene places the cursor on the first body line and fills arg, after which
 * readNextLine, readWholeSceneText or readWCT64 consume the body.
 */
using UnityEngine;
using System.Collections;
using System;

public class csTextFile {
	private int				nFilePos;
	private string			strText;
	/// <summary>
	/// While this is true, findScene returns the first matching header. The random pick among all
	/// matches runs only when it is false.
	/// </summary>
	private	bool			bQuickSearch	= true;
	private ArrayList		arg				= new ArrayList();
	public	int				nParamCount;

	//*원본파일로부터 읽기
	private bool openFromPath(string strPath) {
		UnityEngine.TextAsset ta;
		ta = (UnityEngine.TextAsset)Resources.Load(strPath, typeof(UnityEngine.TextAsset));

		if (!ta) {
			return false;
		}

		strText = ta.ToString();

		Dos2Unix();
		getTextInfo();
		nFilePos = 0;

		return true;
	}

	private void Dos2Unix() { strText = strText.Replace("\r\n", "\n"); }

	public bool open(string fn) {
		// Tries the current language's folder first and falls back to txt/en. It returns false
		// only when neither asset exists.
		return	openFromPath("txt/" + Locale.getLanguage() + "/" + fn) ||
				openFromPath("txt/en/" + fn);
	}

	public bool load(System.IO.Stream s, int nToRead, bool bEncrypted, bool bFilter) {
		int nActuallyRead	= 0;
		int	buffOffset		= 0;
		byte[] buffer		= new byte[nToRead];
		string strDecoded;
		System.Text.UTF8Encoding decoder = new System.Text.UTF8Encoding();

		// Stream.Read may return fewer bytes than asked, so reading repeats until nToRead bytes
		// have arrived or a read returns 0. buffOffset then holds the count actually read.
		while (nToRead > 0) {
			try {
				nActuallyRead = s.Read(buffer, buffOffset, nToRead);
			} catch (Exception e) {
				nToRead	= 0;
				nActuallyRead	= 0;
				return false;
			}
			if (nActuallyRead == 0) break;
			buffOffset	+= nActuallyRead;
			nToRead		-= nActuallyRead;
		}

		if (bEncrypted)	csNetwork.DecryptBuffer(buffer, 0, buffOffset);

		try {
			strDecoded	= decoder.GetString(buffer, 0, buffOffset);
			// Filtering drops CRLF pairs, turns ';' into line breaks, then restores escaped '/',
			// ';' and '<'. The order matters: '&#59&' becomes ';' only after the
			// semicolon-to-newline pass, so escaped semicolons survive as text.
			if (bFilter) {
				strDecoded = strDecoded.Replace("\r\n", string.Empty);
				strDecoded = strDecoded.Replace(';', '\n');
				strDecoded = strDecoded.Replace("&#47&", "/");
				strDecoded = strDecoded.Replace("&#59&", ";");
				strDecoded = strDecoded.Replace("&#60&", "<");
			}
			strText = strDecoded;
		} catch (Exception e) {
			Debug.Log(e.ToString());
		}

		nFilePos = 0;
		getTextInfo();

		return true;
	}

	public bool load(byte[] buffer, bool bEncrypted, bool bFilter) {
		if (bEncrypted)	{
			csNetwork.DecryptBuffer(buffer, 0, buffer.Length);
		}

		try {

			string strDecoded = System.Text.UTF8Encoding.UTF8.GetString(buffer);
			if (bFilter) {
				strDecoded = strDecoded.Replace("\r\n", string.Empty);
				strDecoded = strDecoded.Replace(';', '\n');
				strDecoded = strDecoded.Replace("&#47&", "/");
				strDecoded = strDecoded.Replace("&#59&", ";");
				strDecoded = strDecoded.Replace("&#60&", "<");
			}
			strText = strDecoded;

		} catch (Exception e) {
			Debug.Log(e.ToString());
		}

		nFilePos = 0;
		getTextInfo();

		return true;
	}

	public void clear() {
		nFilePos	= 0;
		strText		= string.Empty;
	}

	public void set(csTextFile sb) {
		nFilePos	= 0;
		this.strText	= sb.strText;
		getTextInfo();
	}

	public void setText(string strAdd, bool bAdd) {
		if (!bAdd) {
			clear();
		}

		strText	+= strAdd;
		getTextInfo();
	}

	public void refresh() {
		nFilePos	= 0;
	}

	/// <summary>
	/// Makes non-empty text end in '\n' so that readNextLine and locate find a terminator for the
	/// last line. Empty text stays empty.
	/// </summary>
	private void getTextInfo() {
		if (strText.Length > 0 && strText.LastIndexOf("\n") != (strText.Length - 1)) {
			strText	+= '\n';
		}
	}

	/// <summary>
	/// Returns 0 for an index beyond the parameters read. The cast from long to int truncates
	/// larger values.
	/// </summary>
	public int getIntArg(int nIndex) {
		if (arg.Count > nIndex)
			return (int)((long)arg[nIndex]);

		return 0;
	}

	public long getLongArg(int nIndex) {
		if (arg.Count > nIndex)
			return (long)arg[nIndex];

		return 0;
	}

	/// <summary>
	/// Parses from nPos up to the first '+', '\n', '&gt;' or '&amp;', and moves the cursor onto
	/// that terminator. Non-digits are skipped and a '-' anywhere makes the result negative, so
	/// '-1x2&gt;' gives -12. With no terminator the scan ends at the text end and the cursor is not
	/// moved.
	/// </summary>
	private long getLong(int nPos) {
		int i;
		long ret = 0;
		bool bNagative = false;

		for (i=nPos; i<strText.Length; i++) {
			char c = strText.Substring(i, 1).ToCharArray()[0];
			if (c == '+'
			 || c == '\n'
			 || c == '>'
			 || c == '&') {
				nFilePos = i;
				break;
			}

			if (c == '-') bNagative = true;
			if(c >= '0' && c <= '9') {
				ret *= 10;
				ret += (c-'0');
			}
		}

		return bNagative ? (-ret) : ret;
	}

	private int getParam(int nPos) {
		int p = 0;
		char c;
		for (int i=nPos; i<strText.Length; i++) {
				c = strText.Substring(i, 1).ToCharArray()[0];
				if (c >= '0' && c <= '9') {
					p *= 10;
					p += (c-'0');
			} else {
				break;
			}
		}

		return p;
	}

	/// <summary>
	/// Searches only the current line. On a hit the cursor goes just past cKey; at a newline it
	/// stops on the character before it, so locate(1) still finds that newline.
	/// </summary>
	private bool moveTo(char cKey) {
		int i;
		for (i=nFilePos; i<strText.Length; i++) {
			char c = strText.Substring(i, 1).ToCharArray()[0];
			if (c == '\n') {
				nFilePos = i - 1;
				return false;
			}

			if (c == cKey) {
				nFilePos = i + 1;
				return true;
			}
		}

		nFilePos = i;
		return false;
	}

	/// <summary>
	/// Returns the index of the '&lt;' that opens the requested scene, or -1. For a scene number
	/// the text is searched from the start. For -1, only the first '&lt;' at or after the cursor is
	/// checked, and it matches only when its number parses as 0, which includes a header with no
	/// digits.
	/// </summary>
	private int findScene(int nScene) {
		int nMatchCount = 0;
		arg.Clear();

		if (nScene < -1 || strText.Length == 0) return -1;

		int nIndex = (nScene == -1) ? nFilePos : 0;

		while ((nIndex = strText.IndexOf("<", nIndex)) >= 0) {
			nIndex++;
			long value = getLong(nIndex);
			if (nScene == -1) {
				return	(value == 0) ? (nIndex-1) : -1;
			} else
			if (value == nScene) {
				if (bQuickSearch) return nIndex-1;

				arg.Add(nIndex-1L);
				nMatchCount++;
			}
		}

		if (nMatchCount > 0) return (int)((long)arg[UnityEngine.Random.Range(0, nMatchCount)]);

		return -1;
	}

	/// <summary>
	/// Moves the cursor to the start of the line nLine lines below it. If fewer newlines remain,
	/// the cursor stays put.
	/// </summary>
	private void locate(int nLine) {
		int nIndex = nFilePos;
		int nCurrentLine = 0;

		//*nIndex값에 따른 nLine 값으로 nFilePos 찾기
		while ((nIndex = strText.IndexOf("\n", nIndex)) >= 0) {
			nCurrentLine++;

			nIndex++;
			if (nLine <= nCurrentLine) {
				nFilePos = nIndex;
				return;
			}
		}
		
	}

	private int countLine(int posFrom) {
		int i;
		int nCount = 0;
		char temp;
		for (i = posFrom; i < strText.Length; i++)
		{
			temp = strText.Substring(i, 1).ToCharArray()[0];
			if (temp == '\n') nCount++;

			if (temp == '<') break;
		}

		return nCount;
	}

	private void removeLine(int nLine) {
		int i = 0;
		while ((i = strText.IndexOf('\n', i)) >= 0) {
			i++;
			nLine--;

			if (nLine <= 0) {
				strText = strText.Remove(0, i-1);
				return;
			}
		}
	}

	public bool readNextScene() {
		return readScene(-1);
	}

	/// <summary>
	/// Trace for the header '&lt;5+7+9&gt;' plus '\n' at index 0: findScene returns 0 and the first
	/// moveTo/getLong pass reads 7. The second pass reads 9 and stops on '&gt;', then moveTo hits
	/// the newline. locate(1) puts the cursor at index 8 with nParamCount 2.
	/// </summary>
	public bool readScene(int nScene) {
		nParamCount = 0;

		if (nScene < -1) {
			nFilePos = 0;
			return true;
		}

		nFilePos = findScene(nScene);

		if (nFilePos == -1) {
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

	private bool insertLineFeed(int nPos) {
		strText = strText.Insert(nPos, "\n");
		return true;
	}

	/// <summary>
	/// Returns the body from the cursor up to the next '&lt;' or the text end, minus the one
	/// character just before it, which is the newline closing the body. The cursor then rests on
	/// the '&lt;'. Returns null when the cursor is already there.
	/// </summary>
	public string readWholeSceneText() {
		string strRet = null;
		int nIndex = nFilePos;

		nIndex	= strText.IndexOf('<', nIndex);
		if(nIndex < 0) nIndex = strText.Length;	// EOF

		if (nFilePos < nIndex) {
			strRet	= strText.Substring(nFilePos, nIndex - nFilePos - 1);
		}
		nFilePos	= nIndex;

		return strRet;
	}

	/// <summary>
	/// Maps the URL-safe characters back to '+' and '/'. Padding is neither added nor removed, so
	/// input must keep its '=' padding, as ToBase64URLSafe output does.
	/// </summary>
	static public byte[] FromBase64URLSafe(string strBase64Encoded) {
		strBase64Encoded = strBase64Encoded.Replace('-', '+');
		strBase64Encoded = strBase64Encoded.Replace('_', '/');
		return System.Convert.FromBase64String(strBase64Encoded);
	}

	static public string StringFromBase64URLSafe(string strBase64Encoded) {
		System.Text.UTF8Encoding utf8Encoder = new System.Text.UTF8Encoding();

		return utf8Encoder.GetString(FromBase64URLSafe(strBase64Encoded));
	}

	static public string ToBase64URLSafe(byte[] data, int offset, int len) {
		string strRet = System.Convert.ToBase64String(data, offset, len, System.Base64FormattingOptions.None);
		strRet = strRet.Replace('+', '-');
		strRet = strRet.Replace('/', '_');
		return strRet;
	}

	static public string StringToBase64URLSafe(string strRaw) {
		if (null == strRaw) return string.Empty;

		System.Text.UTF8Encoding utf8Encoder = new System.Text.UTF8Encoding();
		byte[] buff = utf8Encoder.GetBytes(strRaw);

		return ToBase64URLSafe(buff, 0, buff.Length);
	}

	public byte[] readWCT64() {
		string strBase64;
		byte[] binary;

		strBase64 = readWholeSceneText();

		if (strBase64 != null) {
			binary = FromBase64URLSafe(strBase64.Trim());
			return binary;
		}

		return null;
	}

	/// <summary>
	/// Returns one line without its '\n', or an empty string for a blank line. A '&lt;' ends the
	/// read without being consumed, so a following scene header is never returned as text. At a
	/// '&lt;' or the text end with nothing read, it returns null.
	/// </summary>
	public string readNextLine() {
		int nStart = nFilePos;

		if (nFilePos >= strText.Length) {
			return null;
		}

		while (nFilePos < strText.Length) {
			char cTemp = strText.Substring(nFilePos, 1).ToCharArray()[0];
			if (cTemp == '<') break; // 읽기 종료
			if (cTemp == '\n') {
				string result = nStart == nFilePos ?
					 string.Empty : 
				 	strText.Substring(nStart, nFilePos - nStart);
				 
				nFilePos++; // skip '\n'

				return result;

			}
			nFilePos++;
		}

		return nStart == nFilePos ? null : strText.Substring(nStart, nFilePos - nStart);

	}
}
