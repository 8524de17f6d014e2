/*
 * Reads and writes a file under Application.persistentDataPath as characters: one per bool, and
 * four per int with the most significant byte first. Callers open with the write flag, read or
 * write values in the same order, then close, which disposes whichever reader or writer open
 * created.
 */
using System;
using System.IO;
using UnityEngine;

public class FileIO {
	protected StreamReader sr;
	protected StreamWriter sw;
	bool bW;
	private char[] buffer;
	
	public FileIO() {
	}

	/// <summary>
	/// Returns false only when a read-mode file cannot be opened; write-mode failures propagate.
	/// </summary>
	public bool open(String str, bool bWrite) {
		str = Application.persistentDataPath+"/"+str;
		if(bWrite) {
			sw = new StreamWriter(str);
			bW = true;
		} else {
			try {
				sr = new StreamReader(str);
			} catch (IOException e) {
				return false;
			}
			bW = false;
		}
		return true;
	}
	
	public static void delete(String str) {
		File.Delete(Application.persistentDataPath+"/"+str);
	}
	
	public void close() {
		try {
			if(bW) sw.Close();
			else sr.Close();
		} catch(Exception e) {
			throw;
		}
	}
	
	public bool readBool() {
		buffer = new char[1];
		try {
			if(sr.Read(buffer, 0, 1) < 1) throw new EndOfStreamException();
		} catch (IOException e) {
			throw;
		}
		return buffer[0] == 1;
	}
	
	public void writeBool(bool n) {
		char a = (char)(n ? 1 : 0);
		try {
			sw.Write(a);
		} catch (IOException e) {
			throw;
		}
	}
	
	public int readInt() {
		int t = 0;
		buffer = new char[4];
		try {
			if(sr.Read(buffer, 0, 4) < 4) throw new EndOfStreamException();
		} catch (IOException e) {
			throw;
		}
		// Each char carries one byte, so chars 1, 2, 3, 4 rebuild 0x01020304.
		t += ((buffer[0] & 0xff) << 24);
		t += ((buffer[1] & 0xff) << 16);
		t += ((buffer[2] & 0xff) << 8);
		t += (buffer[3] & 0xff);
		return t;
	}
	
	public void writeInt(int n) {
		buffer = new char[4];
		buffer[3] = (char)(n & 0xff);
		buffer[2] = (char)((n >> 8) & 0xff);
		buffer[1] = (char)((n >> 16) & 0xff);
		buffer[0] = (char)((n >> 24) & 0xff);
		try {
			sw.Write(buffer);
		} catch (IOException e) {
			throw;
		}
	}
}
