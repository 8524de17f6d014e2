/*
 * Reads and writes a binary save file under Application.persistentDataPath through an in-memory
 * buffer and cursor, with big-endian integers. open in write mode only allocates an RMS_MAX_SIZE
 * buffer and reserves 4 header bytes; close then stores a checksum of the written payload in that
 * header, applies the byte pad and writes the used prefix to disk. open in read mode loads the
 * whole file, removes the pad, checks the header against a fresh checksum and leaves the cursor
 * just past the header. Values must be read back in the order and with the methods they were
 * written with.
 */
using System;

using UnityEngine;

using System.IO;
using System.Text;

public class RMS
{
    byte[] key;
    uint crcSeed = 0xffffffff;
    uint padSeed = 20120821;
    /// <summary>
    /// Buffer capacity in write mode, header included; writes past it throw
    /// IndexOutOfRangeException.
    /// </summary>
    public int RMS_MAX_SIZE = 4960;
    /// <summary>
    /// Payload bytes available: capacity minus header when writing, file length minus header when
    /// reading.
    /// </summary>
    public int nFileSize;
    /// <summary>
    /// Shared by all instances: above 0 selects the alternative checksum seed in _i, and 2 or more
    /// turns on enc and dec.
    /// </summary>
    static public int SECURE_LEVEL = 2;

    FileStream hFile;
    int nPosition;
    bool bWriteMode;

    /// <summary>
    /// 256 pad bytes, regenerated from padSeed on each enc or dec.
    /// </summary>
    byte[] otp = new byte[256];
    static System.Random rnd = new System.Random();

    byte[] iobuffer;

    string strKey;

    public RMS(int nNewFileSize)
    {
        RMS_MAX_SIZE = nNewFileSize;

        _i();
    }

    public RMS()
    {
        _i();
    }

    /// <summary>
    /// Seeds are taken at construction, so a later SECURE_LEVEL change affects enc and dec but not
    /// the crcSeed of existing instances; the key is set only once per instance.
    /// </summary>
    public void _i()
    {
        if (SECURE_LEVEL > 0) crcSeed = 1801680230;
        else crcSeed = 0xffffffff;

        padSeed = 20110420;

        if (key == null) key = System.Text.Encoding.Default.GetBytes("<RMS_KEY>");
    }

    public static void delete(string strFileName)
    {
        File.Delete(Application.persistentDataPath + "/" + strFileName);
    }

    /// <summary>
    /// strKey becomes the full path under persistentDataPath and is kept for close. Returns false
    /// when the file cannot be opened or read, or its checksum does not match; in read mode the
    /// stream stays open until close.
    /// </summary>
    public bool open(string strKey, bool bWrite)
    {
        strKey = Application.persistentDataPath + "/" + strKey;

        nPosition = 0;
        bWriteMode = bWrite;
        hFile = null;

        this.strKey = strKey;

        try
        {
            if (bWrite)
            {
                iobuffer = new byte[RMS_MAX_SIZE];
                // Payload starts after the 4-byte checksum header that close fills in.
                nPosition = 4;
                nFileSize = RMS_MAX_SIZE - nPosition;
            }
            else
            {
                try
                {
                    hFile = new FileStream(strKey, FileMode.Open);
                    iobuffer = new byte[hFile.Length];

                    hFile.Read(iobuffer, 0, iobuffer.Length);
                }
                catch (Exception)
                {
                    if (hFile != null)
                    {
                        hFile.Close();
                    }
                    return false;
                }

                nFileSize = iobuffer.Length - 4;

                // The pad comes off before the header is read, and this readInt moves the cursor
                // to 4, so the next read starts at the payload.
                dec();
                if (readInt() != def.crc(iobuffer, 4, iobuffer.Length - 4, crcSeed))
                {
                    close();
                    return false;
                }
            }
        }
        catch (Exception)
        {
            if (hFile != null)
            {
                hFile.Close();
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Write mode creates or truncates the file only now; read mode just closes the stream. On
    /// error the stream is closed and the exception rethrown.
    /// </summary>
    public void close()
    {
        try
        {
            if (bWriteMode)
            {
                hFile = new FileStream(strKey, FileMode.Create);
                // Checksum covers bytes 4 up to the cursor and is computed before enc.
                writeInt(iobuffer, 0, def.crc(iobuffer, 4, nPosition - 4, crcSeed));
                enc();

                // Only the prefix up to nPosition reaches disk; each byte's pad depends only on
                // its index and the key, so dec of the shorter file still lines up.
                hFile.Write(iobuffer, 0, nPosition);

                hFile.Close();
                hFile = null;
                iobuffer = null;
            }
            
            if (hFile != null)
            {
                hFile.Close();
                hFile = null;
                iobuffer = null;
            }
        }
        catch (Exception)
        {
            if (hFile != null)
            {
                hFile.Close();
            }
            throw;
        }
    }

    /// <summary>
    /// Seeding Random with padSeed reproduces the 256 pad bytes enc used, so subtracting them
    /// undoes the addition; byte arithmetic wraps, e.g. stored 0x10 with pad 0x20 gives back 0xF0.
    /// </summary>
    void dec()
    {
        if (SECURE_LEVEL < 2) return;

        rnd = new System.Random((int)padSeed);
        rnd.NextBytes(otp);

        int m = key.Length;
        int t = 0;

        for (int x = 0; x < iobuffer.Length; ++x)
        {
            byte b = iobuffer[x];
            // t is a running sum of key bytes, so the pad byte chosen for index x depends on every
            // key byte taken so far, not just key[x % m].
            t += key[x % m];
            b -= otp[t & 0xff];
            iobuffer[x] = b;
        }
    }

    void enc()
    {
        // Adds the pad to every byte of the buffer, including tail bytes that close does not
        // write.
        if (SECURE_LEVEL < 2) return;

        rnd = new System.Random((int)padSeed);
        rnd.NextBytes(otp);

        int m = key.Length;
        int t = 0;

        for (int x = 0; x < iobuffer.Length; ++x)
        {
            byte b = iobuffer[x];
            t += key[x % m];
            b += otp[t & 0xff];
            iobuffer[x] = b;
        }
    }

    /// <summary>
    /// Only a stored 1 reads as true; writeBool writes 1 or 0 as a four-byte int.
    /// </summary>
    public bool readBool()
    {
        return readInt() == 1;
    }

    public byte readByte()
    {
        return iobuffer[nPosition++];
    }

    public int readInt()
    {
        int n = readInt(iobuffer, nPosition);
        nPosition += 4;

        return n;
    }

    /// <summary>
    /// Big-endian, e.g. bytes 0x01 0x02 give 258.
    /// </summary>
    public Int16 readShort()
    {
        Int16 n = (Int16)(iobuffer[nPosition++] << 8);
        n += (Int16)(iobuffer[nPosition++] & 0xff);

        return n;
    }

    /// <summary>
    /// Big-endian, e.g. bytes 00 00 01 00 give 256; does not move the cursor.
    /// </summary>
    public int readInt(byte[] buffer, int offset)
    {
        int n = 0;
        n = ((buffer[offset + 0] & 0xFF) << 24);
        n += ((buffer[offset + 1] & 0xFF) << 16);
        n += ((buffer[offset + 2] & 0xFF) << 8);
        n += ((buffer[offset + 3] & 0xFF) << 0);

        return n;
    }

    /// <summary>
    /// The shift starts at 56 and drops by 8, so the first byte read is the most significant,
    /// matching writeLong's high-then-low ints.
    /// </summary>
    public long readLong()
    {
        long l = 0L;
        for (int i = 0, shift = (7 << 3); i < 8; ++i, shift -= 8)
        {
            l |= (long)(iobuffer[nPosition++] & 0xff) << (shift & 0x3F);
        }

        return l;
    }

    public void readIntArray(int[] array)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            array[i] = readInt();
        }
    }

    public void readShortArray(Int16[] array)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            array[i] = readShort();
        }
    }

    public void readByteArray(byte[] buffer)
    {
        Array.Copy(iobuffer, nPosition, buffer, 0, buffer.Length);
        nPosition += buffer.Length;
    }

    /// <summary>
    /// Reads exactly nSize bytes with the platform default encoding; zero padding from writeString
    /// stays in the result.
    /// </summary>
    public string readString(int nSize)
    {
        byte[] dst = new byte[nSize];

        readByteArray(dst);

        return System.Text.Encoding.Default.GetString(dst);
    }

    /// <summary>
    /// Length-prefixed; a stored length of 0 returns null, so null and empty strings both read back
    /// as null, and surrounding whitespace is trimmed.
    /// </summary>
    public string readVarString()
    {
        int n = readInt();
        if (n == 0)
        {
            return null;
        }

        byte[] dst = new byte[n];

        readByteArray(dst);

        return System.Text.Encoding.Default.GetString(dst).Trim();
    }

    /// <summary>
    /// Same layout as readVarString but UTF-8, so it must pair with writeUTF8VarString.
    /// </summary>
    public string readUTF8VarString()
    {
        int n = readInt();
        if (n == 0)
        {
            return null;
        }

        byte[] dst = new byte[n];

        readByteArray(dst);

        return System.Text.Encoding.UTF8.GetString(dst).Trim();
    }

    public void writeBool(bool b)
    {
        writeInt(b ? 1 : 0);
    }

    public void writeByte(byte c)
    {
        iobuffer[nPosition++] = c;
    }

    public void writeShort(Int16 c)
    {
        iobuffer[nPosition++] = (byte)((c >> 8) & 0xff);
        iobuffer[nPosition++] = (byte)(c & 0xff);
    }

    public void writeInt(int n)
    {
        writeInt(iobuffer, nPosition, n);
        nPosition += 4;
    }

    /// <summary>
    /// Big-endian with the most significant byte at offset; close uses it directly for the header.
    /// </summary>
    public void writeInt(byte[] buffer, int offset, int n)
    {
        buffer[offset + 3] = (byte)(n & 0xff);
        buffer[offset + 2] = (byte)((n >> 8) & 0xff);
        buffer[offset + 1] = (byte)((n >> 16) & 0xff);
        buffer[offset + 0] = (byte)((n >> 24) & 0xff);
    }

    public void writeLong(long l)
    {
        writeInt((int)((l >> 32) & 0xffffffff));
        writeInt((int)(l & 0xffffffff));
    }

    public void writeIntArray(int[] array)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            this.writeInt(array[i]);
        }
    }

    public void writeShortArray(Int16[] array)
    {
        for (int i = 0; i < array.Length; ++i)
        {
            this.writeShort(array[i]);
        }
    }

    public void writeByteArray(byte[] buffer)
    {
        Array.Copy(buffer, 0, iobuffer, nPosition, buffer.Length);
        nPosition += buffer.Length;
    }

    /// <summary>
    /// Writes exactly nMAX bytes: longer text is cut and shorter text is zero padded.
    /// </summary>
    public void writeString(string strData, int nMAX)
    {
        byte[] dst = new byte[nMAX];
        byte[] src = System.Text.Encoding.Default.GetBytes(strData);
        System.Array.Copy(src, 0, dst, 0, Math.Min(src.Length, nMAX));

        this.writeByteArray(dst);
    }

    /// <summary>
    /// A null string writes length 0 and no bytes.
    /// </summary>
    public void writeVarString(string strData)
    {
        int n = 0;
        byte[] dst = null;
        if (strData != null)
        {
            dst = System.Text.Encoding.Default.GetBytes(strData);
            n = dst.Length;
        }

        writeInt(n);
        if (dst != null && dst.Length > 0)
        {
            this.writeByteArray(dst);
        }
    }

    public void writeUTF8VarString(string strData)
    {
        int n = 0;
        byte[] dst = null;
        if (strData != null)
        {
            dst = System.Text.Encoding.UTF8.GetBytes(strData);
            n = dst.Length;
        }

        writeInt(n);

        if (dst != null && dst.Length > 0)
        {
            this.writeByteArray(dst);
        }
    }
}
