using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh copy of the game (its own statics) started as the host starts it: level 1, GameMain on a GameObject,
// frames run by the engine stand-in. Taps go where the screen shows a sprite.
public class Game
{
	readonly Assembly asm;
	public readonly string dir;

	/// <summary>
	/// Passing dir reuses the saved data of an earlier Game. kid chooses between the kid and casino
	/// builds.
	/// </summary>
	public Game(string dir = null, string lang = "en_US.UTF-8", bool kid = true)
	{
		this.dir = dir ?? Path.Combine(Path.GetTempPath(), "speedcard-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("SPEEDCARD_DATA", this.dir);
		Environment.SetEnvironmentVariable("LANG", lang);
		// Every Game loads its own copy of the game assembly into a new collectible context, so
		// its statics start afresh. Types named through Type() belong to that copy, not to the
		// copy this test project references.
		asm = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(GameMain).Assembly.Location);
		// This is set before the level loads, so startup already sees the build.
		Set("def", "bKidVersion", kid);
		Call("UnityEngine.Application", "LoadLevel", 1);
		object go = Activator.CreateInstance(Type("UnityEngine.GameObject"), "GameMain");
		go.GetType().GetMethod("AddComponent").MakeGenericMethod(Type("GameMain")).Invoke(go, null);
		Step();
	}

	public Type Type(string name) => asm.GetType(name);
	public object Call(string type, string method, params object[] args) =>
		Type(type).GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(null, args);
	public dynamic Get(string type, string name)
	{
		Type t = Type(type);
		FieldInfo f = t.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		// A static field of any access is tried first, then a public static property.
		return f != null ? f.GetValue(null) : t.GetProperty(name).GetValue(null);
	}
	public void Set(string type, string name, object v) => Type(type).GetField(name).SetValue(null, v);
	public dynamic New(string type, params object[] args) => Activator.CreateInstance(Type(type), args);

	public dynamic App => Get("MainApp", "getInstance");
	public int State => App.nGameState;
	public int Const(string name) => (int)Type("MainApp").GetField(name).GetRawConstantValue();
	public dynamic Stage => Get("StageInfo", "getInstance");
	public long Unprotect(long n) => (long)Call("def", "getProtectData", n);

	public void Step() => Call("UnityEngine.Frame", "Step");
	public void Wait(float s) => Call("UnityEngine.Frame", "Wait", s);
	public List<string> Look() => (List<string>)Call("UnityEngine.Frame", "Look");
	public List<Exception> Errors => Get("UnityEngine.Frame", "errors");
	public void Tap(int x, int y) => Call("UnityEngine.Frame", "Tap", x, y);

	// "sprite NAME X Y W H" or "text "T" X Y W H": the rectangles of all shown with that name, the front one last
	public List<int[]> FindAll(string what) =>
		Look().Where(l => l.StartsWith(what + " ")).Select(l => l.Substring(what.Length + 1).Split(' ').Select(int.Parse).ToArray()).ToList();
	public int[] Find(string what)
	{
		List<int[]> all = FindAll(what);
		Assert.True(all.Count > 0, what + " is not on the screen:\n" + string.Join("\n", Look()));
		return all.Last();
	}
	public bool Shows(string what) => Look().Any(l => l.StartsWith(what + " "));
	// images made and not shown, still held by the scene graph
	public int Hidden(string sprite) => ((System.Collections.IEnumerable)Get("UnityEngine.GameObject", "all")).Cast<dynamic>().Count(go => !go.activeSelf &&
		((System.Collections.IEnumerable)((object)go).GetType().GetField("components", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(go)).Cast<object>()
			.Any(c => c.GetType().Name == "exSprite" && ((dynamic)c).spriteName == sprite));
	public void Tap(string what, float wait = 1)
	{
		int[] r = Find(what);
		// Taps the rectangle's centre: for 100 200 60 40 that is (130, 220).
		Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
		Wait(wait);
	}

	public bool WaitFor(Func<bool> done, float max = 30)
	{
		// Frames run in steps of 0.1 s, so the default 30 s means up to 300 waits. done is checked
		// once more after the loop, so a condition met on the last wait still counts.
		for(float t = 0; t < max && !done(); t += 0.1f) Wait(0.1f);
		return done();
	}

	// logo, title, guest login; on the first login of a day the kid build goes straight to the main menu, the casino
	// build through the day bonus slot
	public Game Login()
	{
		Assert.True(WaitFor(() => Shows("sprite btn_guest")));
		Tap("sprite btn_guest");
		if(!Get("def", "bKidVersion")) {
			Assert.True(WaitFor(() => State == Const("GAMESTATE_SLOT_MACHINE")));
			Wait(0.5f);
			// The slot is given 8 s to stop, then the tap at 500,300 closes its result.
			Tap("sprite bar_1", 8);
			Tap(500, 300);
		}
		Assert.True(WaitFor(() => State == Const("GAMESTATE_MAIN_MENU") && App.nScene == 1));
		return this;
	}

	public Game MainMenu()
	{
		Login();
		Tap(20, 20);		// the tutorial overlay
		return this;
	}

	public Game StageOne()
	{
		MainMenu();
		Tap("sprite single_play");
		// Four seconds pass after the level is picked, before any move.
		Tap("sprite level_1", 4);
		return this;
	}

	public void WinStageOne()
	{
		StageOne();
		Play.ToTheEnd(this, 368, Const("GAMESTATE_INGAME_RESULT"));
		Assert.Equal(Const("GAMESTATE_INGAME_RESULT"), State);
	}
}

// Plays the bottom hand as a user would, reading the screen: a card that is one rank above or below a centre pile
// (or any card while the own pile is empty), else the deck; the bell when the hand is empty.
public static class Play
{
	/// <summary>
	/// Maps 1..52 to ranks 1..13: 27 gives 1 and 39 gives 13.
	/// </summary>
	static int Rank(int n) => (n - 1) % 13 + 1;

	public static List<(int n, int x, int y)> Cards(Game g, int y) =>
		g.Look().Where(l => l.StartsWith("sprite card_") && char.IsDigit(l[12])).Select(l => l.Substring(12).Split(' ').Select(int.Parse).ToArray())
			.Where(w => w[2] == y).Select(w => (w[0], w[1], w[2])).ToList();

	/// <summary>
	/// A card fits one rank either way, with wrap: pile K(13) and card A(1) give (1-13+13)%13 = 1,
	/// and pile 5 and card 4 give 12.
	/// </summary>
	public static bool Fits(int pile, int card) { int d = (Rank(card) - Rank(pile) + 13) % 13; return d == 1 || d == 12; }

	public static void ToTheEnd(Game g, int myPile = 368, int result = -1)
	{
		// At most 3000 rounds of about 0.3 s each.
		for(int i = 0; i < 3000 && g.State != result; i++) {
			var piles = Cards(g, 240);
			var hand = Cards(g, 450);
			// Any card is played while the own pile is missing. Otherwise a card is played only
			// when both piles show and it fits one of them.
			var card = hand.FirstOrDefault(c => !piles.Any(p => p.x == myPile) || piles.Count == 2 && piles.Any(p => Fits(p.n, c.n)));
			if(card.n > 0) g.Tap(card.x + 30, card.y + 30);
			else if(hand.Count == 0 && g.Shows("sprite push")) g.Tap("sprite bell_normal", 0);
			else if(hand.Count < 4 && g.FindAll("sprite back").Any(r => r[0] == 970)) g.Tap("sprite card_deck", 0);
			g.Wait(0.3f);
		}
		g.Wait(0.5f);		// the result screen is drawn from the state's next frames
	}
}
