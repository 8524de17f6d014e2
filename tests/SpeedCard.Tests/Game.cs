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

	public Game(string dir = null, string lang = "en_US.UTF-8", bool kid = true)
	{
		this.dir = dir ?? Path.Combine(Path.GetTempPath(), "speedcard-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("SPEEDCARD_DATA", this.dir);
		Environment.SetEnvironmentVariable("LANG", lang);
		asm = new AssemblyLoadContext(null, true).LoadFromAssemblyPath(typeof(GameMain).Assembly.Location);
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
		return f != null ? f.GetValue(null) : t.GetProperty(name).GetValue(null);
	}
	public void Set(string type, string name, object v) => Type(type).GetField(name).SetValue(null, v);

	public dynamic App => Get("MainApp", "getInstance");
	public int State => App.nGameState;
	public int Const(string name) => (int)Type("MainApp").GetField(name).GetRawConstantValue();
	public dynamic Stage => Get("StageInfo", "getInstance");

	public void Step() => Call("UnityEngine.Frame", "Step");
	public void Wait(float s) => Call("UnityEngine.Frame", "Wait", s);
	public List<string> Look() => (List<string>)Call("UnityEngine.Frame", "Look");
	public List<Exception> Errors => Get("UnityEngine.Frame", "errors");
	public void Tap(int x, int y) => Call("UnityEngine.Frame", "Tap", x, y);

	// "sprite NAME X Y W H" or "text "T" X Y W H": the last one shown with that name (the front one)
	public int[] Find(string what)
	{
		string line = Look().LastOrDefault(l => l.StartsWith(what + " "));
		Assert.True(line != null, what + " is not on the screen:\n" + string.Join("\n", Look()));
		string[] w = line.Substring(what.Length + 1).Split(' ');
		return w.Select(int.Parse).ToArray();
	}
	public bool Shows(string what) => Look().Any(l => l.StartsWith(what + " "));
	public void Tap(string what, float wait = 1)
	{
		int[] r = Find(what);
		Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
		Wait(wait);
	}

	public bool WaitFor(Func<bool> done, float max = 30)
	{
		for(float t = 0; t < max && !done(); t += 0.1f) Wait(0.1f);
		return done();
	}

	// logo, title, guest login; on the first login of a day the kid build goes straight to the main menu
	public Game Login()
	{
		Assert.True(WaitFor(() => Shows("sprite btn_guest")));
		Tap("sprite btn_guest");
		Assert.True(WaitFor(() => State == Const("GAMESTATE_MAIN_MENU") && App.nScene == 1));
		return this;
	}
}
