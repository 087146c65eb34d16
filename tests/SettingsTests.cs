/*
 * checks the main menu settings and how they reach the game. Language buttons swap flags, saved
 * language and the translated texts in the menu, instructions and game. The sound, vibration and
 * settings toggles are each pressed as an onoffapply then apply pair, and their effect is read
 * from button sprites, saved prefs and printed sound or vibrate lines. Music checks follow one
 * music object from intro through menu, game, pause and the end flight.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : Play
{
	public LanguageTests() => Do(ToMenu);

	[Fact]
	public void FrenchShowsTheFrenchFlagTextsInstructionsAndGameTexts()
	{
		Do("click french langueapply\nwait 0.1");
		Assert.True(Find<Image>("fr").enabled);
		Assert.False(Find<Image>("ang").enabled);
		Assert.Equal(1, Int("language"));
		var screen = Do("show");
		Assert.Contains("traductionfr \"Jouer\"", screen);
		Assert.DoesNotContain("traductionang", screen);
		// the instructions panel must open in French too.
		Assert.Contains("instructionsfrtext", Do("click menu instruction\nwait 0.1\nshow"));
		// four seconds into the game scene the French game texts must be showing.
		Do("click menu instructionclose\nclick menu play\nwait 4");
		var game = Do("show");
		Assert.Contains("\"Il semble que son carburant est terminé\"", game);
		Assert.Contains("\"Votre score est:\"", game);
	}

	[Fact]
	public void EnglishGoesBack()
	{
		Do("click french langueapply\nwait 0.1\nclick english langueapply\nwait 0.1");
		Assert.Equal(0, Int("language"));
		Assert.Contains("traductionang \"Play\"", Do("show"));
	}
}

public class SettingsPanelTests : Play
{
	[Fact]
	public void SettingsButtonShowsThenHidesTheButtons()
	{
		// the first press shows the settings background and buttons, the second hides them.
		Do(ToMenu + "\nclick settings onoffapply\nwait 0.1");
		Assert.True(Find<Image>("settingsback").enabled);
		Assert.True(Find<Button>("musicbutton").enabled);
		Assert.Contains("vibrationbutton image", Do("show"));
		Do("click settings onoffapply\nwait 0.1");
		Assert.DoesNotContain("soundbutton", Do("show"));
		Assert.False(Find<Button>("vibrationbutton").enabled);
	}
}

public class SoundTests : Play
{
	[Fact]
	public void SoundOffSilencesTheGameThenOnAgain()
	{
		// one onoffapply and applysoundonoff pair turns sound off, saving "false" and muting the
		// sound object.
		Do(ToMenu + "\nclick soundbutton onoffapply\nclick soundbutton applysoundonoff\nwait 0.1");
		Assert.Equal("soundoff", Find<Button>("soundbutton").image.overrideSprite.name);
		Assert.Equal("false", Pref("sound"));
		Assert.True(GameObject.FindGameObjectWithTag("sound").GetComponent<sound>().mute);
		Do("click menu shopopen\nwait 0.1");
		Assert.DoesNotContain("sound", Do("click shop paypluslife 5\nclick menu shopclose"));
		// one run crosses push, jump, lid, roulette and a death ending on the continue panel, so
		// each of those sounds is checked while muted.
		var played = Do(PlayAndLaunch + "\nhit player zone push\nhit playerjump jump\nwait 2\nhit player couvercle\nwait 0.1\nhit player terrain\nwait 2\nhit player roulette\nhit player terrain\nwait 9\nshow");
		Assert.Contains("continuegame", played);
		Assert.DoesNotContain("sound push", played);
		Assert.DoesNotContain("sound jump", played);
		Assert.DoesNotContain("sound roulette", played);
		Assert.DoesNotContain("sound lid", played);
		Assert.DoesNotContain("sound lose", played);
		// the same pair pressed again turns sound back on, and push is heard again.
		Do("click gui mainmenu\nwait 0.1\nclick soundbutton onoffapply\nclick soundbutton applysoundonoff\nwait 0.1");
		Assert.Equal("true", Pref("sound"));
		Assert.Contains("sound push", Do(PlayAndLaunch + "\nhit player zone push"));
	}
}

public class VibrationTests : Play
{
	[Fact]
	public void VibrationOffStopsTheVibrations()
	{
		Assert.Contains("vibrate", Do(Launch + "\nhit player addspeed\nwait 0.1"));
		// restarts from the intro, so the second half runs in a new session.
		Host.Start(false);
		Do(ToMenu + "\nclick vibrationbutton onoffapply\nclick vibrationbutton applyvibrationonoff\nwait 0.1");
		Assert.Equal("vibrationoff", Find<Button>("vibrationbutton").image.overrideSprite.name);
		Assert.Equal("false", Pref("vibration"));
		Assert.DoesNotContain("vibrate", Do(PlayAndLaunch + "\nhit player addspeed\nwait 0.1\nhit player terrain\nwait 1"));
	}
}

public class SettingsReturnTests : Play
{
	[Fact]
	public void SoundAndVibrationButtonsKeepTheirStateAfterTheGame()
	{
		// two pairs bring sound back on, while vibration is turned off once before a game.
		Do(ToMenu + "\nclick soundbutton onoffapply\nclick soundbutton applysoundonoff\nclick soundbutton onoffapply\nclick soundbutton applysoundonoff");
		Do("click vibrationbutton onoffapply\nclick vibrationbutton applyvibrationonoff\nclick menu play\nwait 2\nclick gui mainmenu\nwait 1");
		Assert.Equal("soundon", Find<Button>("soundbutton").image.overrideSprite.name);
		Assert.Equal("vibrationoff", Find<Button>("vibrationbutton").image.overrideSprite.name);
		// after returning from the game each button still flips from its kept state.
		Do("click soundbutton onoffapply\nclick soundbutton applysoundonoff\nclick vibrationbutton onoffapply\nclick vibrationbutton applyvibrationonoff");
		Assert.Equal("false", Pref("sound"));
		Assert.Equal("true", Pref("vibration"));
		Assert.Contains("vibrate", Do(PlayAndLaunch + "\nhit player addspeed\nwait 0.1"));
	}
}

public class MusicTests : Play
{
	[Fact]
	public void EachSceneHasItsMusicAndOneMusicObjectLivesOn()
	{
		Assert.Contains("sound menumusic", Do("wait 0.1"));
		// reaching the menu may play the jingle but must not start another music.
		Assert.DoesNotContain("sound", Do(ToMenu + "\nwait 0.1").Replace("sound jingle", ""));
		// a second music object must never appear when scenes change.
		Assert.Single(Engine.Objects, o => o.name == "music");
		var intro = Do("click menu play\nwait 10");
		Assert.Contains("sound intromusic", intro);
		Assert.DoesNotContain("sound playmusic", intro);
		Assert.Single(Engine.Objects, o => o.name == "music");
		Assert.Contains("sound playmusic", Do("mouse 0 down\nwait 0.1\nmouse 0 up\nwait 1"));
		Do("click player applypause\nwait 0.1");
		// pausing drops the music volume to 0.
		Assert.Equal(0, Engine.Objects.First(o => o.name == "music").GetComponent<AudioSource>().volume);
		Do("click player applypause");
		// setting theend during play must swap the play music for the end music.
		PlayerPrefs.SetInt("theend", 1);
		var end = Do("wait 0.1");
		Assert.Contains("sound endmusic", end);
		Assert.DoesNotContain("sound playmusic", end);
		Assert.Contains("sound menumusic", Do("click gui mainmenu\nwait 0.1"));
	}
}
