/*
 * Keeps a whole save file in one byte array, checked by a CRC-32 and scrambled with a
 * pseudo-random pad. Reading: open loads the file, decryptAll unscrambles it, and the first four
 * bytes must match the CRC of the rest. Writing: open allocates an empty buffer with the cursor at
 * 4, the write calls append big-endian values, and close fills in the CRC, scrambles, and saves
 * the used bytes. Values must be read back in the order they were written.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class FileIOEnc {
	private byte[] _k;
	
	public int nFileSize;
	private FileStream hFile;
	private int nPosition;
	private bool bWriteMode;
	/// <summary>
	/// Write buffer size in bytes, including the four CRC bytes; writing past it throws an index
	/// exception.
	/// </summary>
	public int RMS_MAX_SIZE = 4960;
	private byte[] iobuffer;
	/// <summary>
	/// Above 0 it changes the CRC seed; at 2 or more the buffer is also scrambled.
	/// </summary>
	public static int SECURE_LEVEL = 2;

	private String strKey;
	static uint[] crc_table;
	private uint _h = 0xffffffff;
	private uint _o = 20120821;
	private byte[] otp = new byte[256];
	private static System.Random rnd = new System.Random();

	public FileIOEnc(int nNewFileSize) {
		RMS_MAX_SIZE = nNewFileSize;
		init();
	}
	
	public FileIOEnc() {
		init ();
	}

	public void init() {
		if(SECURE_LEVEL > 0)
			_h = 0x6b637566;
		else
			_h = 0xffffffff;
		
		_o = 20110420;
		
		if(_k == null) _k = System.Text.Encoding.Default.GetBytes("YOUR_SAVE_KEY");
	}
	
	public static void delete(String strFileName) {
		File.Delete(Application.persistentDataPath+"/"+strFileName);
	}

	public bool open(string strKey, bool bWrite) {
		strKey = Application.persistentDataPath+"/"+strKey;
		nPosition = 0;
		bWriteMode = bWrite;
		hFile = null;
		this.strKey = strKey;

		try {
			if (bWrite)
			{
				iobuffer = new byte[RMS_MAX_SIZE];
				nPosition = 4;	// crc용 4바이트
				nFileSize = RMS_MAX_SIZE-nPosition;
			} else
			{
				try {
				    hFile = new FileStream(strKey, FileMode.Open);
					iobuffer = new byte[hFile.Length];
					hFile.Read(iobuffer, 0, iobuffer.Length);
				} catch (Exception e) {
					if(hFile!=null) hFile.Close();
					return false;
				}
				
				nFileSize = iobuffer.Length-4;
				decryptAll();
				// readInt takes the stored CRC at offset 0 and moves the cursor to 4, so after a
				// successful open, reads start at the payload.
				if(readInt() == crc(iobuffer, 4, iobuffer.Length-4, _h)) {
					return true;
				} else {
					close();
					return false;
				}
			}
		} catch (Exception e) {
			if(hFile!=null) hFile.Close();
			return false;
		}
		return true;
	}
	
	public void close() {
		try {
			if (bWriteMode) {
				// The CRC covers bytes 4 up to the cursor and is stored at offset 0 before
				// scrambling, the reverse of the order open undoes them.
				hFile = new FileStream(strKey, FileMode.Create);
				writeInt(iobuffer, 0, crc(iobuffer, 4, nPosition-4, _h));
				
				encrypt();
				// Only the used prefix is saved, though the whole buffer was scrambled; each
				// byte's pad depends only on its index, so decryptAll still restores the shorter
				// file.
				hFile.Write(iobuffer, 0, nPosition);
				hFile.Close();
				hFile=null;
				iobuffer=null;
			}
			if(hFile!=null) {
				hFile.Close();
				hFile=null;
				iobuffer=null;
			}
		} catch (Exception e) {
			if(hFile!=null) hFile.Close();
			throw;
		}
	}

	private void decryptAll() {
		if(SECURE_LEVEL<2)
			return;
		// Reseeding with the fixed _o reproduces the same 256-byte pad, so encrypt and decryptAll
		// cancel. _z accumulates key bytes, and its low 8 bits pick the pad byte, which is
		// subtracted with byte wraparound.
		rnd = new System.Random((int)_o);
		rnd.NextBytes(otp);
		int _l = _k.Length;
		int _z = 0;
		for(int i=0;i<iobuffer.Length;i++) {
			byte c = iobuffer[i];
			_z += _k[i%_l];
			c -= otp[_z&0xff];
			iobuffer[i] = c;
		}
	}
	
	private void encrypt() {
		if(SECURE_LEVEL<2)
			return;
		rnd = new System.Random((int)_o);
		rnd.NextBytes(otp);
		int _l = _k.Length;
		int _z = 0;
		for(int i=0;i<iobuffer.Length;i++) {
			byte c = iobuffer[i];
			_z += _k[i%_l];
			c += otp[_z&0xff];
			iobuffer[i] = c;
		}
	}
	
	/// <summary>
	/// Bools take four bytes, matching writeBool.
	/// </summary>
	public bool readBool() {
		int t = readInt();
		return (t == 1);
	}
	
	public byte readByte() {
		return iobuffer[nPosition++];
	}
	
	public int readInt() {
		int t = readInt(iobuffer, nPosition);
		nPosition+=4;
		return t;
	}

	public short readShort() {
		short t = (short)(iobuffer[nPosition++] << 8);
		t += (short)(iobuffer[nPosition++] & 0xff);
		return t;
	}

	public int readInt(byte[] buffer, int offset) {
		int t = 0;
		t = ((buffer[offset] & 0xff) << 24);
		t += ((buffer[offset+1] & 0xff) << 16);
		t += ((buffer[offset+2] & 0xff) << 8);
		t += (buffer[offset+3] & 0xff);
		return t;
	}
	
	/// <summary>
	/// Shifts run 56, 48, ..., 0, so the first byte is the most significant, matching writeLong's
	/// two big-endian ints.
	/// </summary>
	public long readLong() {
		long l = 0;
		int i = 0;
		int n = 8*7;
		while(i<8) {
			l |= (((long)iobuffer[nPosition++] & 0xff) << (n&0x3f));
			i++;
			n -= 8;
		}
		return l;
	}
	
	public void readIntArray(int[] array) {
		for(int i=0;i<array.Length; i++) {
			array[i] = readInt();
		}
	}
	
	public void readShortArray(short[] array) {
		for(int i=0;i<array.Length; i++) {
			array[i] = readShort();
		}
	}
	
	public void readByteArray(byte[] buffer) {
		Array.Copy(iobuffer, nPosition, buffer, 0, buffer.Length);
		nPosition += buffer.Length;
	}
	
	public String readString(int nSize) {
		byte[] b = new byte[nSize];
		readByteArray(b);

		return System.Text.Encoding.Default.GetString(b);
	}
	
	public void writeBool(bool b) {
		writeInt(b ? 1 : 0);
	}
	
	public void writeByte(byte c) {
		iobuffer[nPosition++] = c;
	}

	public void writeShort(short c) {
		iobuffer[nPosition++] = (byte)((c >> 8) & 0xff);
		iobuffer[nPosition++] = (byte)(c & 0xff);
	}

	public void writeInt(int n) {
		writeInt(iobuffer, nPosition, n);
		nPosition += 4;
	}
	
	public void writeInt(byte[] buffer, int offset, int n) {
		buffer[offset+3] = (byte)(n & 0xff);
		buffer[offset+2] = (byte)((n >> 8) & 0xff);
		buffer[offset+1] = (byte)((n >> 16) & 0xff);
		buffer[offset] = (byte)((n >> 24) & 0xff);
	}
	
	public void writeLong(long l) {
		writeInt((int)((l >> 32) & 0xffffffff));
		writeInt((int)(l & 0xffffffff));
	}
	
	public void writeIntArray(int[] array) {
		for(int i=0;i<array.Length; i++)
			writeInt(array[i]);
	}
	
	public void writeShortArray(short[] array) {
		for(int i=0;i<array.Length; i++)
			writeShort(array[i]);
	}

	public void writeByteArray(byte[] buffer) {
		Array.Copy(buffer, 0, iobuffer, nPosition, buffer.Length);
		nPosition += buffer.Length;
	}
	
	/// <summary>
	/// Always writes exactly nMAX bytes: longer strings are cut and shorter ones zero-padded, and
	/// readString keeps that padding.
	/// </summary>
	public void writeString(String strData, int nMAX) {
		byte[] t = new byte[nMAX];
		byte[] src = System.Text.Encoding.Default.GetBytes(strData);
		Array.Copy(src, 0, t, 0, Math.Min(src.Length, nMAX));
		writeByteArray(t);
	}

	/// <summary>
	/// Table for the reflected CRC-32 polynomial, built on the first update_crc call.
	/// </summary>
	protected static void make_crc_table()
	{
	 	crc_table = new uint[256];

		uint c;
		uint n;
	 	for (n = 0; n < 256; n++) {
		    c = n;
		    for (uint k = 0; k < 8; k++) {
				if ((c & 1) == 1) {
					c = 0xedb88320 ^ (c >> 1);
				} else {
					c = c >> 1;
				}
			}
			crc_table[n] = c;
		}
  	}

	protected static uint update_crc(uint crc, byte[] buf, int start, int len)
	{
		uint c = crc;
		
		if(crc_table == null) make_crc_table();
		for (uint n = 0; n < len; n++) {
      		c = crc_table[(c ^ buf[n+start]) & 0xff] ^ (c >> 8);
    	}
		return c;
  	}

	public static int crc(byte[] buf, int start, int len, uint preKey)
	{
		// With SECURE_LEVEL 0 the seed is 0xffffffff, and this final inversion gives the usual
		// CRC-32.
		return (int) update_crc(preKey, buf, start, len) ^ unchecked((int)0xffffffff);
	}
}
