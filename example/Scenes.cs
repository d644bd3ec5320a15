// The scenes that Unity would load from scene files, made in code with the values its inspector would
// give. Art is a blank renderer, a sound a named AudioClip.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Registration must come before Engine.Boot. Load indexes the builder dictionary, so an
	/// unregistered level name throws.
	/// </summary>
	public static void Register() {
		Engine.Register("Menu", BuildMenu);
		Engine.Register("Credits", BuildCredits);
		Engine.Register("Preface", BuildPreface);
		Engine.Register("MainGame", BuildMainGame);
		Engine.Register("Time", BuildTime);
	}

	static void BuildMenu() {
		// Objects join the scene list in creation order. The frame loop sends Awake and Update in
		// that order, and GameObject.Find returns the first active match.
		Fader(Sprite("Transition", 0f, 0f, 20f));
		// One BlackBlock is shared by the Start entry and the Credits link.
		Transform block = Block();
		MenuFont font = Entry("Start", 0f, 0f, 1.1f).AddComponent<MenuFont>();
		font.start = Clip("start");
		font.loadLevel = "Preface";
		font.blackblock = block;
		// Tree i sits at x = 2i − 5, which places the four trees at -3, -1, 1 and 3, with y at -2.
		font.tree1 = Tree(1);
		font.tree2 = Tree(2);
		font.tree3 = Tree(3);
		font.tree4 = Tree(4);
		GameObject circle = Sprite("Circle", 0f, 0f, 1f);
		circle.AddComponent<MenuCircle>();
		font.circle = circle.transform;
		Link("Credits", "Credits", block);
		Sprite("Title", 0f, 3f, 1f).AddComponent<FadeIn>();
		// EndGame gets an object of its own, so it runs whatever happens to the entries.
		new GameObject("EndGame").AddComponent<EndGame>();
	}

	static void BuildCredits() {
		Fader(Sprite("Transition", 0f, 0f, 20f));
		Link("Back", "Menu", Block());
	}

	static void BuildPreface() {
		Fader(Sprite("Transition", 0f, 0f, 20f));
		Preface preface = Entry("Preface", 0f, -3f, 0.3f).AddComponent<Preface>();
		preface.start = Clip("click");
		preface.loadLevel = "MainGame";
		preface.blackblock = Block();
		new GameObject("EndGame").AddComponent<EndGame>();
	}

	static void BuildMainGame() {
		// The GameController's renderer is the black overlay that its BlackFadeOut fades.
		GameObject gc = Sprite("GameController", 0f, 0f, 20f);
		GameController control = gc.AddComponent<GameController>();
		control.resetLevel = "MainGame";
		Score score = gc.AddComponent<Score>();
		// The overlay starts clear, so the run begins visible until something enables the
		// BlackFadeOut.
		Fader(gc);
		gc.AddComponent<EndGame>();

		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.orthographicSize = 5f;
		cam.aspect = 16f / 9f;

		GameObject player = Sprite("Player", 0f, 0f, 1f);
		CharController cc = player.AddComponent<CharController>();
		cc.lightCircle = Sprite("LightCircle", 0f, 0f, 2f).transform;
		// Setting parent keeps the world position. The circle starts on the player at a zero
		// offset and then follows it.
		cc.lightCircle.parent = player.transform;
		player.AddComponent<AudioSource>();
		player.AddComponent<Footstep>().walk = Clip("footstep");
		player.AddComponent<Collider2D>();
		// Triggers only fire for a pair with one trigger and one Rigidbody2D. The player has the
		// body and the drop is the trigger, so the player–drop overlap reports. Monster and player
		// are both non-trigger, so that pair never reports.
		player.AddComponent<Rigidbody2D>();

		// Behind the player on z: getRadius takes the cone's radius at the player's plane.
		GameObject spot = new GameObject("SpotLight");
		spot.transform.position = new Vector3(0f, 0f, -5f);
		spot.AddComponent<Light>().spotAngle = 60f;
		SpotLight light = spot.AddComponent<SpotLight>();
		light.target = player.transform;
		light.GC = control;
		light.CC = cc;

		GameObject drop = Sprite("LightDrop", 0f, 0f, 0.5f);
		drop.AddComponent<LightDrop>();
		drop.AddComponent<Collider2D>().isTrigger = true;
		GameObject splash = Sprite("Blood", 0f, 0f, 1f);
		splash.AddComponent<BloodSelfDestroy>();
		GameObject monster = new GameObject("Monster");
		MonsController mc = monster.AddComponent<MonsController>();
		// Prefab takes the drop and the splash out of the scene. They are neither updated nor
		// found, and serve only as templates that Instantiate copies back in.
		mc.drop = Engine.Prefab(drop);
		mc.splash = Engine.Prefab(splash);
		monster.AddComponent<AudioSource>();
		monster.AddComponent<MonsSound>().purr = Clip("purr");
		monster.AddComponent<Collider2D>();
		Sprite("MonsGraphic", 0f, 0f, 1f).transform.parent = monster.transform;
		new GameObject("MonsGenerator").AddComponent<MonsGenerator>().mon = mc;
		// Prefab also removes children, so MonsGraphic leaves the scene together with the monster
		// template.
		Engine.Prefab(monster);

		GameObject timer = new GameObject("Timer");
		timer.AddComponent<Text>();
		// Timer reads the Score that sits on the GameController object.
		timer.AddComponent<Timer>().sc = score;
	}

	static void BuildTime() {
		GameObject best = new GameObject("BestTime");
		GameObject current = new GameObject("CurrentTime");
		current.AddComponent<Text>();
		// BestTime's Text is created here only to be handed to CurrentTime.
		current.AddComponent<CurrentTime>().bestTime = best.AddComponent<Text>();
		GameObject entry = Entry("Return", 0f, -3f, 1.1f);
		ScoreReturn back = entry.AddComponent<ScoreReturn>();
		back.start = Clip("click");
		// On the Time screen the Return entry itself is the fading overlay, which is why tests
		// check Fading("Return").
		Fader(entry);
		back.tree1 = Tree(1);
		back.tree2 = Tree(2);
		back.tree3 = Tree(3);
		back.tree4 = Tree(4);
	}

	static GameObject Sprite(string name, float x, float y, float scale) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		g.transform.localScale = new Vector3(scale, scale, 1f);
		g.AddComponent<Renderer>();
		return g;
	}

	// A menu entry: a sprite that plays its click.
	static GameObject Entry(string name, float x, float y, float scale) {
		GameObject g = Sprite(name, x, y, scale);
		g.AddComponent<AudioSource>();
		return g;
	}

	static void Link(string name, string level, Transform block) {
		Credit credit = Entry(name, 0f, -1.5f, 0.3f).AddComponent<Credit>();
		credit.start = Clip("click");
		credit.loadLevel = level;
		credit.blackblock = block;
	}

	// A clear black overlay with its BlackFadeOut held disabled.
	static void Fader(GameObject g) {
		// The overlay is black at alpha 0, so it becomes visible only as the fade raises alpha.
		g.renderer.material.color = new Color(0f, 0f, 0f, 0f);
		g.AddComponent<BlackFadeOut>().enabled = false;
	}

	static Transform Block() {
		return Sprite("BlackBlock", 0f, 0f, 20f).transform;
	}

	static Transform Tree(int i) {
		return Sprite("Tree" + i, 2f * i - 5f, -2f, 1f).transform;
	}

	static AudioClip Clip(string name) {
		// A clip is just a name. AudioSource prints it, and tests count sounds by that name.
		return new AudioClip { name = name };
	}
}
