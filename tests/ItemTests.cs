/*
 * Checks the items addobjects spawns and what each does when the player meets it. It covers spawn
 * timing and rows, the speed boost, pusher, jumper, lid, roulette, and removal by outofgame. Count
 * tallies live objects by name through Engine.Objects. Most tests first call Launched, which runs
 * the launch script and keeps the player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests : Play
{
	player p;

	static int Count(string name) => Engine.Objects.Count(o => o.name == name);
	/// <summary>
	/// Either lid template may be spawned, so both names are summed.
	/// </summary>
	static int Lids() => Count("couvercle1") + Count("couvercle2");

	void Launched()
	{
		Do(Launch);
		p = Find<player>("player");
	}

	[Fact]
	public void SpawningPlacesEachItemEveryWaitAfterTheLaunchOnly()
	{
		Do(ToGame + "\nwait 5");
		Assert.Equal(0, Count("speedplus"));
		Do("wait 4\nmouse 0 down\nwait 0.05\nmouse 0 up");
		// Nothing spawns before the first shot. Right after it there is exactly one of each kind,
		// with one lid in total whichever it was.
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { Count("speedplus"), Lids(), Count("pusher"), Count("roulette"), Count("jumper") });
		var row = GameObject.FindGameObjectWithTag("parentaddspeed").transform.position.y;
		// The speed row's height must be within 0.5 of 20, 25, 30 or 35.
		Assert.Contains(new float[] { 20, 25, 30, 35 }, y => System.Math.Abs(y - row) < 0.5f);
		Do("wait 1");
		Assert.Equal(2, Count("jumper"));
		// After landing no more jumpers appear. addobjects' wait stays between 2.01 and 3.5.
		Do("hit player terrain\nwait 4");
		var spawned = Count("jumper");
		Do("wait 4");
		Assert.Equal(spawned, Count("jumper"));
		Assert.InRange(Find<addobjects>("addobjects").wait, 2.01f, 3.5f);
	}

	[Fact]
	public void SpeedBoostKeepsTheSpeedUpForAMoment()
	{
		Launched();
		Assert.Contains("vibrate", Do("hit player addspeed\nwait 0.1"));
		Assert.True(p.speed >= 31.5f);
		Do("wait 0.2");
		Assert.False(p.addspeed);
		Do("click player applyspetialforce\nwait 0.1\nhit player addspeed\nwait 0.05");
		Assert.False(p.addspeed);
	}

	[Fact]
	public void PusherPushesTurnsAndSounds()
	{
		Launched();
		var pitch = p.transform.localEulerAngles.x;
		var pushed = Do("hit player zone push\nwait 0.05");
		Assert.Contains("sound push", pushed);
		Assert.Contains("vibrate", pushed);
		Assert.True(p.speed >= 29.5f);
		Assert.NotEqual(pitch, p.transform.localEulerAngles.x);
		Do("wait 0.15");
		Assert.False(p.push);
	}

	[Fact]
	public void JumperThrowsThePlayerUpForTwoSeconds()
	{
		Launched();
		var y = p.transform.position.y;
		Assert.Contains("sound jump", Do("hit playerjump jump\nwait 0.5"));
		Assert.Contains(GameObject.FindGameObjectsWithTag("jump"), o => o.GetComponent<Animator>().GetBool("jump"));
		Assert.Equal(35, p.speed);
		Assert.True(p.transform.position.y > y);
		Do("wait 0.6");
		Assert.False(p.jump);
		Assert.True(p.applygravity);
	}

	[Fact]
	public void LidCoversThePlayerAndTakesTheLanding()
	{
		Launched();
		Assert.Contains("sound lidin", Do("hit player couvercle\nwait 0.2"));
		var lid = Engine.Objects.First(o => o.tag == "couvercle" && o.transform.parent != null);
		Assert.Equal(p.transform, lid.transform.parent);
		Assert.Equal(5, lid.transform.localScale.x);
		Assert.True(p.couvre);
		Assert.Contains("sound lidout", Do("hit player terrain\nwait 0.05"));
		Assert.False(p.touchterrain);
		Assert.True(p.endcouvre);
		// The speed after leaving the lid depends on which lid it was: 30 for the highcouvre one,
		// 20 otherwise.
		Assert.Equal(lid.GetComponent<couvercle>().highcouvre ? 30 : 20, p.speed);
		Assert.False(lid.GetComponent<Renderer>().enabled);
		Do("wait 0.6");
		// A destroyed Unity object tests false, so this checks the lid is gone 0.6 seconds later.
		Assert.False(lid);
	}

	[Fact]
	public void RouletteIsCollectedAndRemovedAfterParting()
	{
		Launched();
		var roulette = GameObject.FindGameObjectWithTag("roulette");
		Assert.Contains("sound roulette", Do("hit player roulette\nwait 0.1"));
		Assert.Equal("true", Pref("roulette"));
		Assert.False(roulette.GetComponent<Renderer>().enabled);
		Assert.True(Find<Animator>("scoreboard").GetBool("active"));
		// After parting, the roulette still exists at 0.4 seconds and is gone by 0.6.
		Do("part player roulette\nwait 0.4");
		Assert.True(roulette);
		Do("wait 0.2");
		Assert.False(roulette);
	}

	[Fact]
	public void OutOfGameRemovesItemsAndTheEffectGoesAway()
	{
		// The effect object exists 0.08 seconds into the game scene and is gone 0.1 seconds later.
		Do(ToMenu + "\nclick menu play\nwait 0.08");
		Assert.Equal(1, Count("effect"));
		Do("wait 0.1");
		Assert.Equal(0, Count("effect"));
		Do("wait 10\nmouse 0 down\nwait 0.1\nmouse 0 up");
		var item = GameObject.FindGameObjectWithTag("addspeed");
		Do("hit outofgame addspeed\nwait 0.02");
		Assert.False(item);
	}
}
