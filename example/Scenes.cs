// The host's part: the three scenes of the game, as the Unity scenes hold them, built in code.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code. Register gives Engine one builder per scene name. Each builder
/// starts with Music, then creates objects with Obj, UI, Img and Txt, and fills the public fields
/// of the game's components with those objects and with named clips and sprites.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set once by Register and read by Game each time it builds the play scene. It picks
	/// touchcontroller or webcontroller, and the matching second-force bar.
	/// </summary>
	public static bool touch;

	/// <summary>
	/// The three keys given to AddScene are the names the scenes are loaded by. "scene2" must stay
	/// equal to menu.scene, which MainMenu sets, or Play asks for a scene that was never added.
	/// </summary>
	public static void Register(bool touchcontrols)
	{
		touch = touchcontrols;
		Engine.AddScene("intro", Intro);
		Engine.AddScene("mainmenu", MainMenu);
		Engine.AddScene("scene2", Game);
	}

	/// <summary>
	/// Creates the object with the given component types and tag, then parents it. x, y and z are
	/// set as local position, so they are relative to parent, or world values when parent is null.
	/// Local rotation is reset to identity. The tag defaults to "Untagged".
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0, params Type[] types)
	{
		var go = new GameObject(name, types) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	/// <summary>
	/// Every UI object is made with a RectTransform among its first components. The extra types
	/// come after through With. The RectTransform is what Img sizes through sizeDelta.
	/// </summary>
	static GameObject UI(string name, Transform parent = null, float x = 0, float y = 0, params Type[] types) =>
		Obj(name, parent, "Untagged", x, y, 0, typeof(RectTransform)).With(types);

	/// <summary>
	/// Adds each type in the order given and returns the same object so calls can chain. With no
	/// types it returns go unchanged.
	/// </summary>
	static GameObject With(this GameObject go, params Type[] types)
	{
		foreach (var t in types) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// w and h become the RectTransform's sizeDelta. The bars built with it are later read by that
	/// width; the loading bar goes from 100 to 400 in the menu tests. Left at defaults, the image
	/// is 0 by 0.
	/// </summary>
	static Image Img(string name, Transform parent = null, float w = 0, float h = 0, float x = 0, float y = 0)
	{
		var image = UI(name, parent, x, y, typeof(Image)).GetComponent<Image>();
		image.rectTransform.sizeDelta = new Vector2(w, h);
		return image;
	}

	/// <summary>
	/// Placed at the parent's origin. The text starts as the given string, or empty.
	/// </summary>
	static Text Txt(string name, Transform parent = null, string text = "")
	{
		var t = UI(name, parent, 0, 0, typeof(Text)).GetComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Clips and sprites are bare objects with only their name set. Those names are what tests look
	/// for in output such as "sound jingle" or "sprite paused".
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };
	static Sprite Sprite(string name) => new Sprite { name = name };

	/// <summary>
	/// Points the Button's image field at the Image added on the same object.
	/// </summary>
	static Button ButtonWithImage(string name, Transform parent = null)
	{
		var go = UI(name, parent, 0, 0, typeof(Image), typeof(Button));
		var button = go.GetComponent<Button>();
		button.image = go.GetComponent<Image>();
		return button;
	}

	// every scene brings the music with the sound and vibration managers; dontdestroy keeps the first one
	static void Music()
	{
		var go = Obj("music").With(typeof(dontdestroy));
		var source = go.AddComponent<AudioSource>();
		source.clip = Clip("menumusic");
		source.loop = true;
		var m = go.AddComponent<music>();
		m.audiomenu = source.clip;
		m.audiointro = Clip("intromusic");
		m.audioplay = Clip("playmusic");
		m.audioend = Clip("endmusic");
		// The sound and vibration managers are children of the music object. They are tagged
		// "sound" and "vibration" so they can be found by tag.
		Obj("soundmanager", go.transform, "sound").With(typeof(sound));
		// Vibration starts on. The landing and item tests expect "vibrate" in the output when the
		// player hits something.
		Obj("vibrationmanager", go.transform, "vibration").AddComponent<vibration>().vibrate = true;
	}

	/// <summary>
	/// Builds the shop panel under parent, with an AudioSource, its pay and click clips, and five
	/// Text fields. The menu puts it at the root; the game puts it under the gui object.
	/// </summary>
	static shop Shop(Transform parent)
	{
		var panel = UI("shop", parent, 0, 0, typeof(Image));
		// playOnAwake is off, so nothing sounds when the panel is created.
		panel.AddComponent<AudioSource>().playOnAwake = false;
		var s = panel.AddComponent<shop>();
		s.sound = Clip("pay");
		s.soundclick = Clip("click");
		s.coinsnumber = Txt("coinsnumber", panel.transform);
		s.coinsshopnumber = Txt("coinsshopnumber", panel.transform);
		s.ilifetext = Txt("ilifetext", panel.transform);
		s.iforceplustext = Txt("iforceplustext", panel.transform);
		s.imultipliertext = Txt("imultipliertext", panel.transform);
		return s;
	}

	/// <summary>
	/// Builds the intro: the music, an intro component with a silent AudioSource and its jingle,
	/// and five hidden logos. The logos are handed to im1 through im5 in order.
	/// </summary>
	static void Intro()
	{
		Music();
		var go = Obj("intro");
		go.AddComponent<AudioSource>().playOnAwake = false;
		var intro = go.AddComponent<intro>();
		intro.sound = Clip("jingle");
		var logos = new Image[5];
		for (int i = 0; i < 5; i++)
		{
			// Logos are 100 by 100 and placed 100 apart. For i = 0 the logo is "logo1" at x =
			// -200; for i = 4 it is "logo5" at x = 200.
			logos[i] = Img("logo" + (i + 1), null, 100, 100, -200 + 100 * i);
			logos[i].gameObject.AddComponent<Animator>();
			// Logos start disabled. The intro test expects logo1 still disabled after 1.5 seconds.
			logos[i].enabled = false;
		}
		(intro.im1, intro.im2, intro.im3, intro.im4, intro.im5) = (logos[0], logos[1], logos[2], logos[3], logos[4]);
	}

	/// <summary>
	/// Builds the main menu. It creates the menu's panels, shop, timer texts and language flags,
	/// the settings buttons, the translation texts, a lifetimer, and a loading component with its
	/// own bar.
	/// </summary>
	static void MainMenu()
	{
		Music();
		var m = Obj("menu").AddComponent<menu>();
		// Must match the key Register gives Game.
		m.scene = "scene2";
		m.mainmenu = Img("mainmenu", null, 800, 600).gameObject;
		m.option = Img("option", null, 800, 600).gameObject;
		m.instructionsang = Img("instructionsang", null, 800, 600).gameObject;
		Txt("instructionsangtext", m.instructionsang.transform, "Click to launch him, hold the right button to climb");
		m.instructionsfr = Img("instructionsfr", null, 800, 600).gameObject;
		Txt("instructionsfrtext", m.instructionsfr.transform, "Cliquez pour le lancer, maintenez le bouton droit pour monter");
		m.shop = Shop(null).gameObject;
		m.timer = UI("timer");
		m.textlife = Txt("textlife", m.timer.transform);
		m.textcounter = Txt("textcounter", m.timer.transform);
		m.ang = Img("ang", null, 40, 30);
		m.fr = Img("fr", null, 40, 30);
		m.bar = Img("bar");
		// The two language switches hold crossed pairs. English has ang as its own flag and fr as
		// the other; French has the reverse.
		var english = Obj("english").AddComponent<onofflangue>();
		(english.thislangue, english.otherlangue) = (m.ang, m.fr);
		var french = Obj("french").AddComponent<onofflangue>();
		(french.thislangue, french.otherlangue) = (m.fr, m.ang);
		var settings = ButtonWithImage("settings").gameObject.AddComponent<onoffsetting>();
		settings.img = Img("settingsback", settings.transform, 200, 300);
		settings.buttonsound = ButtonWithImage("soundbutton", settings.transform);
		var soundbutton = settings.buttonsound.gameObject.AddComponent<onoffsound>();
		(soundbutton.spriteyes, soundbutton.spriteno) = (Sprite("soundoff"), Sprite("soundon"));
		settings.buttonmusic = ButtonWithImage("musicbutton", settings.transform);
		settings.buttonvibration = ButtonWithImage("vibrationbutton", settings.transform);
		var vibrationbutton = settings.buttonvibration.gameObject.AddComponent<onoffvibration>();
		(vibrationbutton.spriteyes, vibrationbutton.spriteno) = (Sprite("vibrationon"), Sprite("vibrationoff"));
		var t = Obj("traduction").AddComponent<traduction>();
		t.textang = Txt("traductionang", null, "Play");
		t.textfr = Txt("traductionfr", null, "Jouer");
		// A lifetimer is created in both the menu and the game scene.
		Obj("lifetimer").AddComponent<lifetimer>();
		var loading = Obj("loading").AddComponent<loadscene>();
		loading.bar = Img("loadingbar", loading.transform);
	}

	/// <summary>
	/// Builds an item template with a collider, a renderer, the given tag and the extra components.
	/// It is passed to Engine.Prefab, and addobjects keeps what Prefab returns. The spawn test
	/// counts items by these names.
	/// </summary>
	static GameObject Item(string name, string tag, params Type[] types)
	{
		var go = Obj(name, null, tag, 0, 0, 0, typeof(Collider), typeof(Renderer)).With(types);
		return Engine.Prefab(go);
	}

	/// <summary>
	/// With a parenttag, makes a parent named and tagged parenttag at (x, 0, 30) under the camera,
	/// and puts the points at (8i, 4·(i%2), 0) under it. For "parentaddspeed", x = 25, count 3,
	/// that gives the parent at (25, 0, 30) and points at (0,0,0), (8,4,0) and (16,0,0). With a
	/// null parenttag, the points sit under the camera at (x + 10i, 4·(i%2), 30); jumpers at x = 45
	/// land at (45,0,30) and (55,4,30). Points are named pointtag1, pointtag2 and so on, and tagged
	/// pointtag.
	/// </summary>
	static void Spawns(Transform camera, string parenttag, string pointtag, int count, float x)
	{
		var parent = parenttag == null ? camera : Obj(parenttag, camera, parenttag, x, 0, 30).transform;
		for (int i = 0; i < count; i++)
			Obj(pointtag + (i + 1), parent, pointtag, parenttag == null ? x + 10 * i : 8 * i, 4 * (i % 2), parenttag == null ? 30 : 0);
	}

	/// <summary>
	/// Builds the play scene. It sets up the player under the launcher, the camera with its view
	/// anchors and spawn rows, the item templates, the score and gui panels, the pause and
	/// special-force buttons, the trajectory bar, the charging bars and a black screen.
	/// </summary>
	static void Game()
	{
		Music();
		var luncher = Obj("luncher", null, "Untagged", 0, 25, 48.13f).transform;
		luncher.eulerAngles = new Vector3(0, 90, 0);
		// Only one controller type is added, chosen by touch. The GetComponent after the camera is
		// made must branch on the same flag, or it gets null.
		var playergo = Obj("player", luncher, "player", 0.8299953f, 0, 0, typeof(player), touch ? typeof(touchcontroller) : typeof(webcontroller),
			typeof(Rigidbody), typeof(Animation), typeof(AudioSource), typeof(Collider), typeof(Renderer));
		var p = playergo.GetComponent<player>();
		var engine = playergo.GetComponent<AudioSource>();
		engine.clip = Clip("engine");
		engine.loop = true;
		p.board = Obj("board", playergo.transform, "Untagged", 0, -0.5f, 0, typeof(Renderer)).transform;
		var jetpack = Obj("jetpack", playergo.transform, "playerjump", 0, 0, 0, typeof(Collider), typeof(Rigidbody)).transform;
		// The jetpack child has its own collider tagged "playerjump", which the jumper and
		// forceplus pickups are hit through. It is kinematic, so physics does not move it on its
		// own.
		jetpack.rigidbody.isKinematic = true;
		p.aille = Obj("aille", jetpack, "Untagged", 0, 0, 0, typeof(Animator)).transform;
		p.engine1 = Obj("engine1", jetpack, "Untagged", 0, 0, -0.3f, typeof(ParticleSystem)).transform;
		p.engine2 = Obj("engine2", jetpack, "Untagged", 0, 0, 0.3f, typeof(ParticleSystem)).transform;
		p.luncher = luncher;
		p.speed = 25;

		var camera = Obj("camera").With(typeof(cam));
		p.cam = camera.transform;
		if (touch) playergo.GetComponent<touchcontroller>().cam = camera;
		else playergo.GetComponent<webcontroller>().cam = camera;
		// The four view anchors are children of the camera, all at x 12 and z 30. idlevue and
		// roulettevue share the same point.
		p.idlevue = Obj("idlevue", camera.transform, "Untagged", 12, 0, 30).transform;
		p.playervue = Obj("playervue", camera.transform, "Untagged", 12, 10, 30).transform;
		p.forceplusvue = Obj("forceplusvue", camera.transform, "Untagged", 12, 6, 30).transform;
		p.roulettevue = Obj("roulettevue", camera.transform, "Untagged", 12, 0, 30).transform;
		p.terrain = Obj("terrain", null, "terrain", 0, 0, 47.3f, typeof(Collider), typeof(Renderer)).transform;
		p.background1 = Obj("background1", null, "Untagged", 0, 100, 200, typeof(Renderer)).transform;
		p.background2 = Obj("background2", null, "Untagged", 400, 100, 200, typeof(Renderer)).transform;
		p.nuagebackground1 = Obj("nuagebackground1", null, "Untagged", 0, 150, 190, typeof(Renderer)).transform;
		p.nuagebackground2 = Obj("nuagebackground2", null, "Untagged", 400, 150, 190, typeof(Renderer)).transform;
		p.idleimage = Img("idleimage", null, 200, 100);
		p.idletext = Txt("idletext");

		var add = Obj("addobjects").AddComponent<addobjects>();
		add.cam = camera.transform;
		add.speedplus = Item("speedplus", "addspeed");
		add.couvercle1 = Item("couvercle1", "couvercle", typeof(SphereCollider), typeof(AudioSource), typeof(couvercle));
		add.couvercle2 = Item("couvercle2", "couvercle", typeof(SphereCollider), typeof(AudioSource), typeof(couvercle));
		// Both lids get the same clips, but only couvercle2 gets highcouvre true. The lid test
		// expects speed 30 after that lid and 20 after the other.
		foreach (var lid in new[] { add.couvercle1, add.couvercle2 })
		{
			var c = lid.GetComponent<couvercle>();
			(c.soundtouch, c.sound, c.highcouvre) = (Clip("lidin"), Clip("lidout"), lid == add.couvercle2);
			lid.GetComponent<AudioSource>().playOnAwake = false;
		}
		add.jumper = Item("jumper", "jump", typeof(Animator), typeof(AudioSource), typeof(jumper));
		add.jumper.GetComponent<jumper>().sound = Clip("jump");
		add.jumper.GetComponent<AudioSource>().playOnAwake = false;
		add.pusher = Item("pusher", "zone push", typeof(pusher));
		add.pusher.GetComponent<pusher>().audiosound = Clip("push");
		add.roulette = Item("roulette", "roulette", typeof(AudioSource), typeof(roulette));
		add.roulette.GetComponent<roulette>().sound = Clip("roulette");
		add.roulette.GetComponent<AudioSource>().playOnAwake = false;
		// Each kind's spawn row gets its own x from the camera, 5 apart from 25 to 45. Jumpers
		// have no parent row.
		Spawns(camera.transform, "parentaddspeed", "objectsaddspeed", 3, 25);
		Spawns(camera.transform, "parentcouvercle", "objectscouvercle", 3, 30);
		Spawns(camera.transform, "parentpusher", "objectspusher", 3, 35);
		Spawns(camera.transform, "parentroulette", "objectsroulette", 2, 40);
		Spawns(camera.transform, null, "addobjectsjumper", 2, 45);
		// Sits at x = -40 from the camera, at the spawn rows' z of 30.
		Obj("outofgame", camera.transform, "outofgame", -40, 0, 30, typeof(Collider), typeof(outofgame));
		// A forceplus pickup sets forcepluswait to 4; the pickup test reads that value back from
		// the player.
		Obj("forceplus", null, "forceplus", 60, 30, 47.3f, typeof(Collider), typeof(Renderer), typeof(forceplus)).GetComponent<forceplus>().forcepluswait = 4;
		Obj("effect", null, "Untagged", 0, 25, 47.3f, typeof(Renderer), typeof(destroy));

		var sc = Obj("score").AddComponent<score>();
		sc.board = Img("scoreboard", sc.transform, 60, 60);
		sc.board.gameObject.AddComponent<Animator>();
		sc.textscore = Txt("textscore", sc.transform);
		sc.valuescore = Txt("valuescore", sc.transform);
		sc.valuehighscore = Txt("valuehighscore", sc.transform);
		sc.valuehighscore.gameObject.AddComponent<Animator>();
		sc.textlife = Txt("scorelife", sc.transform);
		sc.textforceplusnumber = Txt("textforceplusnumber", sc.transform);

		var g = Obj("gui").AddComponent<gui>();
		g.gameObject.AddComponent<AudioSource>().playOnAwake = false;
		g.soundlose = Clip("lose");
		g.pausemenu = Img("pausemenu", g.transform, 400, 300).gameObject;
		g.quitconfirme = Img("quitconfirme", g.transform, 300, 200).gameObject;
		g.continuegame = Img("continuegame", g.transform, 400, 300).gameObject;
		// score's continue and end texts are children of gui's continuegame and losegame panels,
		// though the score component holds them.
		sc.scorecontinue = Txt("scorecontinue", g.continuegame.transform);
		g.losegame = Img("losegame", g.transform, 400, 300).gameObject;
		sc.scoretheend = Txt("scoretheend", g.losegame.transform);
		g.shop = Shop(g.transform).gameObject;

		var pause = ButtonWithImage("pausebutton").gameObject.AddComponent<onoffimage>();
		(pause.spriteyes, pause.spriteno) = (Sprite("paused"), Sprite("playing"));
		var fpb = UI("forceplusbutton", null, 0, 0, typeof(Image), typeof(AudioSource), typeof(audioactivation));
		fpb.GetComponent<AudioSource>().playOnAwake = false;
		fpb.GetComponent<audioactivation>().sound = Clip("forceplusbutton");

		var bar = Img("trajectorybar", null, 1700, 10);
		var marker = Img("trajectory", bar.transform, 10, 10);
		marker.tag = "trajectory";
		marker.gameObject.AddComponent<Collider2D>();
		var tr = marker.gameObject.AddComponent<traje>();
		tr.imgtra = marker;
		tr.imgtitre = Img("trajectorytitle", null, 0, 30);
		// The 17 chartraj marks are placed 98 apart under the 1700-wide bar. For i = 1, x = 1600 −
		// 98 = 1502; for i = 17, x = 1600 − 1666 = −66. Each is tagged "chartraj" and gets a
		// Collider2D.
		for (int i = 1; i <= 17; i++)
		{
			var check = Img("chartraj" + i, bar.transform, 4, 10, 1600 - 98 * i);
			check.tag = "chartraj";
			check.gameObject.AddComponent<Collider2D>();
		}
		Img("forcebar").gameObject.AddComponent<forcepluschargingbar>();
		// The touch flag picks which second-force bar script is added, matching the controller
		// chosen for the player.
		Img("secondforcebar").gameObject.AddComponent(touch ? typeof(touchsecondforcechargingbar) : typeof(websecondforcechargingbar));
		var black = Img("blackscreen", null, 800, 600);
		// blackscreen is given its own Image to work on.
		black.gameObject.AddComponent<blackscreen>().r = black;
		Obj("lifetimer").AddComponent<lifetimer>();
	}
}
