// Stand-in for csNetwork, the client link to the game's server, and for that server. No socket is opened: the address
// given to Connect is never contacted. Requests are answered in-process from per-user records (keyed by the device
// UDID) kept in a file, and every answer reaches its callback later, from Poll(), as a network reply would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class csNetwork {
	public delegate void OnNetwork_Connected(bool bConnected);
	public delegate void OnNetwork_Notification(string strMessage);
	public delegate void OnNetwork_SystemNotify(typeNotify msg);
	public delegate void OnNetwork_EnterRoom(int nRoomID);
	public delegate void OnNetwork_FindMatch(player p1, player p2);
	public delegate void OnNetwork_AckURL(TextFile src);
	public delegate void OnNetwork_Talk(int idFrom, ContentsType type, byte[] src);
	public delegate void OnNetwork_Disconnect(int id);

	public enum ContentsType { Audio, Binary }

	public struct typeNotify {
		public int nNotifyType, nParam1, nParam2, nParam3, nParam4, nParam5;

		public typeNotify(byte[] src) {
			int[] n = new int[6];
			for(int i = 0; i < 6 && i * 4 + 4 <= src.Length; i++) n[i] = BitConverter.ToInt32(src, i * 4);
			nNotifyType = n[0]; nParam1 = n[1]; nParam2 = n[2]; nParam3 = n[3]; nParam4 = n[4]; nParam5 = n[5];
		}
	}

	public struct typeFindMatch {
		public int[] MatchedRID;
		public short MaxRP, MinRP, MinLC;
	}

	public static int nRoomID = 0;
	public OnNetwork_Talk cbTalk;
	public OnNetwork_Disconnect cbDisconnect;
	bool bConnected = false;
	Queue<Action> replies = new Queue<Action>();

	// the server's file of users: a setting, by default under persistentDataPath
	public static string strServerFile {
		get { return Environment.GetEnvironmentVariable("SPEEDCARD_SERVER") ?? Path.Combine(Application.persistentDataPath, "server", "users.txt"); }
	}

	public void Connect(string host, int port, OnNetwork_Connected cbConn, OnNetwork_Notification cbNotify) {
		bConnected = true;
		replies.Enqueue(() => cbConn(true));
	}

	public void SetCallBacks(OnNetwork_Connected cbConn, OnNetwork_SystemNotify cbSystem) { }

	public bool isConnected() { return bConnected; }
	public void Disconnect() { bConnected = false; }
	public void SetLocale() { }

	public void Poll() {
		for(int n = replies.Count; n > 0; n--) replies.Dequeue()();
	}

	public void EnterRoom(int nRoom, OnNetwork_EnterRoom cb) {
		nRoomID = nRoom;
		if(cb != null) replies.Enqueue(() => cb(nRoom));
	}

	// there is no other player here: every search ends without a match
	public void FindMatch(typeFindMatch con, OnNetwork_FindMatch cb) {
		replies.Enqueue(() => cb(null, null));
	}

	// messages go to a room's other player; there is none (only the AI is ever met)
	public void Talk(int type, int p1, int p2, int p3, bool bEcho) { }
	public void Talk(int type, int p1, int p2, int p3, int p4, bool bEcho) { }

	public int ReadInt() { return 0; }
	public string ReadString(int n) { return ""; }

	// the stand-in server sends plain text
	public static void DecryptBuffer(byte[] buf, int offset, int len) { }

	public void ReqURL(string url, OnNetwork_AckURL cb) {
		string reply = Server.answer(url);
		if(reply == null) return;
		replies.Enqueue(() => {
			TextFile src = new TextFile();
			src.load(Encoding.UTF8.GetBytes(reply), false, true);
			cb(src);
		});
	}

	// the game server: one record a user, the session user being the last one logged in
	public class Server {
		public class User {
			public string UDID, Name, LOC, Items = "0,0,0,0";
			public int RID, Win, Lose, Turns = 5, Purchased, Invite, LVIcon, CardKind, LastDay;
			public long Diamonds, AC, tmClover;
		}

		static User me;

		static long now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		public static List<User> load() {
			List<User> users = new List<User>();
			if(File.Exists(strServerFile))
				foreach(string line in File.ReadAllLines(strServerFile)) {
					string[] f = line.Split('\t');
					users.Add(new User { UDID = f[0], RID = int.Parse(f[1]), Name = f[2], LOC = f[3], Diamonds = long.Parse(f[4]),
						Win = int.Parse(f[5]), Lose = int.Parse(f[6]), Turns = int.Parse(f[7]), Purchased = int.Parse(f[8]),
						AC = long.Parse(f[9]), Invite = int.Parse(f[10]), tmClover = long.Parse(f[11]), LVIcon = int.Parse(f[12]),
						CardKind = int.Parse(f[13]), Items = f[14], LastDay = int.Parse(f[15]) });
				}
			return users;
		}

		static void save(List<User> users) {
			List<string> lines = new List<string>();
			foreach(User u in users)
				lines.Add(string.Join("\t", u.UDID, u.RID, u.Name, u.LOC, u.Diamonds, u.Win, u.Lose, u.Turns, u.Purchased, u.AC,
					u.Invite, u.tmClover, u.LVIcon, u.CardKind, u.Items, u.LastDay));
			Directory.CreateDirectory(Path.GetDirectoryName(strServerFile));
			File.WriteAllLines(strServerFile, lines);
		}

		static string escape(string s) {
			return s.Replace("<", "&#60&").Replace(";", "&#59&").Replace("\t", " ").Replace("\n", " ");
		}

		// one turn comes back every 600 seconds, up to five
		static void refill(User u) {
			if(u.Turns >= 5) { u.tmClover = now + 600; return; }
			for(; u.Turns < 5 && now >= u.tmClover; u.tmClover += 600) u.Turns++;
		}

		static string info(int nType, long nNew, long nOld) {
			return string.Format("<1+3+{0}+0+{1}+{2}+{3}>;<2+{4}+{5}>;", nType, me.Purchased, me.Turns, Math.Max(1, Math.Min(600, me.tmClover - now)), nNew, nOld);
		}

		public static string answer(string url) {
			int q = url.IndexOf('?');
			string page = q < 0 ? url : url.Substring(0, q);
			Dictionary<string, string> arg = new Dictionary<string, string>();
			if(q >= 0)
				foreach(string kv in url.Substring(q + 1).Split('&')) {
					int i = kv.IndexOf('=');
					if(i > 0) arg[kv.Substring(0, i)] = kv.Substring(i + 1);
				}
			string v;
			int nType = arg.TryGetValue("Type", out v) ? int.Parse(v) : 0;
			long nParam = arg.TryGetValue("Param", out v) && long.TryParse(v, out nParam) ? nParam : 0;

			List<User> users = load();
			if(page == "ACC_Solitair_Login4.asp") {
				me = users.Find(u => u.UDID == arg["UDID"]);
				if(me == null) {
					me = new User { UDID = arg["UDID"], RID = 1001 + users.Count, LOC = arg["LOC"] };
					me.Name = TextFile.StringFromBase64URLSafe(arg["GPName"]);
					users.Add(me);
				}
				if(arg.ContainsKey("RE")) {		// 계정 초기화
					users[users.IndexOf(me)] = me = new User { UDID = me.UDID, RID = me.RID, Name = me.Name, LOC = me.LOC };
				}
			}
			if(me == null) return null;		// 로그인 전
			me = users.Find(u => u.UDID == me.UDID);
			refill(me);
			string reply = null;
			switch(page) {
			case "ACC_Solitair_Login4.asp":
				reply = string.Format("<1+1+0+0>;<2+{0}+1500+0+{1}+{2}+{3}+{4}+{5}+{6}+{7}+{8}+{9}+{10}>;{11};<3>;{12};",
					me.RID, me.Diamonds, me.Win, me.Lose, me.Turns, me.Purchased, me.AC, me.Invite, Math.Max(1, me.tmClover - now), me.LVIcon, me.CardKind,
					escape(me.Name), me.Items);
				break;
			case "SolitairCH_Update.asp":
				int nToday = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
				reply = string.Format("<1+9+19>;<2+{0}>;{1};", me.LastDay != nToday ? 1 : 0, me.LOC);		// 그날의 첫 접속이면 1
				me.LastDay = nToday;
				break;
			case "INFO_Update.asp":
			case "ST_INFO_Update.asp":
				long nOld = 0, nNew = 0;
				switch(nType) {
				case 1: me.Name = TextFile.StringFromBase64URLSafe(arg["Param"]); break;
				case 2: nOld = nNew = me.Turns; break;
				case 3:
					nOld = me.Turns;
					if(page == "ST_INFO_Update.asp") me.Turns = (int)nParam;
					else me.Turns = (int)Math.Max(0, me.Turns - nParam);
					if(nOld >= 5 && me.Turns < 5) me.tmClover = now + 600;
					nNew = me.Turns;
					break;
				case 4: nOld = me.Purchased; me.Purchased = (int)Math.Max(0, me.Purchased + nParam); nNew = me.Purchased; break;
				case 5: nOld = me.AC; me.AC |= 1L << (int)nParam; nNew = me.AC; break;
				case 7: nOld = me.Diamonds; me.Diamonds = Math.Max(0, me.Diamonds + nParam); nNew = me.Diamonds; break;
				}
				reply = info(nType, nNew, nOld) + (nType == 1 ? escape(me.Name) + ";" : "");
				break;
			case "Solitair_Update.asp":
			case "Solitair_OtherUpdate.asp":
				int nResult = 0;
				string line = "";
				switch(nType) {
				case 1: me.Invite = 0; break;
				case 6: me.Items = arg["Param"]; break;
				case 26: me.LVIcon = (int)nParam; line = "" + me.LVIcon; break;
				case 27: me.CardKind = (int)nParam; line = "" + me.CardKind; break;
				case 30: User r = users.Find(u => u.UDID == arg["UDID"]); if(r != null) r.Invite += (int)nParam; break;
				default: nResult = 2; break;		// 구글 방: 상대 없음
				}
				reply = string.Format("<1+9+{0}>;<2+{1}>;{2};", nType, nResult, line);
				break;
			case "ST_GAME_Report.asp":
				if(arg["P1"] == "1") me.Win++;
				else if(arg["P1"] == "-1") me.Lose++;
				reply = "<1+2+2+0+0>;";
				break;
			case "ST_Rank_Result2.asp":
				List<User> rank = new List<User>(users);
				rank.Sort((a, b) => a.Diamonds != b.Diamonds ? b.Diamonds.CompareTo(a.Diamonds) : b.Win.CompareTo(a.Win));
				int nCount = Math.Min(rank.Count, arg.TryGetValue("L", out v) ? int.Parse(v) : 100);
				int nMyRank = rank.FindIndex(u => u.UDID == me.UDID) + 1;
				StringBuilder sb = new StringBuilder("<1+6>;<11+" + (nMyRank > nCount ? 101 : nMyRank) + ">;");
				for(int i = 0; i < nCount; i++)
					sb.AppendFormat("<0+{0}+{1}+{2}>;{3};{4};;", i + 1, rank[i].Win, rank[i].Diamonds, rank[i].LOC, escape(rank[i].Name));
				reply = sb.ToString();
				break;
			}
			save(users);
			return reply;
		}
	}
}
