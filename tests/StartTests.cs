/*
 * checks the scene chain: intro, main menu after thirteen seconds, then the game.
 */
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void IntroLoadsTheMainMenuThenPlayLoadsTheGame()
	{
		Assert.StartsWith("scene intro", Do("show"));
		Assert.Contains("scene mainmenu", Do(ToMenu + "\nshow"));
		Assert.Contains("scene scene2", Do("click menu play\nwait 2\nshow"));
	}
}
