/*
 * Covers the intro's timing, the reading of lives and their refill clock from PlayerPrefs at
 * launch, and the main menu's panels. It also covers playing and loading, and the life countdown
 * after a death. Lives, clock and waits are kept under PlayerPrefs keys, so tests set those keys
 * before the first wait to shape what the launch finds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : Play
{
	[Fact]
	public void IntroShowsTheLogosInTurnThenLoadsTheMainMenu()
	{
		Assert.DoesNotContain("jingle", Do("wait 1.5"));
		Assert.False(Find<Image>("logo1").enabled);
		Assert.Contains("sound jingle", Do("wait 0.2"));
		Do("wait 0.5");
		Assert.True(Find<Animator>("logo1").GetBool("active"));
		Assert.False(Find<Animator>("logo2").GetBool("active"));
		Do("wait 5.5");
		Assert.True(Find<Animator>("logo5").GetBool("active"));
		Assert.True(Find<Animator>("logo4").GetBool("end"));
		Assert.Contains("scene mainmenu", Do("wait 4.5\nshow"));
	}
}

public class LivesAtLaunchTests : Play
{
	/// <summary>
	/// Stores each clock field under its own key, the month under "mounth" as written.
	/// </summary>
	static void SaveClock(DateTime t)
	{
		foreach (var (key, value) in new[] { ("year", t.Year), ("mounth", t.Month), ("day", t.Day), ("hour", t.Hour), ("minute", t.Minute), ("second", t.Second) })
			PlayerPrefs.SetInt(key, value);
	}

	[Fact]
	public void FirstLaunchGivesFourLivesAndTheMenuSavesTheClock()
	{
		Assert.Contains("textlife \"4\"", Do(ToMenu + "\nshow"));
		Assert.Equal(DateTime.Now.Hour, Int("hour"));
		Assert.Equal(DateTime.Now.Year, Int("year"));
	}

	[Fact]
	public void LaterLaunchInTheSameHourWorksOutTheWaitLeft()
	{
		SaveClock(DateTime.Now);
		PlayerPrefs.SetFloat("idletext", 1);
		PlayerPrefs.SetInt("life", 2);
		PlayerPrefs.SetInt("howsecf", 30);
		PlayerPrefs.SetInt("howminf", 1);
		Do("wait 0.1");
		Assert.Equal(2, Int("life"));
		// A clock saved now, plus a stored wait of 1 minute 30 seconds, gives a diff of about 90
		// seconds. That splits into howmin 1 and howsec = diff % 60, so 90 gives 30.
		Assert.InRange(Int("diff"), 90, 92);
		Assert.Equal(Int("diff") % 60, Int("howsec"));
		Assert.Equal(1, Int("howmin"));
	}

	[Theory]
	[InlineData(1, 1)]     // the clock was saved an hour ago
	[InlineData(0, 0)]     // the first game's idle texts have not run
	[InlineData(0, 50)]
	public void LaunchRefillsTheLives(int hoursAgo, float idletext)
	{
		SaveClock(DateTime.Now.AddHours(-hoursAgo));
		PlayerPrefs.SetFloat("idletext", idletext);
		PlayerPrefs.SetInt("life", 1);
		Do("wait 0.1");
		Assert.Equal(4, Int("life"));
	}
}

public class MainMenuTests : Play
{
	public MainMenuTests() => Do(ToMenu);

	[Fact]
	public void PanelsOpenAndCloseWithTheTimerOnTheMainMenuOrShopOnly()
	{
		Do("click menu options\nwait 0.1");
		Assert.True(Find<Image>("option").enabled);
		Assert.DoesNotContain("textcounter", Do("show"));
		Do("click menu optionclose\nclick menu instruction\nwait 0.1");
		Assert.Contains("instructionsangtext", Do("show"));
		Do("click menu instructionclose\nclick menu shopopen\nwait 0.1");
		Assert.Contains("coinsnumber \"0\"", Do("show"));
		Assert.Contains("textcounter", Do("show"));
		Assert.Contains("mainmenu image", Do("click menu shopclose\nwait 0.1\nshow"));
		Do("click menu quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayLoadsTheGameWhileTheBarGrowsAndResetsTheRun()
	{
		PlayerPrefs.SetInt("trajindice", 5);
		PlayerPrefs.SetString("roulette", "true");
		Do("click menu play\nwait 0.02");
		// The menu bar is 100 wide 0.02 seconds after Play. By 0.12 seconds the game scene is
		// loaded, adcharge is 180, trajindice is back to 0 and roulette is "false".
		Assert.Equal(100, Find<menu>("menu").bar.rectTransform.sizeDelta.x);
		Assert.Contains("scene scene2", Do("wait 0.1\nshow"));
		Assert.Equal(180, PlayerPrefs.GetFloat("adcharge"));
		Assert.Equal(0, Int("trajindice"));
		Assert.Equal("false", Pref("roulette"));
	}

	[Fact]
	public void PlayWithNoLivesLeftLoadsNothing()
	{
		PlayerPrefs.SetInt("life", 0);
		// With no lives, Play leaves the main menu in place.
		Assert.Contains("scene mainmenu", Do("click menu play\nwait 1\nshow"));
	}

	[Fact]
	public void LoadingButtonLoadsTheGameAndSetsItsBar()
	{
		var bar = Find<loadscene>("loading").bar;
		Do("click loading applyloadlevel\nwait 0.02");
		Assert.Equal(100, bar.rectTransform.sizeDelta.x);
		Assert.Contains("scene scene2", Do("wait 0.2\nshow"));
		Assert.Equal(400, bar.rectTransform.sizeDelta.x);
	}
}

public class LifeCountdownTests : Play
{
	[Fact]
	public void AfterADeathTheTimerCountsDownAndAddsALifeUpToFour()
	{
		Do(Launch + "\nhit player terrain\nwait 3\nclick gui mainmenu\nwait 0.5");
		// One death starts a 3-minute countdown shown as "02 : 59" with 3 lives. After 180 seconds
		// a life returns, and the count stays at 4 after 200 more.
		Assert.Contains("textcounter \"02 : 59\"", Do("show"));
		Assert.Contains("textlife \"3\"", Do("show"));
		Assert.Contains("textlife \"4\"", Do("wait 180\nshow"));
		Assert.Contains("textlife \"4\"", Do("wait 200\nshow"));
	}
}
