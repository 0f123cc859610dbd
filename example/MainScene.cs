/*
 * Builds the Main scene in code. Build creates the camera, UI, background, pools, the five scene
 * roots and their scripts, and sets most fields directly. It ends by walking every root so that
 * Fill gives each public field still null a fresh object named after it. Engine.LoadScene calls
 * Build with Engine.loading set and activates the active roots only afterwards, so the wiring is
 * done before that activation. Numbered Shop fields and the pool fields are found by name through
 * reflection, so those names must match the fields.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	// The game's Main scene, built in code as its scene file would hold it: every script of src/ on
	// its objects, with its fields wired. The five scenes stand side by side under Scenes, each UI
	// panel inside its scene; sprites are blank placeholders, sizes in world units.
	public static class MainScene
	{
		public static void Build()
		{
			GameObject camera = Obj("Main Camera", null);
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Camera>();
			FadeInOut fade = camera.AddComponent<FadeInOut>();
			// The fader stays off until UIManager.OpenScene enables it, and its overlay starts as
			// fully transparent black.
			fade.enabled = false;
			// At 18 by 10 units the overlay covers the camera's view, which is about 17.8 by 10 at
			// orthographic size 5 and 16:9.
			fade.overlay = Sprite("overlay", camera, 18, 10, 0, 0, false);
			fade.overlay.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);

			GameObject main = Obj("Main", null);
			GameObject ui = Obj("UI", null);
			ui.AddComponent<UIManager>();
			GameObject uiShop = Obj("uiShop", ui, false);
			Text coinShopText = Label("coinShopText", uiShop);
			Text electricShopText = Label("electricShopText", uiShop);
			Shop shop = Obj("Shop", uiShop).AddComponent<Shop>();
			shop.coinText = coinShopText;
			shop.electricText = electricShopText;
			// Shop's public fields coin1 to coin8 and capPrize1 to capPrize8 are set by name, each
			// to an active child of Shop.
			for (int i = 1; i <= 8; i++)
			{
				typeof(Shop).GetField("coin" + i).SetValue(shop, Obj("coin" + i, shop.gameObject));
				typeof(Shop).GetField("capPrize" + i).SetValue(shop, Obj("capPrize" + i, shop.gameObject));
			}

			GameObject background = Sprite("background", null, 18, 10, 0, 0);
			Trees tree1 = Tree("tree1", background, -1.78f);
			Trees tree2 = Tree("tree2", background, 3);
			ParallaxTile hills = Sprite("ParallaxTile", background, 18, 3, 0, -2).AddComponent<ParallaxTile>();
			hills.sprites = Sprites("hills", 2, 18, 3);
			hills.map = new int[] { 0, 1 };
			hills.speed = 0.5f;
			hills.alwaysLoop = true;
			Sprite("Wind", background, 0.5f, 0.5f, 7, 3).AddComponent<Wind>().sprites = Sprites("leaf", 2, 0.5f, 0.5f);
			GameObject cloudWhite = Sprite("cloudWhite", background, 3, 1, -4, 3.5f);
			GameObject cloudBlack = Sprite("cloudBlack", background, 3, 1, 4, 3);
			GameObject foreground = Sprite("foreground", null, 18, 1, 0, -4.5f);

			// Each prefab is created inactive and moved under its pool, so the original never
			// shows. ObjectPooler.GetPooledObject hands out instances of it instead.
			ObjectPoolerManager pools = Obj("ObjectPoolerManager", null).AddComponent<ObjectPoolerManager>();
			// Tile1Pool to Tile24Pool must match ObjectPoolerManager's fields by name.
			for (int i = 1; i <= 24; i++)
				Pool(pools, "Tile" + i + "Pool", Sprite("tile" + i, null, 18, 1, 0, 0, false));
			Pool(pools, "BirdPool", Sprite("bird", null, 1, 1, 9, 0, false));
			Pool(pools, "BirdGoAwayPool", Sprite("birdGoAway", null, 1, 1, 0, 0, false));
			Pool(pools, "FeathersBlackPool", Sprite("feathersBlack", null, 1, 1, 0, 0, false));
			Pool(pools, "ChickUmbrellaPool", Sprite("chickUmbrella", null, 1, 1, 0, 0, false));
			Pool(pools, "CoinPool", Sprite("coinFX", null, 0.5f, 0.5f, 0, 0, false));
			GameObject fruit = Sprite("fruit", null, 0.5f, 0.5f, 0, 0, false);
			fruit.AddComponent<Fruit>();
			Pool(pools, "FruitPool", fruit);
			GameObject bee = Sprite("bee", null, 0.5f, 0.5f, 0, 0, false);
			bee.AddComponent<AudioSource>();
			Pool(pools, "BeePool", bee);

			// All five scene roots start inactive under Scenes. FadeInOut.ShowScene later turns on
			// only the child that equals GameSettings.scene.
			GameObject scenes = Obj("Scenes", null);
			GameObject sceneIntro = Obj("SceneIntro", scenes, false);
			GameObject sceneHome = Obj("SceneHome", scenes, false);
			GameObject scenePlay = Obj("ScenePlay", scenes, false);
			GameObject sceneScore = Obj("SceneScore", scenes, false);
			GameObject sceneSettings = Obj("SceneSettings", scenes, false);
			Main start = main.AddComponent<Main>();
			start.sceneIntro = sceneIntro;
			start.sceneGame = sceneHome;

			SceneIntro introScene = sceneIntro.AddComponent<SceneIntro>();
			introScene.background = background;
			introScene.foreground = foreground;
			GameObject introObject = Obj("Intro", sceneIntro, false);
			introScene.animatorIntro = introObject.AddComponent<Animator>();
			Intro intro = introObject.AddComponent<Intro>();
			intro.bird1 = Sprite("bird1", introObject, 1, 1, -3, 1, false);
			intro.bird2 = Sprite("bird2", introObject, 1, 1, -2, 2, false);
			intro.bird3 = Sprite("bird3", introObject, 1, 1, -4, 1.5f, false);
			intro.feathers = Sprite("feathers", introObject, 1, 1, 5, 2, false);
			MoveFX feathers = intro.feathers.AddComponent<MoveFX>();
			feathers.minY = 0;
			feathers.maxY = 4;
			intro.sceneHome = sceneHome;

			SceneHome home = sceneHome.AddComponent<SceneHome>();
			home.title = Sprite("title", sceneHome, 6, 2, 0, 2.5f);
			home.cloudWhite = cloudWhite;
			home.cloudBlack = cloudBlack;
			home.background = background;
			home.foreground = foreground;
			home.scenePlay = scenePlay;
			home.UI = ui;
			home.uiShop = uiShop;
			home.tree1 = tree1.gameObject;
			home.tree2 = tree2.gameObject;
			home.coinShopText = coinShopText;
			home.electricShopText = electricShopText;
			home.UIHome = Obj("UIHome", sceneHome);

			ScenePlay play = scenePlay.AddComponent<ScenePlay>();
			GameObject uiPlay = Obj("UIPlay", scenePlay);
			home.UIPlay = uiPlay;
			play.UI = ui;
			play.uiShop = uiShop;
			play.sceneHome = sceneHome;
			Text scoreUI = Label("scoreUI", uiPlay);
			Text levelUI = Label("levelUI", uiPlay);
			play.scoreUI = scoreUI.gameObject;
			// One label serves as both ScenePlay's coinText and Shop's game-over coin text, so
			// both scripts write to the same Text.
			play.coinText = shop.coinTextGameOverUI = Label("coinText", uiPlay);
			play.electricShockerText = Label("electricShockerText", uiPlay);
			play.tip = Label("tip", uiPlay);
			play.tapButton = Obj("tapButton", uiPlay);
			play.closeButton = Obj("closeButton", uiPlay);
			// a UI element: its position is in screen pixels
			play.coinUI = Obj("coinUI", uiPlay);
			play.coinUI.transform.position = new Vector3(60, 680, 0);
			GameObject chicken = Sprite("chicken", scenePlay, 1, 1, -2, 0);
			Animator chickenAnimator = chicken.AddComponent<Animator>();
			chicken.AddComponent<Sleep>();
			play.cap = Obj("cap", chicken);
			play.cap.AddComponent<SpriteRenderer>();
			play.capNumber = Sprites("cap", 8, 1, 0.5f);
			play.parallaxGameObject = Obj("parallaxGameObject", scenePlay, false);
			play.parallaxGameObject.transform.position = new Vector3(0, -4.5f, 0);
			play.tile = play.parallaxGameObject.AddComponent<ParallaxGameObject>();
			play.tile.objectPooler = pools.gameObject;
			play.tile.speed = 4;
			play.tile.map = new int[] { 2, 3, 1, 4 };
			play.roadUnderbrush = Obj("roadUnderbrush", scenePlay);
			// ScenePlay and SceneHome share one AudioSource for the wind.
			play.windSound = home.windSound = Obj("windSound", scenePlay).AddComponent<AudioSource>();
			play.tree1 = tree1;
			play.tree2 = tree2;

			HowToPlay howToPlay = Obj("HowToPlay", uiPlay).AddComponent<HowToPlay>();
			play.howToPlay = howToPlay;
			howToPlay.pageActive = At(Obj("pageActive", howToPlay.gameObject), -0.6f, -3.5f);
			howToPlay.page1 = At(Obj("page1", howToPlay.gameObject), -0.2f, -3.5f);
			howToPlay.page2 = At(Obj("page2", howToPlay.gameObject), 0.2f, -3.5f);
			howToPlay.page3 = At(Obj("page3", howToPlay.gameObject), 0.6f, -3.5f);
			howToPlay.buttonPrev = At(Obj("buttonPrev", howToPlay.gameObject), -3, -3);
			howToPlay.buttonNext = At(Obj("buttonNext", howToPlay.gameObject), 3, -3);
			// HowToPlay reuses ScenePlay's close and tap buttons, its tip label and the chicken's
			// Animator rather than getting copies of its own.
			howToPlay.buttonClose = play.closeButton;
			howToPlay.buttonTap = play.tapButton;
			howToPlay.chicken = chicken;
			howToPlay.tutorial = Sprite("tutorial", uiPlay, 2, 1, 0, -1);
			howToPlay.getReady = Obj("getReady", uiPlay);
			howToPlay.tip = play.tip.gameObject;
			howToPlay.animator = chickenAnimator;

			UnityAds ads = Obj("UnityAds", uiPlay).AddComponent<UnityAds>();
			ads.coin = play.coinText;
			ads.coinShop = coinShopText;
			ads.rewardVideoButton = Obj("rewardVideoButton", ads.gameObject);
			ads.videoAdText = Obj("videoAdText", ads.gameObject);
			ads.playAgainSmallButton = Obj("playAgainSmallButton", ads.gameObject);

			// BirdChick starts active, while the fruit bomb, queen bee and all pickups start
			// inactive.
			GameObject chick = Sprite("BirdChick", scenePlay, 1, 1, 6, 0);
			chick.AddComponent<Collider2D>();
			chick.AddComponent<BirdChick>();
			GameObject bomb = Sprite("FruitBomb", scenePlay, 1, 1, 4, 2, false);
			bomb.AddComponent<Collider2D>();
			GameObject queen = Sprite("QueenBee", scenePlay, 1, 1, 4, -2, false);
			queen.AddComponent<Collider2D>();
			GameObject level = Obj("Level", uiPlay);
			level.AddComponent<Animator>().enabled = false;
			level.AddComponent<Level>();
			UmbrellaBird umbrella = Pickup<UmbrellaBird>("UmbrellaBird", scenePlay);
			umbrella.target = chick;
			umbrella.fruitBomb = bomb;
			umbrella.queenBee = queen;
			umbrella.level = level;
			umbrella.scoreUI = scoreUI;
			umbrella.levelUI = levelUI;
			UmbrellaFruitBomb umbrellaFruitBomb = Pickup<UmbrellaFruitBomb>("UmbrellaFruitBomb", scenePlay);
			umbrellaFruitBomb.target = bomb;
			// Filling here puts the pickup's remaining null fields under ScenePlay, before the
			// final pass would put them under the pickup itself.
			Fill(umbrellaFruitBomb, scenePlay);
			UmbrellaQueenBee umbrellaQueenBee = Pickup<UmbrellaQueenBee>("UmbrellaQueenBee", scenePlay);
			umbrellaQueenBee.target = queen;
			umbrellaQueenBee.queenBeeGoAway = Sprite("queenBeeGoAway", scenePlay, 1, 1, 0, 0, false);
			umbrellaQueenBee.queenBeeGoAway.AddComponent<AudioSource>();
			Fill(umbrellaQueenBee, scenePlay);

			SceneScore score = sceneScore.AddComponent<SceneScore>();
			score.foreground = foreground;
			score.UI = ui;
			score.sceneHome = sceneHome;
			score.score = Label("score", sceneScore);
			score.level = Label("level", sceneScore);
			score.chickSaved = Label("chickSaved", sceneScore);

			SceneSettings settings = sceneSettings.AddComponent<SceneSettings>();
			settings.foreground = foreground;
			settings.UI = ui;
			settings.sceneHome = sceneHome;

			// This pass runs last, so only fields that nothing above has set get placeholders,
			// each under the object that holds the script.
			foreach (GameObject root in Engine.roots.ToArray())
				Fill(root);
		}

		static void Fill(GameObject go)
		{
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
				Fill(script, go);
			// Placeholders just added by Fill(script, go) are among these children, so scripts on
			// them get filled too.
			List<GameObject> children = new List<GameObject>();
			foreach (Transform child in go.transform)
				children.Add(child.gameObject);
			foreach (GameObject child in children)
				Fill(child);
		}

		// Gives each field still empty a fresh object named after it, under the given parent:
		// inactive when the field is a bare object, active with the component otherwise.
		static void Fill(MonoBehaviour script, GameObject parent)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Fields already set are kept. A null field whose type is neither GameObject nor a
				// Component, such as a Sprite array, stays null.
				if (field.GetValue(script) != null)
					continue;
				if (field.FieldType == typeof(GameObject))
					field.SetValue(script, Obj(field.Name, parent, false));
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
					field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(Obj(field.Name, parent), null));
			}
		}

		static GameObject Obj(string name, GameObject parent, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent.transform);
			go.SetActive(active);
			return go;
		}

		static GameObject At(GameObject go, float x, float y)
		{
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}

		static GameObject Sprite(string name, GameObject parent, float width, float height, float x, float y, bool active = true)
		{
			GameObject go = At(Obj(name, parent, active), x, y);
			go.AddComponent<SpriteRenderer>().sprite = new Sprite(name, width, height);
			return go;
		}

		/// <summary>
		/// Names count from 1: Sprites("tree", 3, ...) gives tree1, tree2 and tree3.
		/// </summary>
		static Sprite[] Sprites(string name, int count, float width, float height)
		{
			Sprite[] sprites = new Sprite[count];
			for (int i = 0; i < count; i++)
				sprites[i] = new Sprite(name + (i + 1), width, height);
			return sprites;
		}

		static Text Label(string name, GameObject parent)
		{
			return Obj(name, parent).AddComponent<Text>();
		}

		static Trees Tree(string name, GameObject parent, float x)
		{
			// Trees.Start keeps speed 1.5 as its top speed and then sets speed to 0, so a tree
			// stands still until Play is called.
			Trees tree = Sprite(name, parent, 2, 3, x, -2.5f).AddComponent<Trees>();
			tree.sprites = Sprites("tree", 3, 2, 3);
			tree.speed = 1.5f;
			return tree;
		}

		/// <summary>
		/// The pool object is named after the field, and the field must be an ObjectPooler field of
		/// ObjectPoolerManager.
		/// </summary>
		static void Pool(ObjectPoolerManager pools, string field, GameObject prefab)
		{
			ObjectPooler pool = Obj(field, pools.gameObject).AddComponent<ObjectPooler>();
			pool.pooledObject = prefab;
			prefab.transform.SetParent(pool.transform);
			typeof(ObjectPoolerManager).GetField(field).SetValue(pools, pool);
		}

		/// <summary>
		/// Each pickup is an inactive 0.5-unit sprite at (-2, 0). Its Rigidbody2D moves it by its
		/// velocity each frame, but only while it is active.
		/// </summary>
		static T Pickup<T>(string name, GameObject scene) where T : Component, new()
		{
			GameObject go = Sprite(name, scene, 0.5f, 0.5f, -2, 0, false);
			go.AddComponent<Rigidbody2D>();
			return go.AddComponent<T>();
		}
	}
}
