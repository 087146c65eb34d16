/*
 * Runs the game through scripts passed to Do and checks the player's state. The tests cover the
 * idle start with its texts and black screen, a touch launch and climb, flight and the second
 * force, the special force and its limits, landings, and pause. FlightTests runs Launch in its
 * constructor, so each of its tests starts in flight. The start tests build their own way in. The
 * text Do returns is searched for sounds, vibrations and shown objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IdleStartTests : Play
{
	[Fact]
	public void GameOpensBlackIdlesWithItsTextsThenTheClickLaunches()
	{
		Do(ToMenu + "\nclick menu play\nwait 0.15");
		var p = Find<player>("player");
		Assert.True(Find<Image>("blackscreen").color.a > 0.9f);
		Assert.InRange(Find<cam>("camera").offset.x, 14, 15);
		var texts = new HashSet<string>();
		// Holds and releases the mouse up to 40 times, a quarter second each, until canbegin.
		// Every idle text seen is gathered; the set must hold exactly the five lines, the empty
		// one included.
		for (int i = 0; i < 40 && !p.canbegin; i++)
		{
			Do("mouse 0 down\nwait 0.25\nmouse 0 up");
			texts.Add(p.idletext.text);
		}
		Assert.False(p.firstshoot);
		Assert.False(Find<Image>("blackscreen").enabled);
		Assert.Equal(8, Find<cam>("camera").offset.x);
		Assert.True(p.power <= 0.05f);
		Assert.Subset(texts, new HashSet<string> { "Ooooops!!!", "It seems that his fuel is over", "Do not let him fall on the ground", "Good luck", "" });
		Assert.Equal(5, texts.Count);
		Assert.Contains("idleimage image", Do("wait 0.1\nshow"));
		// Asking for the special force before the first shot must not start it.
		Do("click player applyspetialforce\nwait 0.05");
		Assert.False(p.forceplus);
		Do("mouse 0 down\nwait 0.1\nmouse 0 up");
		Assert.True(p.firstshoot);
		Assert.DoesNotContain("idleimage", Do("show"));
	}
}

public class TouchStartTests : Play
{
	public TouchStartTests() : base(true) { }

	[Fact]
	public void TouchLaunchesAndHoldingClimbs()
	{
		Do(ToGame + "\nwait 9\ntouch down\nwait 0.1\ntouch up\nwait 1.5");
		var p = Find<player>("player");
		Assert.True(p.firstshoot);
		var y = p.transform.position.y;
		Do("touch down\nwait 1");
		Assert.True(Find<touchcontroller>("player").charge < 90);
		Assert.True(Find<Image>("secondforcebar").rectTransform.sizeDelta.x < 90);
		Assert.True(p.transform.position.y > y);
	}
}

public class FlightTests : Play
{
	player p;
	webcontroller web;

	public FlightTests()
	{
		Do(Launch);
		p = Find<player>("player");
		web = Find<webcontroller>("player");
	}

	[Fact]
	public void PlayerFliesForwardFallsAndSecondForceClimbsOnItsCharge()
	{
		var start = p.transform.position;
		Do("wait 0.5");
		Assert.True(p.transform.position.x > start.x + 5);
		Assert.True(p.transform.position.y < start.y);
		Assert.InRange(p.speed, 19, 20);
		// The engine particles' start size equals the player's power.
		Assert.Equal(p.power, p.engine1.particleSystem.startSize);
		var y = p.transform.position.y;
		Do("mouse 1 down\nwait 1");
		Assert.True(p.transform.position.y > y);
		Assert.True(web.charge < 90);
		Assert.True(p.aille.GetComponent<Animator>().GetBool("secondforce"));
		// The second-force bar's width follows the charge to one decimal place.
		Assert.Equal(web.charge, Find<Image>("secondforcebar").rectTransform.sizeDelta.x, 1);
		Do("wait 2");
		// Holding the right button for three seconds drains the charge to between 0 and 1. The
		// player then falls, and after release the charge refills.
		Assert.InRange(web.charge, 0, 1);
		y = p.transform.position.y;
		Do("wait 0.5");
		Assert.True(p.transform.position.y < y);
		Do("mouse 1 up\nwait 0.25");
		var empty = web.charge;
		Do("wait 1");
		Assert.True(web.charge > empty);
	}

	[Fact]
	public void SpecialForceSpeedsUpWithoutGravityDrainsItsBarAndCountsDown()
	{
		var y = p.transform.position.y;
		Assert.DoesNotContain("forceplusbutton", Do("click player applyspetialforce\nwait 0.1\nclick forceplusbutton buttonactivate\nwait 0.4"));
		Assert.True(p.forceplus);
		// The special force sets speed to 40 and lifts the player. It uses one of the three stored
		// charges, leaving 2.
		Assert.Equal(40, p.speed);
		Assert.True(p.transform.position.y > y);
		Assert.Equal(2, Int("forceplusnumber"));
		Assert.True(Find<Image>("forcebar").rectTransform.sizeDelta.x < 90);
		Do("wait 2.5");
		Assert.False(p.forceplus);
		Assert.Equal(94, Find<Image>("forcebar").rectTransform.sizeDelta.x);
		Assert.Contains("sound forceplusbutton", Do("click forceplusbutton buttonactivate"));
	}

	[Fact]
	public void SpecialForceNeedsOneLeftAndTheAir()
	{
		// forceplusnumber is read from PlayerPrefs, so 0 refuses the special force. Then, on the
		// terrain with 3 left, it is refused again and none is spent.
		PlayerPrefs.SetInt("forceplusnumber", 0);
		Do("click player applyspetialforce\nwait 0.1");
		Assert.False(p.forceplus);
		PlayerPrefs.SetInt("forceplusnumber", 3);
		Do("hit player terrain\nwait 0.1\nclick player applyspetialforce\nwait 0.1");
		Assert.False(p.forceplus);
		Assert.Equal(3, Int("forceplusnumber"));
		Assert.DoesNotContain("sound", Do("click forceplusbutton buttonactivate"));
	}

	[Fact]
	public void PickupStartsTheSpecialForceForItsOwnTime()
	{
		// The pickup arrives through the jetpack's "playerjump" collider. It runs for the
		// forcepluswait of 4 set in the scene, without spending a stored charge.
		Do("hit playerjump forceplus\nwait 0.1");
		Assert.True(p.forceplus);
		Assert.Equal(4, p.forcepluswait);
		Assert.Equal(3, Int("forceplusnumber"));
		Assert.DoesNotContain("forceplus at", Do("wait 9\nshow"));
	}

	[Fact]
	public void LandingVibratesSlidesAndStopsDead()
	{
		var landing = Do("hit player terrain\nwait 0.5");
		Assert.Contains("vibrate", landing);
		Assert.True(p.touchterrain);
		Assert.True(p.speedf > 0 && p.speedf < 20);
		Assert.False(p.dead);
		Do("wait 3");
		Assert.True(p.dead);
		Assert.False(p.board.renderer.enabled);
	}

	[Fact]
	public void LandingWithARouletteRollsOnTheBoardForSixSecondsAtMost()
	{
		Do("hit player roulette\nwait 0.1\nhit player terrain\nwait 1");
		Assert.True(p.board.renderer.enabled);
		Assert.True(p.animation.IsPlaying("roulette"));
		Assert.False(p.dead);
		Do("wait 5");
		Assert.True(p.dead);
	}

	[Fact]
	public void UnderALidTheTerrainDoesNotCount()
	{
		Do("hit player couvercle\nwait 0.1\nhit player terrain\nwait 0.1");
		Assert.False(p.touchterrain);
	}

	[Fact]
	public void LandingNoseDownStopsDeadAtOnce()
	{
		// After four seconds of falling the pitch is between 80 and 90 degrees. A landing nose
		// down then gives superdead with speedf 0 at once.
		Do("wait 4");
		Assert.InRange(p.transform.localEulerAngles.x, 80, 90);
		Do("hit player terrain\nwait 0.05");
		Assert.True(p.superdead);
		Assert.Equal(0, p.speedf);
		Assert.True(p.dead);
	}

	[Fact]
	public void PauseStopsTimeAndMutesTheEngineThenResumes()
	{
		Do("click player applypause\nwait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(p.GetComponent<AudioSource>().mute);
		Assert.Contains("sprite paused", Do("show"));
		var x = p.transform.position.x;
		Do("wait 1");
		Assert.Equal(x, p.transform.position.x);
		Do("click player applypause\nwait 0.1");
		// Resuming restores a time scale of 2, not 1.
		Assert.Equal(2, Time.timeScale);
		Assert.Contains("sprite playing", Do("show"));
		Assert.True(p.transform.position.x > x);
	}
}
