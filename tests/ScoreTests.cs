/*
 * checks scoring and the panels that show it. Each test launches a run from the intro through the
 * shared play helpers, drives it with hit, wait and click commands, then checks saved prefs, live
 * objects and the lines printed by show. Each test builds a fresh host in the constructor, so no
 * run carries over into the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : Play
{
	[Fact]
	public void ScoreFollowsTheDistanceEarnsCoinsAndShowsOnTheContinuePanel()
	{
		Do(Launch + "\nwait 1");
		var p = Find<player>("player");
		// the expected score is the player's x less 0.8, tenths, truncated; at x 80.8 that is 8,
		// so a score of 7 to 9 passes.
		var distance = (int)((p.transform.position.x - 0.8f) / 10);
		Assert.InRange(Int("score"), distance - 1, distance + 1);
		Assert.True(Int("score") >= 7);
		// integer division, so a score of 15 must have earned 2 coins.
		Assert.Equal(Int("score") / 7, Int("coins"));
		Assert.Equal(Int("score"), Int("highscore"));
		var screen = Do("show");
		Assert.Contains("valuescore \"" + Int("score") + "\"", screen);
		Assert.Contains("textforceplusnumber \"3\"", screen);
		Assert.Contains("scorelife \"4\"", screen);
		Assert.Contains("textscore \"Your score is:\"", screen);
		// a crash on terrain plus four seconds spends one life, 4 going to 3, and brings the
		// continue panel with the same score.
		Do("hit player terrain\nwait 4");
		Assert.Equal(3, Int("life"));
		Assert.Contains("scorecontinue \"" + Int("score") + "\"", Do("show"));
	}

	[Fact]
	public void LastLifeShowsTheScoreOnTheEndPanel()
	{
		Do(Launch);
		// set after launch, so the next crash takes the last life.
		PlayerPrefs.SetInt("life", 1);
		Assert.Contains("sound lose", Do("wait 0.1\nhit player terrain\nwait 4"));
		var screen = Do("show");
		Assert.Contains("losegame image", screen);
		Assert.Contains("scoretheend \"" + Int("score") + "\"", screen);
		Assert.DoesNotContain("continuegame", screen);
		// the lose sound plays once; two more seconds must not replay it.
		Assert.DoesNotContain("sound lose", Do("wait 2"));
	}
}

public class TrajectoryTests : Play
{
	[Fact]
	public void CheckpointsWidenTheTitleAndTheSeventeenthStartsTheEndFlight()
	{
		Do(ToGame + "\nwait 2");
		Assert.False(Find<Image>("trajectorybar").enabled);
		Do("wait 7\nmouse 0 down\nwait 0.1\nmouse 0 up\nwait 0.5");
		Assert.True(Find<Image>("trajectorybar").enabled);
		var marker = Find<Image>("trajectory").rectTransform;
		Assert.True(marker.anchoredPosition.x < 1600);
		// the first checkpoint hit turns its mark red and widens the title to 10.
		Do("hit trajectory chartraj\nwait 0.05");
		Assert.Equal(Color.red, Find<Image>("chartraj1").color);
		Assert.Equal(10, Find<Image>("trajectorytitle").rectTransform.sizeDelta.x);
		// hitting the same checkpoint again without parting leaves the index at 1.
		Do("hit trajectory chartraj\nwait 0.05");
		Assert.Equal(1, Int("trajindice"));
		var end = "";
		// sixteen rounds of parting and hitting reach checkpoint 17, which must start the end
		// music and the boosted flight.
		for (int i = 2; i <= 17; i++) end += Do("part trajectory chartraj\nhit trajectory chartraj\nwait 0.05");
		Assert.Contains("sound endmusic", end);
		Assert.True(Find<player>("player").forceplus);
		Assert.Equal(21, Find<player>("player").forcepluswait);
		var x = marker.anchoredPosition.x;
		Do("wait 0.5");
		Assert.True(marker.anchoredPosition.x > x);
	}

	[Fact]
	public void ReplayKeepsTheMarkerAtTheStart()
	{
		// replay is clicked before the launch, so after the flight the marker and the saved traj
		// stay at 1600.
		Do(ToGame + "\nclick trajectory rep\nwait 9\nmouse 0 down\nwait 0.1\nmouse 0 up\nwait 1");
		Assert.Equal(1600, Find<Image>("trajectory").rectTransform.anchoredPosition.x);
		Assert.Equal(1600, PlayerPrefs.GetFloat("traj"));
	}
}

public class GameMenuTests : Play
{
	public GameMenuTests() => Do(Launch);

	/// <summary>
	/// a panel counts as open only while an object of that name is alive.
	/// </summary>
	static bool Shown(string panel) => Engine.Objects.Any(o => o.name == panel);

	[Fact]
	public void PauseAndQuitPanelsOpenCloseAndMainMenuLoads()
	{
		Do("click gui pauseimage");
		Assert.True(Shown("pausemenu"));
		Do("click gui pauseimageclose\nclick gui quitconfirmeaffich");
		Assert.False(Shown("pausemenu"));
		Assert.True(Shown("quitconfirme"));
		Do("click gui quitconfirmeclose");
		Assert.False(Shown("quitconfirme"));
		Assert.Contains("scene mainmenu", Do("click gui mainmenu\nwait 0.1\nshow"));
	}

	[Fact]
	public void ContinuePanelComesTwoSecondsAfterADeathAndReplayResetsTheRun()
	{
		Do("hit player terrain\nwait 0.2");
		// set during the death delay, so the replay below must put forceplusnumber back to 1 and
		// roulette back to "false".
		PlayerPrefs.SetInt("forceplusnumber", 0);
		PlayerPrefs.SetString("roulette", "true");
		// at 1.7 s after the crash the player is dead but the panel waits; it comes with the lose
		// sound by 2.7 s.
		Do("wait 1.5");
		Assert.True(Find<player>("player").dead);
		Assert.False(Shown("continuegame"));
		Assert.Contains("sound lose", Do("wait 1"));
		Assert.True(Shown("continuegame"));
		Do("click gui replaylevel\nwait 0.1");
		Assert.Equal(1, Int("forceplusnumber"));
		Assert.Equal(0, Int("score"));
		Assert.Equal("false", Pref("roulette"));
		Assert.False(Find<player>("player").firstshoot);
		Assert.False(Shown("continuegame"));
	}

	[Fact]
	public void ReplayNeedsALifeAndContinueReloads()
	{
		// with no life left replay does nothing and firstshoot stays true, while continue reloads
		// the level anyway.
		PlayerPrefs.SetInt("life", 0);
		Do("click gui replaylevel\nwait 0.1");
		Assert.True(Find<player>("player").firstshoot);
		Do("click gui continueplaying\nwait 0.1");
		Assert.False(Find<player>("player").firstshoot);
	}

	[Fact]
	public void ShopMenuOpensWithAnEmptyBasketAndCloses()
	{
		// preset to 5 so opening the shop must be seen to empty the basket.
		PlayerPrefs.SetInt("coinsshop", 5);
		Do("click gui shopmenu");
		Assert.True(Shown("shop"));
		Assert.Equal(0, Int("coinsshop"));
		Do("click gui shopmenuclose");
		Assert.False(Shown("shop"));
	}
}

public class ShopTests : Play
{
	public ShopTests() => Do(ToMenu + "\nclick menu shopopen\nwait 0.1");

	[Fact]
	public void BasketThenPayAddsLivesForcesAndMultipliedHighScore()
	{
		PlayerPrefs.SetInt("coins", 20);
		PlayerPrefs.SetInt("life", 2);
		PlayerPrefs.SetInt("highscore", 10);
		PlayerPrefs.SetInt("forceplusnumber", 3);
		// four items at 5 each fill a basket of 20 from 20 coins; removing one multiplier leaves
		// 15.
		Assert.Contains("sound click", Do("click shop paypluslife 5\nclick shop payplusforceplus 5\nclick shop payplusscoremultiplier 5\nclick shop payplusscoremultiplier 5\nwait 0.1"));
		Assert.Equal(20, Int("coinsshop"));
		Do("click shop paymoinscoremultiplier 5\nwait 0.1");
		Assert.Equal(15, Int("coinsshop"));
		var screen = Do("show");
		Assert.Contains("coinsshopnumber \"15\"", screen);
		Assert.Contains("imultipliertext \"1\"", screen);
		Assert.Contains("sound pay", Do("click shop pay\nwait 0.1"));
		// paying 15 of 20 coins leaves 5, adds one life and one force, and one multiplier doubles
		// highscore 10 to 20.
		Assert.Equal(5, Int("coins"));
		Assert.Equal(0, Int("coinsshop"));
		Assert.Equal(3, Int("life"));
		Assert.Equal(4, Int("forceplusnumber"));
		Assert.Equal(20, Int("highscore"));
	}

	[Fact]
	public void TooFewCoinsOrFullLivesPutNothingInTheBasket()
	{
		PlayerPrefs.SetInt("coins", 7);
		// the life press adds nothing, since its count stays 0, so the basket holds only the
		// force's 5 and removing a life changes nothing.
		Do("click shop paypluslife 5\nclick shop payplusforceplus 5\nclick shop paymoinlife 5\nwait 0.1");
		Assert.Equal(5, Int("coinsshop"));
		Assert.Equal("1", Find<Text>("iforceplustext").text);
		Assert.Equal("0", Find<Text>("ilifetext").text);
		// once the force is taken out the basket is empty, paying plays no pay sound and coins
		// stay at 7.
		Assert.DoesNotContain("sound pay", Do("click shop paymoinforceplus 5\nclick shop pay"));
		Assert.Equal(7, Int("coins"));
	}
}
