/*
 * Each test loads a fresh copy of the game through Game, moves it on by frames, waits and taps at
 * the places the screen lists, and checks the state constants, MainApp fields, listed screen lines
 * and files in the data directory. A test that checks that something is kept builds a second Game
 * on the first one's dir, so the next start reads what the first one saved. Most tests end by
 * checking that the frames raised no exceptions. The tests set process-wide environment variables
 * and static fields, so they depend on running one at a time.
 */
using System.IO;
using System.Linq;
using Xunit;

// One test a job, started as the host starts the game and driven by taps where the screen shows the buttons.
public class JobTests
{
	[Fact]
	public void LogoShowsTheRatingThenTheTitle()
	{
		Game g = new Game();
		// The constructor has already run one frame, which is enough for the logo screen with its
		// rating image.
		Assert.True(g.Shows("sprite rate"));
		Assert.Equal(g.Const("GAMESTATE_LOGO"), g.State);
		// About 3.5 seconds of frames take the logo on to the title, where both login buttons are
		// shown.
		g.Wait(3.5f);
		Assert.Equal(g.Const("GAMESTATE_TITLE"), g.State);
		Assert.True(g.Shows("sprite btn_guest") && g.Shows("sprite Google_btn"));
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void IntroLoadingRevealsItsClipThenOpensTheMainMenu()
	{
		Game g = new Game();
		// Forcing the loading state skips the logo, title and login; the test only needs the state
		// to reach the main menu within 10 seconds.
		g.App.nGameState = g.Const("GAMESTATE_LOADING");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU"), 10));
	}

	[Fact]
	public void AgreementAcceptedIsSavedAndNotAskedAgain()
	{
		// Under the Korean locale the agreement screen comes after the logo, before the title.
		Game g = new Game(lang: "ko_KR.UTF-8");
		g.Wait(3.5f);
		Assert.Equal(g.Const("GAMESTATE_AGREEMENT"), g.State);
		Assert.Contains(g.Look(), l => l.StartsWith("text \"이용약관"));
		// Taps 10 pixels in from the top-left corner of every sign box, so each box is checked
		// before the confirm button is tapped.
		foreach(int[] box in g.FindAll("sprite sign_box"))
			g.Tap(box[0] + 10, box[1] + 10);
		g.Tap("sprite check_ko");
		Assert.Equal(g.Const("GAMESTATE_TITLE"), g.State);

		// The same dir and locale again: the saved acceptance sends the logo straight on to the
		// title.
		Game again = new Game(g.dir, lang: "ko_KR.UTF-8");
		again.Wait(3.5f);
		Assert.Equal(g.Const("GAMESTATE_TITLE"), again.State);
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void GuestLoginShowsTheServersCounts()
	{
		Game g = new Game().Login();
		Assert.True(g.Shows("text \"Guest\""));
		// Clover counts are held encoded, so Unprotect decodes them. A new guest is expected to
		// start with 5 clovers and no diamonds.
		Assert.Equal(5, g.Unprotect(g.App.nCloverCount));
		Assert.Equal(0L, (long)g.App.nDiamondCount);
		// Login writes a UUID file and a tab-separated line holding the name to the server's users
		// file.
		Assert.True(File.Exists(Path.Combine(g.dir, "UUID")));
		Assert.Contains("\tGuest\t", File.ReadAllText(Path.Combine(g.dir, "server", "users.txt")));
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void DayBonusOnTheFirstLoginOfADayAddsDiamondsAndSavesThem()
	{
		// The casino build, where the first login of the day goes through the slot machine.
		Game g = new Game(kid: false);
		Assert.True(g.WaitFor(() => g.Shows("sprite btn_guest")));
		g.Tap("sprite btn_guest");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_SLOT_MACHINE")));
		g.Wait(0.5f);
		// The 8-second wait lets the reels stop before the diamonds are read.
		g.Tap("sprite bar_1", 8);
		long won = (long)g.App.nDiamondCount;
		// The bonus is a positive multiple of 10, for example 10, 20 or 30.
		Assert.True(won >= 10 && won % 10 == 0);
		Assert.True(g.Shows("sprite result_back"));
		// A tap in the middle of the screen dismisses the bonus result.
		g.Tap(500, 300);
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU")));

		Game again = new Game(g.dir, kid: false);
		Assert.True(again.WaitFor(() => again.Shows("sprite btn_guest")));
		again.Tap("sprite btn_guest");
		Assert.True(again.WaitFor(() => again.State == again.Const("GAMESTATE_MAIN_MENU") && again.App.nScene == 1));
		Assert.Equal(won, (long)again.App.nDiamondCount);		// the server kept it; no second bonus today
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void SingleGameWonUnlocksStageTwoAndItIsKept()
	{
		Game g = new Game();
		// WinStageOne logs in, opens stage one and plays the bottom hand until the result state.
		g.WinStageOne();
		Assert.True(g.Shows("sprite win"));
		g.Tap("sprite main_button");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU")));

		// A new start on the same dir, followed by a login, reads stage 2 back from the save.
		Game again = new Game(g.dir).Login();
		Assert.Equal(2, (int)again.Stage.GetStage());
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void SingleGameLostWhenTheComputerEmptiesItsHandFirst()
	{
		// No cards are tapped, so the computer empties its hand; up to 400 seconds are allowed.
		Game g = new Game().StageOne();
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_INGAME_RESULT"), 400));
		// The result images are drawn in the frames after the state changes.
		g.Wait(0.5f);
		Assert.True(g.Shows("sprite lose"));
		// A loss leaves the stage reached at 1.
		Assert.Equal(1, (int)g.Stage.GetStage());
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void InGameMenuTogglesTheSoundAndExitsToTheMainMenu()
	{
		Game g = new Game().StageOne();
		g.Tap("sprite menu");
		Assert.Equal(g.Const("GAMESTATE_INGAME_MENU"), g.State);
		// Tapping the sound button while sound is on brings the effects volume down to 0.
		g.Tap("sprite sound_on");
		Assert.Equal(0, (int)g.Get("Ctrl", "theSoundMgr").volFX);
		g.Tap("sprite exit");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU")));
		Assert.Equal(0, g.Hidden("back"));		// the scene's images are released with it
		Assert.Empty(g.Errors);
	}
}

public class MoreJobTests
{
	[Theory]
	[InlineData(true)]
	[InlineData(false)]		// the player taps nothing and the AI empties its hand first
	public void NetworkPlayFallsBackToTheAIAndReportsTheResult(bool play)
	{
		Game g = new Game(kid: false);		// the casino build, which bets
		g.WinStageOne();
		// Adds money and 100 diamonds so there is something to bet.
		g.App.UpdateDollar(100);
		g.App.nDiamondCount += 100L;
		g.Tap("sprite main_button");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU") && g.App.nScene == 1));
		long before = (long)g.App.nDiamondCount;
		int[] bet = g.Find("sprite batting");
		// Press holds the pointer down without releasing it; one Step lets the control take the
		// press before its position is read.
		g.Call("UnityEngine.Frame", "Press", bet[0] + 20, bet[1] + 20);
		g.Step();
		int y = g.Find("sprite batting")[1];
		// Moving the held pointer 30 pixels lower must move the control down by the same 30.
		g.Call("UnityEngine.Frame", "Press", bet[0] + 20, bet[1] + 50);		// dragged down, the control follows
		g.Wait(0.1f);
		Assert.Equal(y + 30, g.Find("sprite batting")[1]);
		g.Call("UnityEngine.Frame", "Release");
		g.Wait(1);		// a bet of 10 diamonds
		g.Tap("sprite network_play");
		Assert.True(g.Shows("sprite cancel"));
		// Up to 40 seconds are allowed for the match search to give up and start a game against
		// the AI.
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_NETWORK_IN_GAME"), 40));
		// The test expects 4 clovers left once the network game has started.
		Assert.Equal(4, g.Unprotect(g.App.nCloverCount));
		// The 4-second wait covers the deal before play begins.
		g.Wait(4);
		if(play) Play.ToTheEnd(g, 368, g.Const("GAMESTATE_INGAME_RESULT"));
		else Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_INGAME_RESULT"), 400));
		g.Wait(0.5f);
		Assert.True(g.Shows("sprite win") || g.Shows("sprite lose"));		// the AI may be the faster one
		// With play false the player never taps, so only a loss is allowed.
		Assert.True(play || g.Shows("sprite lose"));
		long after = (long)g.App.nDiamondCount;
		Assert.Equal(before + (g.Shows("sprite win") ? 10 : -10), after);		// taken at the deal, paid back twice on a win
		g.Tap("sprite main_button");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU") && g.App.nScene == 1));
		Assert.Equal(1L, (long)g.App.nWinCount + (long)g.App.nLossCount);		// the server's record, read at the new login
		Assert.Equal(after, (long)g.App.nDiamondCount);
		Assert.Empty(g.Errors);
	}
}

public class NetworkMessageTests
{
	[Fact]
	public void AQuitLeftFromTheLastMatchIsDroppedAndTheOtherMessagesKeptInOrder()
	{
		Game g = new Game();
		// Each message is built from the 4 bytes of an int notify type. InitQuitNetMsgs must
		// remove only the type 14 entry and keep 0 and 4 in the order they were queued.
		foreach(int type in new[] { 0, 14, 4 })
			g.App.netMsgs.Enqueue(g.New("csNetwork+typeNotify", (object)System.BitConverter.GetBytes(type)));
		g.App.InitQuitNetMsgs();
		Assert.Equal(new[] { 0, 4 }, ((System.Collections.IEnumerable)g.App.netMsgs).Cast<dynamic>().Select(m => (int)m.nNotifyType));
	}
}

public class MenuJobTests
{
	/// <summary>
	/// Signs in with the Google button, waits for the main menu scene and taps the tutorial overlay
	/// away, as MainMenu does for a guest.
	/// </summary>
	static Game GoogleLogin()
	{
		Game g = new Game();
		Assert.True(g.WaitFor(() => g.Shows("sprite Google_btn")));
		g.Tap("sprite Google_btn");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_MAIN_MENU") && g.App.nScene == 1));
		g.Tap(20, 20);
		return g;
	}

	[Fact]
	public void ShopPurchaseAnsweredUnpaidAddsNothingAndACardBackIsBoughtWithDiamonds()
	{
		Game g = new Game().MainMenu();
		// Buys the 10-pack on an account funded with 1000 diamonds. The store answers unpaid, so
		// no network popup stays open and the encoded count stays 0.
		g.App.UpdateDollar(1000);
		g.App.nDiamondCount = 1000L;
		g.Tap("sprite cash_shop");
		Assert.Equal(g.Const("GAMESTATE_SHOP"), g.State);
		g.Tap("sprite cash_10");
		g.Tap("sprite yes");
		Assert.False((bool)g.App.IsNetworkPopUp());
		Assert.Equal(0, g.Unprotect(g.App.nCloverCount2));		// the store said unpaid

		// The card back costs the full 1000 diamonds, leaving 0 and card kind 1, and both are read
		// back after a restart.
		g.Tap("sprite shop_card_01");
		g.Tap("sprite yes");
		Assert.Equal(0L, (long)g.App.nDiamondCount);
		Assert.Equal(1, (int)g.App.nCardKind);
		Game again = new Game(g.dir).MainMenu();
		Assert.Equal(1, (int)again.App.nCardKind);		// kept by the server
		Assert.Equal(0L, (long)again.App.nDiamondCount);
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void BadgeEarnedIsChosenAndShown()
	{
		Game g = new Game().MainMenu();
		g.App.nWinCount = 1L;		// one win earns the first badge: the menu asks to wear it
		// One second gives the menu frames to notice the win and show its prompt.
		g.Wait(1);
		g.Tap("sprite go");
		Assert.Equal(g.Const("GAMESTATE_ACHIVE_ICON"), g.State);
		g.Tap("sprite badge1");
		g.Tap("sprite ok");
		Assert.Equal(1, (int)g.App.nLVIcon);
		Assert.True(g.Shows("sprite Icon1"));
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void OptionResetAsksThenStartsAgainFromTheTitleWithAnEmptyAccount()
	{
		Game g = new Game().MainMenu();
		// The account gets 30 through UpdateDollar first. Answering no keeps the options open;
		// answering yes goes back to the title, and after a new login the diamond count is 0.
		g.App.UpdateDollar(30);
		g.Tap("sprite option");
		Assert.Equal(g.Const("GAMESTATE_OPTION"), g.State);
		g.Tap("sprite reset");
		g.Tap("sprite no");
		Assert.Equal(g.Const("GAMESTATE_OPTION"), g.State);
		g.Tap("sprite reset");
		g.Tap("sprite yes");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_TITLE")));
		g.Login();
		Assert.Equal(0L, (long)g.App.nDiamondCount);
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void ANameChangeTakesNoMoreSpadesThanWereBought()
	{
		Game g = new Game().MainMenu();
		// Three encoded clovers are bought. The test opens the name input, fills the text and sets
		// nScene to 999 directly rather than tapping. The change must use up the 3 and no more,
		// leaving 0, and return to the main menu.
		g.App.nCloverCount2 = (long)g.Call("def", "protectData", 3L);
		g.App.callState(g.Const("GAMESTATE_INPUT_ID"), false);
		g.Wait(0.5f);
		g.App.strIDText = "Ann";
		g.App.nScene = 999;
		g.Wait(0.5f);
		Assert.Equal(0, g.Unprotect(g.App.nCloverCount2));
		Assert.Equal(g.Const("GAMESTATE_MAIN_MENU"), g.State);
	}

	[Fact]
	public void GoogleLoginThenLogoutFromTheOptionsGoesBackToTheTitle()
	{
		Game g = GoogleLogin();
		// The signed-in name is expected to equal the operating system's user name.
		Assert.Equal(System.Environment.UserName, (string)g.App.strUserName);
		g.Tap("sprite option");
		g.Tap("sprite google_logout");
		Assert.True(g.WaitFor(() => g.State == g.Const("GAMESTATE_TITLE")));
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void AFailedGoogleSignInLeavesTheTitleOpenToTapsAndGoogleAfterAGuestIsNoGuest()
	{
		Game g = new Game();
		Assert.True(g.WaitFor(() => g.Shows("sprite Google_btn")));
		g.App.nScene = 21;		// waiting for the sign-in, which the player cancels
		// Delivers the sign-in failure callback to the AndroidManager object, as the platform
		// would. The following Login shows that the title still takes taps.
		g.Call("UnityEngine.Frame", "SendMessage", "AndroidManager", "GooglePlusLoginFail", null);
		g.Wait(0.5f);
		g.Login();

		Game other = new Game(kid: false);
		Assert.True(other.WaitFor(() => other.Shows("sprite Google_btn")));
		other.Set("def", "bGuest", true);		// a guest earlier in this run, logged out
		other.Tap("sprite Google_btn");
		Assert.True(other.WaitFor(() => other.State == other.Const("GAMESTATE_SLOT_MACHINE")));
		Assert.Equal(System.Environment.UserName, (string)other.App.strUserName);
		// A Google sign-in clears the guest flag that is left set from before.
		Assert.False((bool)other.Get("def", "bGuest"));
		Assert.Empty(g.Errors);
		Assert.Empty(other.Errors);
	}

	[Fact]
	public void GooglePopupOpensForASignedInPlayerAndCloses()
	{
		Game g = GoogleLogin();
		g.Tap("sprite mail");
		Assert.Equal(g.Const("GAMESTATE_GOOGLE_POPUP"), g.State);
		Assert.True(g.Shows("sprite Invitations"));
		g.Tap("sprite x");
		Assert.Equal(g.Const("GAMESTATE_MAIN_MENU"), g.State);
		Assert.Empty(g.Errors);
	}

	[Fact]
	public void BoardWebViewOpensFromTheOptionsAndCloses()
	{
		Game g = new Game().MainMenu();
		g.Tap("sprite option");
		g.Tap("sprite bbs_else");
		// The board opens as a web view line that starts with the board's login page address.
		Assert.Contains(g.Look(), l => l.StartsWith("webview \"http://bbs.example/MobileBBS/Login.asp"));
		int[] reset = g.Find("sprite reset");
		// A tap on the page over the reset button must reach only the page, so no yes/no prompt
		// appears.
		g.Tap(reset[0] + 40, reset[1] + 30);		// on the page, over the reset button
		g.Wait(1);
		Assert.False(g.Shows("sprite yes"));
		// A tap near the top right corner closes the web view. Both the screen line and the
		// WebViewObject game object must be gone, leaving the options screen.
		g.Tap(940, 60);
		Assert.DoesNotContain(g.Look(), l => l.StartsWith("webview"));
		Assert.Null(g.Call("UnityEngine.GameObject", "Find", "WebViewObject"));
		Assert.Equal(g.Const("GAMESTATE_OPTION"), g.State);
		Assert.Empty(g.Errors);

		// A WebView that has already been destroyed must still open a page and show it.
		dynamic web = g.New("WebView");		// a web view opened again after it was destroyed
		web.destroy();
		web.openURL("http://bbs.example/", 40, 85, 944, 500);
		Assert.Contains(g.Look(), l => l.StartsWith("webview \"http://bbs.example/\""));
	}

	[Fact]
	public void RankingListsTheStoredUsersByDiamonds()
	{
		// A separate server file, named through SPEEDCARD_SERVER. The finally block clears the
		// variable so that later games use their own server again.
		string server = Path.Combine(Path.GetTempPath(), "speedcard-server-" + System.Guid.NewGuid().ToString("N") + ".txt");
		System.Environment.SetEnvironmentVariable("SPEEDCARD_SERVER", server);
		try {
			// Writes 49 tab-separated users. The test expects them to rank with 0, below the
			// player given 50, so the ranking lists 49 + 2 = 51 players.
			File.WriteAllLines(server, Enumerable.Range(0, 49).Select(i => "u" + i + "\t" + (2000 + i) + "\tU" + i + "\tKR\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0,0,0,0\t0"));
			Game rich = new Game().MainMenu();
			rich.App.UpdateDollar(50);
			rich.Wait(1);
			Game g = new Game().MainMenu();
			// The ranking is loaded after the menu opens, so the test waits for its flag.
			Assert.True(g.WaitFor(() => (bool)g.Get("CtrlMainMenu", "bShowRank")));
			dynamic list = g.Get("CtrlMainMenu", "rankList");
			Assert.Equal(50, (int)list[0].nData);
			Assert.Equal(0, (int)list[1].nData);
			Assert.True(g.Shows("sprite right"));		// 51 players: the last one on a second page
			Assert.Empty(g.Errors);
		} finally {
			System.Environment.SetEnvironmentVariable("SPEEDCARD_SERVER", null);
		}
	}
}
