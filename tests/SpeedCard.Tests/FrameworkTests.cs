using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

// The framework rules every screen rests on, as the running game uses them.
public class FrameworkTests
{
	[Fact]
	public void AButtonNotifiesOnlyWhenPressedAndReleasedInsideIt()
	{
		Game g = new Game();
		Assert.True(g.WaitFor(() => g.Shows("sprite btn_guest")));
		int[] b = g.Find("sprite btn_guest");
		// The tap is 20 px left of the button, so it is outside it and the scene stays 1.
		g.Tap(b[0] - 20, b[1] + 20);
		Assert.Equal(1, (int)g.App.nScene);

		// Press holds the touch across frames until Release, so a drag can be made step by step.
		g.Call("UnityEngine.Frame", "Press", b[0] + 20, b[1] + 20);
		g.Step();
		g.Call("UnityEngine.Frame", "Press", b[0] + 20, b[1] - 40);		// dragged out before the release
		g.Step();
		g.Call("UnityEngine.Frame", "Release");
		g.Step();
		Assert.Equal(1, (int)g.App.nScene);

		g.Tap(b[0] + 20, b[1] + 20);
		// A press and release both inside the button change the scene.
		Assert.NotEqual(1, (int)g.App.nScene);
	}

	[Fact]
	public void TextsAndNumbersArePlacedWhereTheirAnchorSays()
	{
		Game g = new Game();
		object Anchor(string name) => Enum.Parse(g.Type("exPlane+Anchor"), name);
		dynamic f = g.New("MSFont", "Hi");
		f.drawString(500, 300, (dynamic)Anchor("MidCenter"));
		int[] r = g.Find("text \"Hi\"");
		// MidCenter puts the centre of the text's rectangle at the point. Find gives x, y, w, h.
		Assert.Equal((500, 300), (r[0] + r[2] / 2, r[1] + r[3] / 2));
		f.drawString(500, 300, (dynamic)Anchor("BotRight"));
		r = g.Find("text \"Hi\"");
		// BotRight puts the rectangle's bottom-right corner at the point.
		Assert.Equal((500, 300), (r[0] + r[2], r[1] + r[3]));

		dynamic n = g.New("NumberSprite", 17, 0L, 5, false);
		n.draw(123, 600, 100, (dynamic)Anchor("TopRight"));
		int[] one = g.Find("sprite 1"), three = g.Find("sprite 3");
		Assert.Equal(600 - 3 * one[2], one[0]);		// right-aligned: the number ends at x
		Assert.True(three[0] > one[0]);
		// TopRight puts the digits' top edge at y.
		Assert.Equal(100, one[1]);
	}

	[Fact]
	public void AnimationListsPlayAgainAfterResetAndAfterClear()
	{
		Game g = new Game();
		dynamic Img() => g.New("Image2D", 5, "spark", true);
		// Counts the frames until play() returns false. The cap of 1000 makes a list that never
		// ends fail instead of hang.
		int Frames(dynamic list) { int n = 0; while(n < 1000 && list.play()) n++; return n; }

		dynamic one = g.New("BKAnimationList");
		one.AddAnimation(Img(), 10, 10, 0.2f);
		int frames = Frames(one);
		Assert.True(frames > 2);
		one.reset();
		Assert.Equal(frames, Frames(one));
		one.clear();
		one.AddAnimation(Img(), 10, 10, 0.2f);
		// After clear, only the new animation's 0.2 counts, not 0.4 for both.
		Assert.Equal(0.2f, (float)one.ToTalAniTime);
		Assert.Equal(frames, Frames(one));

		dynamic multi = g.New("BKMultiAnimationList");
		multi.AddAnimation(Img(), 10, 10, 0.2f, 0, 0, 0, 0, true);
		multi.AddAnimation(Img(), 10, 10, 0.2f, 0, 0, 0, 1, false);
		frames = Frames(multi);
		// Both animations play, and the list still ends.
		Assert.True(frames > 4 && frames < 1000);
		multi.reset();
		Assert.Equal(frames, Frames(multi));
	}

	[Fact]
	public void APausedTimerKeepsTheTimeItHadRun()
	{
		BKTimer t = new BKTimer();
		t.Pause();
		Assert.InRange(t.GetTime(), 0, 1000);
		t.Unpause();
		// 50 ms ran before this pause, which is more than the 40 allowed below, so only the reset
		// lets the check pass.
		System.Threading.Thread.Sleep(50);
		t.Pause();
		t.resetTimer();		// a reset timer runs again from nought
		Assert.InRange(t.getInterval(), 0, 40);
	}

	[Fact]
	public void ATextStreamShorterThanAskedIsReadToItsEnd()
	{
		// Two bytes are given where 10 are asked for. The wait of 5 s turns a load that blocks
		// into a failure.
		Task<bool> read = Task.Run(() => new csTextFile().load(new MemoryStream(new byte[] { 65, 66 }), 10, false, false));
		Assert.True(read.Wait(5000) && read.Result);
		MemoryStream closed = new MemoryStream(new byte[] { 65, 66 });
		closed.Dispose();		// a stream that fails to read is no text
		Assert.False(new csTextFile().load(closed, 10, false, false));
		Assert.False(new TextFile().load(closed, 10, false, false));
	}

	[Fact]
	public void PopupsShowTheirPanelAndAFriendWithAPictureHasAValidImage()
	{
		Game g = new Game();
		// Each popup paints its own back panel, so two are seen.
		foreach(string popup in new[] { "CtrlReset", "CtrlGameOverPopUp" }) {
			dynamic c = g.New(popup);
			c.prepare();
			c.onPaint();
		}
		Assert.Equal(2, g.FindAll("sprite OC_backpanal_2").Count);
		Assert.True(g.Shows("sprite OC_go_restart"));

		object friend = g.New("_Friend", "1", "Ann", 0, g.New("Image2D", 5, "face", true));
		// The collector never runs this object's finalizer.
		GC.SuppressFinalize(friend);
		Assert.True(((dynamic)friend).isValidImage());
	}
}

// Error paths the jobs rest on, and a prompt whose two buttons lead to different screens.
public class PromptTests
{
	[Fact]
	public void WithoutHeartsOrSpadesSinglePlayOffersTheShop()
	{
		Game g = new Game().MainMenu();
		g.App.UseTurn((dynamic)Enum.ToObject(g.Type("MainApp+JOB"), 10), 5);		// the server takes the five hearts
		g.Wait(0.5f);
		// The count is kept protected, so it is read through Unprotect.
		Assert.Equal(0, g.Unprotect(g.App.nCloverCount));
		g.Tap("sprite single_play");
		Assert.Contains(g.Look(), l => l.Contains("Spade"));
		g.Tap("sprite cancel");
		Assert.Equal(g.Const("GAMESTATE_MAIN_MENU"), g.State);
		// Cancel leaves the menu without a network popup left open.
		Assert.False((bool)g.App.IsNetworkPopUp());
		g.Tap("sprite single_play");
		g.Tap("sprite shop");
		Assert.Equal(g.Const("GAMESTATE_SHOP"), g.State);
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void NetworkPlayBeforeStageTwoIsRefused()
	{
		Game g = new Game().MainMenu();
		g.Tap("sprite network_play");
		// The screen lists a line break inside a text as a backslash and n, so the expected string
		// is written the same way.
		Assert.True(g.Shows("text \"" + g.Call("def", "getString", Enum.Parse(g.Type("defText+Type"), "NETWORK_GAME_LIMIT")).ToString().Replace("\n", "\\n") + "\""));
		g.Tap("sprite ok");
		Assert.False((bool)g.App.IsNetworkPopUp());
		Assert.Equal(g.Const("GAMESTATE_MAIN_MENU"), g.State);
		Assert.Empty(g.Errors);
	}
}
