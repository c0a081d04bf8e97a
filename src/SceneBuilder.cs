/*
 * Builds every object of the game in code when the app loads. Two inactive roots hold the work:
 * objects under Prefabs never run and serve only as templates for Instantiate, while the Scene
 * root is filled completely and activated last, so the deferred Awake and OnEnable of its
 * components find every field already wired. Small helpers each add one piece (node, sprite,
 * collider, body, label, picture, button, touch handler), and the builders for prefabs, stages,
 * heroes, screens and backdoor compose them. BuildPrefabs has to run before the stages, because
 * each tower instantiates the enemy prefab it makes.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's start. It builds in code, inactive, what the game scene holds: the camera and its
/// boundaries, CannonHero with its stages, GameMgr with its screens, and every prefab they name,
/// wires their fields, registers the backdoor prefabs with Resources, then activates the scene so
/// that GameMgr.Awake starts the kit and GameMgr.Start opens the home screen. Art and sound are
/// blank placeholders.
/// </summary>
public static class SceneBuilder
{
	// Prefabs live under this root, which stays inactive so only their copies run.
	static GameObject prefabs;

	/// <summary>
	/// Unity calls this static method by itself at startup; nothing else calls it.
	/// </summary>
	[RuntimeInitializeOnLoadMethod]
	static void BuildScene()
	{
		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject scene = new GameObject("Scene");
		// While this root is inactive, components added below it do not get Awake or OnEnable, so
		// half-wired objects never run.
		scene.SetActive(false);

		// The camera keeps the hero 5.15 to its left and the target within 2.8 to its right, with the
		// enemy after it 5.4 or more away: the right boundary between them ends a shot that flies past
		// the target before it can reach that enemy.
		Camera cam = Add<Camera>(scene, "Main Camera", 0, 2.5f);
		// Pulling the camera back to z -10 keeps every sprite, all placed at z 0, in front of it.
		cam.transform.localPosition += new Vector3(0, 0, -10);
		// The boundaries are children of the camera so they move with it; each is 40 long so no
		// shot passes around it, and the name containing Boundary is what CountedShot treats as a
		// miss.
		Box(Node("LeftBoundary", cam.gameObject, -10, 0), 1, 40, false);
		Box(Node("RightBoundary", cam.gameObject, 4.5f, 0), 1, 40, false);
		Box(Node("BottomBoundary", cam.gameObject, 0, -7), 40, 1, false);

		CannonHero game = Add<CannonHero>(scene, "CannonHero");
		// Must come before Stage, since Tower instantiates game.enemyObj, which is set here.
		BuildPrefabs(game);
		game.stageSet1 = Stage(game, "StageSet1");
		game.stageSet2 = Stage(game, "StageSet2");
		// A child of the camera; BGScroller's Awake, deferred until activation, records this (0,
		// 0) local position as its reset point.
		game.bgScroller = Add<BGScroller>(cam.gameObject, "Background");
		Art(game.bgScroller.gameObject);
		// Every public AudioClip or Sprite field of CannonHero gets an empty object named after
		// the field, so none stays null, and a field added later of either type is filled too.
		foreach (FieldInfo field in typeof(CannonHero).GetFields())
		{
			if (field.FieldType == typeof(AudioClip)) field.SetValue(game, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(Sprite)) field.SetValue(game, new Sprite { name = field.Name });
		}

		GameMgr mgr = Add<GameMgr>(scene, "GameMgr");
		// One hero prefab per name in the same order, so characterObjList[i] belongs to
		// OGConstant.heroName[i].
		mgr.characterObjList = new GameObject[OGConstant.heroName.Length];
		for (int i = 0; i < OGConstant.heroName.Length; i++)
		{
			mgr.characterObjList[i] = HeroPrefab(OGConstant.heroName[i]);
		}
		BuildScreens(mgr, game);

		BuildBackdoorPrefabs();
		// Last step: every field and every Resources name exists before any Awake of the scene's
		// components runs.
		scene.SetActive(true);
	}

	static GameObject Node(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// SetParent with false keeps the given coordinates local to the parent; a null parent
		// leaves the object at the scene root.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		// z is always 0, so depth never decides which sprite lies in front; sortingOrder does.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(GameObject parent, string name, float x = 0, float y = 0) where T : Component
	{
		return Node(name, parent, x, y).AddComponent<T>();
	}

	static SpriteRenderer Art(GameObject go, float r = 1, float g = 1, float b = 1, int sortingOrder = 0)
	{
		// Each sprite is named after its object; the colour defaults to opaque white.
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = new Sprite { name = go.name };
		sr.color = new Color(r, g, b, 1);
		sr.sortingOrder = sortingOrder;
		return sr;
	}

	/// <summary>
	/// A trigger only reports overlaps, while a non-trigger collider also blocks physically;
	/// Boundary, Wall and tower top are solid, shots and the enemy are triggers.
	/// </summary>
	static Collider2D Box(GameObject go, float width, float height, bool isTrigger, float offsetX = 0, float offsetY = 0)
	{
		Collider2D box = go.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(offsetX, offsetY);
		box.isTrigger = isTrigger;
		return box;
	}

	static Rigidbody2D Body(GameObject go, bool isKinematic, float gravityScale = 1, float mass = 1)
	{
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		// A kinematic body ignores gravity and forces and moves only when set by code, as the
		// heroes, enemies and their parts are.
		rb.isKinematic = isKinematic;
		rb.gravityScale = gravityScale;
		rb.mass = mass;
		return rb;
	}

	/// <summary>A sprite with a body of its own, as the effects and enemy parts are.</summary>
	static GameObject Piece(string name, GameObject parent, float x, float y, bool isKinematic, float gravityScale = 1, float mass = 1)
	{
		GameObject go = Node(name, parent, x, y);
		Art(go);
		Body(go, isKinematic, gravityScale, mass);
		return go;
	}

	static T Prefab<T>(string name, float gravityScale = 1, float mass = 1) where T : Component
	{
		// Prefabs sit under the inactive root and are never kinematic, so their copies fly or fall
		// by gravityScale; Smoke with 0 floats, Ash with the default 1 drops.
		return Piece(name, prefabs, 0, 0, false, gravityScale, mass).AddComponent<T>();
	}

	static Text Label(GameObject parent, string name, string text, float x = 0, float y = 0)
	{
		Text label = Add<Text>(parent, name, x, y);
		label.text = text;
		return label;
	}

	static Image Picture(GameObject parent, string name, float x = 0, float y = 0)
	{
		Image image = Add<Image>(parent, name, x, y);
		image.sprite = new Sprite { name = name };
		return image;
	}

	static Button Press(GameObject parent, string name, UnityAction onClick, float x = 0, float y = 0)
	{
		Image image = Picture(parent, name, x, y);
		Button button = image.gameObject.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static void OnTouch(GameObject go, EventTriggerType type, UnityAction action)
	{
		// Reuses an existing EventTrigger, so the touch area's PointerDown and PointerUp are two
		// entries of one trigger.
		EventTrigger trigger = go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry { eventID = type };
		// The event data is dropped; every action here takes no argument.
		entry.callback.AddListener(data => action());
		trigger.triggers.Add(entry);
	}

	/// <summary>
	/// Two towers, each with an enemy on top at 8.18, a ceiling Wall that stops shots flying up, and a
	/// Theme backdrop. Only the tower's top collides, where a low shot meets it.
	/// </summary>
	static StageSet Stage(CannonHero game, string name)
	{
		StageSet stage = Add<StageSet>(game.gameObject, name);
		// The towers stand 7.4 apart in the stage, at x -5.15 and 2.25.
		stage.tower1 = Tower(stage, "Tower1", -5.15f, game.enemyObj, out stage.enemy1);
		stage.tower2 = Tower(stage, "Tower2", 2.25f, game.enemyObj, out stage.enemy2);
		// Named Wall, so CountedShot ends a shot here; 12.8 wide spans both towers.
		stage.wall = Node("Wall", stage.gameObject, 0, 11);
		Box(stage.wall, 12.8f, 1, false);
		Theme theme = Add<Theme>(stage.gameObject, "Theme");
		Art(theme.gameObject);
		// Six sprites named Theme0 to Theme5.
		theme.sprites = new Sprite[6];
		for (int i = 0; i < theme.sprites.Length; i++)
		{
			theme.sprites[i] = new Sprite { name = "Theme" + i };
		}
		return stage;
	}

	static GameObject Tower(StageSet stage, string name, float x, GameObject enemyPrefab, out Enemy enemy)
	{
		GameObject tower = Node(name, stage.gameObject, x, -6.5f);
		Art(tower);
		// The box sits 7.0 above the tower's base at -6.5, spanning stage y 0.25 to 0.75, just
		// below the enemy's y of 1.68 (-6.5 + 8.18).
		Box(tower, 0.6f, 0.5f, false, 0, 7.0f);
		// The copy is taken outside any inactive parent, then renamed to drop the "(Clone)" suffix
		// Instantiate adds.
		enemy = Object.Instantiate(enemyPrefab).GetComponent<Enemy>();
		enemy.name = "Enemy";
		enemy.transform.SetParent(tower.transform, false);
		enemy.transform.localPosition = new Vector3(0, 8.18f, 0);
		return tower;
	}

	/// <summary>
	/// A hero of the named class: a body that bullets hit, a gun turning about its shoulder with the
	/// fire point at its muzzle, a head, the fever fire and a trail; snipers get an aiming beam and
	/// the reaper two gears.
	/// </summary>
	static GameObject HeroPrefab(string heroName)
	{
		// The hero template stands at (-4, -1.5); copies made from it keep this local position.
		GameObject go = Node(heroName, prefabs, -4, -1.5f);
		// Sorting order 2 puts the body over order 0 art; the gun at 3 is drawn over the body.
		Art(go, 1, 1, 1, 2);
		go.AddComponent<Animator>();
		Body(go, true);
		Box(go, 0.8f, 1.2f, false);
		// heroName must be the exact, namespace-free name of a Hero subclass, which Type.GetType
		// resolves; any other component type fails the cast to Hero.
		Hero hero = (Hero)go.AddComponent(System.Type.GetType(heroName));
		hero.gun = Piece("Gun", go, 0.3f, 0.3f, true);
		hero.gun.GetComponent<SpriteRenderer>().sortingOrder = 3;
		hero.gun.AddComponent<CompPart>();
		// The box runs 1.7 long from the shoulder pivot (offset 0.85 is half its length), matching
		// the muzzle, and starts disabled so the gun hits nothing until something enables it.
		Box(hero.gun, 1.7f, 0.3f, false, 0.85f).enabled = false;
		// Placed at the muzzle as a child of the gun, it turns with the gun.
		hero.firePoint = Node("FirePoint", hero.gun, 1.7f, 0);
		hero.tr = hero.firePoint.AddComponent<TrailRenderer>();
		hero.head = Node("Head", go, 0, 0.5f);
		Art(hero.head);
		hero.catchingFire = Add<FirePoint>(go, "CatchingFire", 0, 0.9f);
		hero.catchingFire.gameObject.SetActive(false);
		// Every hero gets a hidden beam at the muzzle, but only HeroAgent and HeroAssassin keep a
		// field pointing to it.
		GameObject beam = Node("Beam", hero.gun, 1.7f, 0);
		Art(beam, 1, 0, 0);
		beam.SetActive(false);
		if (hero is HeroAgent agent) agent.beam = beam;
		if (hero is HeroAssassin assassin) assassin.beam = beam;
		if (hero is HeroReaper reaper)
		{
			reaper.gear1 = Gear(go, "Gear1", -0.3f);
			reaper.gear2 = Gear(go, "Gear2", 0.3f);
		}
		return go;
	}

	static GameObject Gear(GameObject hero, string name, float x)
	{
		// Gears are kinematic with a disabled collider, as the gun is.
		GameObject gear = Piece(name, hero, x, -0.4f, true);
		gear.AddComponent<CompPart>();
		Box(gear, 0.3f, 0.3f, false).enabled = false;
		return gear;
	}

	/// <summary>
	/// The enemy, its coins, gems and effects, and each hero's shot, named with ATK. Masses are set
	/// so that every shot leaves the gun at 10 to 20 units a second.
	/// </summary>
	static void BuildPrefabs(CannonHero game)
	{
		// The effect prefabs use gravity scale 0, so they stay where they spawn; Ash alone falls.
		game.smokeObj = Prefab<Smoke>("Smoke", 0).gameObject;
		game.fireSmokeObj = Prefab<FireSmoke>("FireSmoke", 0).gameObject;
		game.lightningSmokeObj = Prefab<FireSmoke>("LightningSmoke", 0).gameObject;
		game.lightningSmokeObj.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.8f, 1, 1);
		game.fireObj = Prefab<Fire>("Fire", 0).gameObject;
		game.fireObj.GetComponent<SpriteRenderer>().color = new Color(1, 0.5f, 0, 1);
		game.explodeObj = Prefab<Explode>("Explode", 0).gameObject;
		game.explodeObj.GetComponent<SpriteRenderer>().color = new Color(1, 0.6f, 0.2f, 1);
		game.ashObj = Prefab<Ash>("Ash").gameObject;
		game.ashObj.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1);

		// Firework and its particles fall slowly, at 0.3 gravity, trailing as they go.
		Firework firework = Prefab<Firework>("Firework", 0.3f);
		firework.gameObject.AddComponent<TrailRenderer>();
		firework.particles = new GameObject[3];
		for (int i = 0; i < firework.particles.Length; i++)
		{
			ColorParticle particle = Prefab<ColorParticle>("ColorParticle" + i, 0.3f);
			particle.gameObject.AddComponent<TrailRenderer>();
			// Particle 0 is red, 1 green and 2 blue: each takes 1 in its own channel and 0.2 in
			// the others.
			particle.GetComponent<SpriteRenderer>().color = new Color(i == 0 ? 1 : 0.2f, i == 1 ? 1 : 0.2f, i == 2 ? 1 : 0.2f, 1);
			firework.particles[i] = particle.gameObject;
		}
		game.fireworkObj = firework.gameObject;

		// Coin and the four gems share the Coin component; their names contain Coin or Gem, so
		// CountedShot passes through them.
		game.coinObj = Coin("Coin");
		game.gem1Obj = Coin("Gem1");
		game.gem2Obj = Coin("Gem2");
		game.gem3Obj = Coin("Gem3");
		game.gem4Obj = Coin("Gem4");

		game.bulletObj = Prefab<Bullet>("Bullet", 0).gameObject;
		// The enemy's bullet is a weightless trigger, flying straight.
		Box(game.bulletObj, 0.2f, 0.2f, true);

		// Each player shot's name ends in ATK, which makes CountedShot ignore other shots of a
		// volley; rockets and sniper bullets reuse Fireball with other masses.
		game.fireballObj = Shot<Fireball>("FireballATK", 0.5f).gameObject;
		game.darkFireballObj = Shot<DarkFireball>("DarkFireballATK", 0.5f).gameObject;
		game.rocketObj = Shot<Fireball>("RocketATK", 0.4f).gameObject;
		game.sniperBulletObj = Shot<Fireball>("SniperBulletATK", 1.5f).gameObject;
		game.electricBallObj = Beam("ElectricBallATK").gameObject;
		game.fireworkRocketObj = Shot<FireworkRocket>("FireworkRocketATK", 0.4f).gameObject;
		game.sniperXBulletObj = Shot<SnipeX>("SniperXBulletATK", 1.5f).gameObject;
		game.laserBallObj = Shot<LaserBall>("LaserBallATK", 1).gameObject;
		game.reaperBulletObj = Shot<ReaperBullet>("ReaperBulletATK", 1.1f).gameObject;
		game.sharkRocketObj = Shot<SharkRocket>("SharkRocketATK", 1).gameObject;
		// With no gravity the shark rocket keeps a straight line.
		game.sharkRocketObj.GetComponent<Rigidbody2D>().gravityScale = 0;

		game.laserObj = Beam("LaserATK").gameObject;

		game.enemyObj = EnemyPrefab();
	}

	static GameObject Coin(string name)
	{
		Coin coin = Prefab<Coin>(name);
		coin.GetComponent<SpriteRenderer>().color = new Color(1, 0.85f, 0, 1);
		Box(coin.gameObject, 0.3f, 0.3f, false);
		return coin.gameObject;
	}

	/// <summary>A trigger shot; fireballs, rockets and the firework rocket leave a smoking tail.</summary>
	static T Shot<T>(string name, float mass) where T : Component
	{
		// Gravity scale 1, then the given mass.
		T shot = Prefab<T>(name, 1, mass);
		Box(shot.gameObject, 0.3f, 0.3f, true);
		// The tail sits 0.2 behind the shot's local +x axis.
		GameObject tail = Node("Tail", shot.gameObject, -0.2f, 0);
		tail.AddComponent<TrailRenderer>();
		// Only these three types get the tail field; the other shots still carry the Tail child
		// and trail, but nothing refers to it.
		if (shot is Fireball fireball) fireball.tail = tail;
		if (shot is DarkFireball darkFireball) darkFireball.tail = tail;
		if (shot is FireworkRocket fireworkRocket) fireworkRocket.tail = tail;
		return shot;
	}

	/// <summary>
	/// The laser, and the witch's electric ball that travels as the laser does: it grows along its
	/// length from the gun's muzzle and does not fall.
	/// </summary>
	static Laser Beam(string name)
	{
		Laser beam = Shot<Laser>(name, 1);
		beam.GetComponent<Rigidbody2D>().gravityScale = 0;
		// The unit box offset by 0.5 spans local x 0 to 1, starting at the pivot and reaching
		// forward, so scaling x lengthens the beam from the muzzle: at the 0.5 scale below it
		// covers 0 to 0.5.
		beam.GetComponent<Collider2D>().size = new Vector2(1, 1);
		beam.GetComponent<Collider2D>().offset = new Vector2(0.5f, 0);
		beam.transform.localScale = new Vector3(0.5f, 1, 1);
		return beam;
	}

	/// <summary>The enemy: a body that shots hit, and five parts, the head a trigger of its own.</summary>
	static GameObject EnemyPrefab()
	{
		GameObject go = Node("Enemy", prefabs);
		Art(go);
		go.AddComponent<Animator>();
		Body(go, true);
		// The enemy's own box is a trigger, so a shot overlaps it rather than bouncing off.
		Box(go, 0.8f, 1.0f, true);
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.body = Piece("Body", go, 0, 0, true).AddComponent<CompPart>();
		enemy.foot = Piece("Foot", go, 0, -0.4f, true).AddComponent<CompPart>();
		enemy.hand = Piece("Hand", go, -0.3f, 0, true).AddComponent<CompPart>();
		enemy.gun = Piece("Gun", go, -0.5f, 0.1f, true).AddComponent<CompPart>();
		enemy.head = Piece("Head", go, 0, 0.75f, true).AddComponent<CompPart>();
		enemy.head.gameObject.AddComponent<Head>();
		// The head carries its own 0.5 square trigger at 0.75 above the body's centre, apart from
		// the body's box.
		Box(enemy.head.gameObject, 0.5f, 0.5f, true);
		return go;
	}

	/// <summary>
	/// GameMgr's six screens, each a component with its view, and the HUDs, the coin counter and the
	/// touch area that lie over them.
	/// </summary>
	static void BuildScreens(GameMgr mgr, CannonHero game)
	{
		// Every screen, HUD and mask is a child of the GameMgr object.
		GameObject ui = mgr.gameObject;

		HomeScene home = Add<HomeScene>(ui, "HomeScene");
		GameObject view = home.view = Node("HomeView", home.gameObject);
		home.titleImage = Picture(view, "titleImage", 0, 300);
		home.bestGroup = Node("bestGroup", view, 0, 150);
		home.bestText = Label(home.bestGroup, "bestText", "BEST 0");
		home.bestImage = Picture(home.bestGroup, "bestImage");
		home.playButton = Press(view, "playButton", home.OnPlayClicked);
		// Play starts disabled on the home screen.
		home.playButton.interactable = false;
		home.rateButton = Press(view, "rateButton", home.OnRateClicked, -200, -300);
		home.musicButton = Press(view, "musicButton", home.OnMusicClicked, -100, -300);
		home.soundButton = Press(view, "soundButton", home.OnSoundClicked, 0, -300);
		home.creditButton = Press(view, "creditButton", home.OnCreditClicked, 100, -300);
		home.shopButton = Press(view, "shopButton", home.OnShopClicked, 200, -300);
		// The new-hero badge sits on the shop button's corner, at (30, 30) from its centre.
		home.newCharNoteImage = Picture(home.shopButton.gameObject, "newCharNoteImage", 30, 30);

		GameScene play = Add<GameScene>(ui, "GameScene");
		view = play.view = Node("GameView", play.gameObject);
		play.pauseButton = Press(view, "pauseButton", play.OnPauseClicked, 300, 550);
		play.scoreGroup = Node("scoreGroup", view, 0, 450);
		play.scoreText = Label(play.scoreGroup, "scoreText", "0");
		play.scoreImage = Picture(play.scoreGroup, "scoreImage");

		PauseScene pause = Add<PauseScene>(ui, "PauseScene");
		view = pause.view = Node("PauseView", pause.gameObject);
		pause.titleText = Label(view, "titleText", "PAUSED", 0, 300);
		pause.playButton = Press(view, "playButton", pause.OnResumeClicked, 0, 100);
		pause.retryButton = Press(view, "retryButton", pause.OnRetryClicked, 0, -50);
		pause.homeButton = Press(view, "homeButton", pause.OnHomeClicked, 0, -200);
		pause.soundButton = Press(view, "soundButton", pause.OnSoundClicked, -100, -350);
		pause.musicButton = Press(view, "musicButton", pause.OnMusicClicked, 100, -350);

		ResultScene result = Add<ResultScene>(ui, "ResultScene");
		view = result.view = Node("ResultView", result.gameObject);
		result.titleText = Label(view, "titleText", "GAME OVER", 0, 400);
		result.normalBannerGroup = Node("normalBannerGroup", view, 0, 150);
		result.normalBannerImage = Picture(result.normalBannerGroup, "normalBannerImage");
		result.score1Text = Label(result.normalBannerGroup, "score1Text", "0");
		result.bestScore1Text = Label(result.normalBannerGroup, "bestScore1Text", "BEST 0", 0, -60);
		result.newBestBannerGroup = Node("newBestBannerGroup", view, 0, 150);
		result.newBestBannerImage = Picture(result.newBestBannerGroup, "newBestBannerImage");
		result.score2Text = Label(result.newBestBannerGroup, "score2Text", "0");
		result.bestScore2Text = Label(result.newBestBannerGroup, "bestScore2Text", "NEW BEST", 0, -60);
		result.reviveButton = Press(view, "reviveButton", result.OnReviveClicked, 0, -50);
		result.revivePriceText = Label(result.reviveButton.gameObject, "revivePriceText", "50");
		result.retryButton = Press(view, "retryButton", result.OnRetryClicked, 0, -200);
		result.homeButton = Press(view, "homeButton", result.OnHomeClicked, -200, -350);
		result.shopButton = Press(view, "shopButton", result.OnShopClicked, -70, -350);
		result.shareButton = Press(view, "shareButton", result.OnShareClicked, 70, -350);
		result.rateButton = Press(view, "rateButton", result.OnRateClicked, 200, -350);

		ShopScene shop = Add<ShopScene>(ui, "ShopScene");
		view = shop.view = Node("ShopView", shop.gameObject);
		Press(view, "shopBackButton", shop.OnBackClicked, -300, 550);
		GameObject list = Node("heroList", view, 0, -100);
		OnTouch(list, EventTriggerType.EndDrag, shop.OnEndDrag);
		shop.heroPreviews = new GameObject[OGConstant.heroName.Length];
		shop.buttons = new Button[OGConstant.heroName.Length];
		for (int i = 0; i < OGConstant.heroName.Length; i++)
		{
			// Copying the index gives each lambda its own value; capturing the loop variable would
			// make every button see heroName.Length after the loop.
			int idx = i;
			shop.heroPreviews[i] = Picture(view, OGConstant.heroName[i] + "Preview", 0, 200).gameObject;
			// Buttons sit 120 apart starting at -540: hero 0 at -540, hero 1 at -420, hero 9 at
			// 540.
			shop.buttons[i] = Press(list, OGConstant.heroName[i] + "Button", () => shop.OnHeroClicked(idx), i * 120 - 540, 0);
		}
		shop.selectButtonGroup = Node("selectButtonGroup", view, 0, -300);
		shop.selectButton = Press(shop.selectButtonGroup, "selectButton", shop.OnSelectClicked);
		shop.selectText = Label(shop.selectButton.gameObject, "selectText", "SELECT");
		shop.priceGroup = Node("priceGroup", shop.selectButton.gameObject);
		Label(shop.priceGroup, "priceText", "0");

		CreditScene credit = Add<CreditScene>(ui, "CreditScene");
		view = credit.view = Node("CreditView", credit.gameObject);
		Label(view, "creditText", OGConstant.AppstoreAppName, 0, 400);
		Press(view, "creditBackButton", credit.OnBackClicked, -300, 550);
		StatDB stat = Add<StatDB>(view, "statDB");
		stat.stat = stat.gameObject.AddComponent<Text>();

		mgr.homeScene = home;
		mgr.gameScene = play;
		mgr.pauseScene = pause;
		mgr.resultScene = result;
		mgr.shopScene = shop;
		mgr.creditScene = credit;
		mgr.coinCounter = Add<CoinCounter>(ui, "coinCounter", 250, 600);
		mgr.coinCounter.gameObject.AddComponent<Text>();
		// One Image serves as the black mask for both GameMgr and the home screen.
		mgr.black_mask = home.black_mask = Picture(ui, "black_mask");
		mgr.black_mask.color = Color.black;

		game.touchArea = Node("touchArea", ui);
		// Pressing and releasing anywhere on the touch area drives CannonHero's touch handlers.
		OnTouch(game.touchArea, EventTriggerType.PointerDown, game.OnTouchDown);
		OnTouch(game.touchArea, EventTriggerType.PointerUp, game.OnTouchUp);

		MessageHUD msg = game.msgHUD = Add<MessageHUD>(ui, "MessageHUD");
		msg.view = Node("MessageView", msg.gameObject, 0, 200);
		msg.info1Group = Node("info1Group", msg.view);
		msg.info1Image = Picture(msg.info1Group, "info1Image");
		msg.info1Text = Label(msg.info1Group, "info1Text", "");
		msg.info2Group = Node("info2Group", msg.view, 0, 100);
		msg.info2Image = Picture(msg.info2Group, "info2Image");
		msg.info2Text = Label(msg.info2Group, "info2Text", "");

		HowInfoHUD how = game.howInfoHUD = Add<HowInfoHUD>(ui, "HowInfoHUD");
		how.view = Node("HowView", how.gameObject, 0, -150);
		how.howImage = Picture(how.view, "howImage");
		how.howText = Label(how.view, "howText", "");
	}

	/// <summary>
	/// The backdoor's knob, panel, button, title and spacing, loaded by name from Resources.
	/// </summary>
	static void BuildBackdoorPrefabs()
	{
		OGBackdoorKnobController knob = Add<OGBackdoorKnobController>(prefabs, "OGBackdoorKnob");
		knob.viewPanel = Node("Knob", knob.gameObject);
		// The knob view starts hidden.
		knob.viewPanel.SetActive(false);
		knob.viewPanel.AddComponent<Image>();
		knob.viewPanel.AddComponent<Button>().onClick.AddListener(knob.OnClicked);
		OnTouch(knob.viewPanel, EventTriggerType.Drag, knob.OnMoved);
		knob.text = Label(knob.viewPanel, "knobText", "");
		// Register stores the template under this name, for loading by name from Resources.
		Resources.Register("OGBackdoorKnob", knob.gameObject);

		OGBackdoorPanelController panel = Add<OGBackdoorPanelController>(prefabs, "OGBackdoorPanel");
		panel.view = Node("BackdoorView", panel.gameObject);
		panel.statusText = Label(panel.view, "statusText", "");
		panel.contentPanel = Node("Content", panel.view).transform;
		Resources.Register("OGBackdoorPanel", panel.gameObject);

		Button button = Press(prefabs, "OGBackdoorButton", null);
		Label(button.gameObject, "Label", "");
		Resources.Register("OGBackdoorButton", button.gameObject);
		Resources.Register("OGBackdoorTitle", Label(prefabs, "OGBackdoorTitle", "").gameObject);
		// The spacing entry is a bare node with no component.
		Resources.Register("OGBackdoorSpacing", Node("OGBackdoorSpacing", prefabs));
	}
}
