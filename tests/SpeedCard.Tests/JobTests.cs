using System.IO;
using Xunit;

public class JobTests
{
	[Fact]
	public void LogoShowsTheRatingThenTheTitle()
	{
		Game g = new Game();
		Assert.True(g.Shows("sprite rate"));
		Assert.Equal(g.Const("GAMESTATE_LOGO"), g.State);
		g.Wait(3.5f);
		Assert.Equal(g.Const("GAMESTATE_TITLE"), g.State);
		Assert.True(g.Shows("sprite btn_guest") && g.Shows("sprite Google_btn"));
		Assert.Empty(g.Errors);
	}
}
