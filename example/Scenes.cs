// The scenes Unity's editor would hold, built from the scripts, as a scene load makes them: objects
// with the project's scripts, each public field the scripts use set to a blank placeholder (an object
// named after its field, array elements after field and index; no art). GUITextures are parked off
// screen with a size, except what a scene shows at first, so that a tap hits one button.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Has no fields. Every builder makes new objects each time it is called, and the only shared value
/// is Step.
/// </summary>
public static class Scenes
{
	/// <summary>The fixed frame step, in seconds.</summary>
	public const float Step = 0.02f;

	/// <summary>Registers every scene, builds the managers that live across scenes, as a first scene
	/// that is never loaded again would hold them, then loads the Menu and runs the frames in which
	/// the scripts start and the settings and the menu's ad are read.</summary>
	public static void Start()
	{
		// Each scene name is bound to a builder that makes that scene's objects.
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("LevelSelection", LevelSelectionScene);
		Engine.RegisterScene("CharacterSelection", CharacterSelectionScene);
		// Loading needs nothing but its script, so its builder is written inline.
		Engine.RegisterScene("Loading", () => new GameObject("Loading").AddComponent<Loading_RS>());
		// Both levels go through Level. The flag is false for Forest_Final, which gets the forest
		// setup, and true for City_Theme, which gets the city setup.
		Engine.RegisterScene("Forest_Final", () => Level(false));
		Engine.RegisterScene("City_Theme", () => Level(true));
		Engine.Build(Managers);
		SceneManager.LoadScene("Menu");
		// Three steps of Step seconds run before Start returns, 0.06 s of game time in all.
		for (int i = 0; i < 3; i++)
		{
			Engine.Step(Step);
		}
	}

	/// <summary>
	/// All the persistent services share one GameObject, so GetComponent on any of them finds the
	/// others. PlayGameServicesHandler's Awake calls DontDestroyOnLoad on this object, which keeps
	/// every component here, and the offer button parented below, across scene loads.
	/// </summary>
	static void Managers()
	{
		var m = new GameObject("AdsManager");
		// Added first: Unity runs Awake inside AddComponent on an active object, so the saved data
		// is loaded before any component added after it wakes.
		m.AddComponent<PlayGameServicesHandler>();
		m.AddComponent<AdsManager>();
		m.AddComponent<FacebookHandler>();
		m.AddComponent<FirebaseAnalyticsHandler>();
		m.AddComponent<GPlusButtonHandler>();
		m.AddComponent<Purchaser>();
		m.AddComponent<AdmobHandler>();
		m.AddComponent<UnityVideoHandler>();
		m.AddComponent<VungleAdsHandler>();
		m.AddComponent<CaltaVoLibHandler>();
		m.AddComponent<BigCodeLibHandler>();
		m.AddComponent<SocialButtonEvents>();
		// Fill makes MoreGameButton a blank object. It gets a Button and is parented under the
		// managers so it survives scene loads with them.
		var offer = Fill(m.AddComponent<MoreGamesPopupHandler>()).MoreGameButton;
		offer.AddComponent<Button>();
		offer.transform.parent = m.transform;
	}

	static void Menu()
	{
		// MenuScript lives on the camera, and the MainCamera tag lets Camera.main return it.
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		var menu = cam.AddComponent<MenuScript>();
		menu.MyGameCam = cam;
		// One strip sits at x 20 and the other at 1.5. Both are beyond the 0 to 1 screen fractions
		// that GUITexture positions use, so their buttons stay off screen until the strips move.
		menu.PathnLevelObj = Strip("PathnLevelObj", 20f);
		menu.PathnLevelObj.AddComponent<LevelScroll>();
		// Ten buttons in a row at y 0.5 relative to the strip, with x running from 0.08 to 0.89
		// (0.08 + 0.09 × 9).
		menu.Btn_Levels = Buttons("Btn_Levels", 10, menu.PathnLevelObj, i => new Vector3(0.08f + 0.09f * i, 0.5f, 0));
		menu.PathnLevelObj2 = Strip("PathnLevelObj2", 1.5f);
		menu.PathnLevelObj2.AddComponent<LevelScroll2>();
		// Twenty-five buttons in a 5 × 5 grid, with column i % 5 and row i / 5. Button 7 is column
		// 2, row 1, at (0.49, 0.63), and rows step down by 0.12 from 0.75.
		menu.Btn_LevelsC = Buttons("Btn_LevelsC", 25, menu.PathnLevelObj2, i => new Vector3(0.15f + 0.17f * (i % 5), 0.75f - 0.12f * (i / 5), 0));
		menu.Sound_Button = new GameObject("Sound_Button", typeof(AudioSource));
		menu.DinoUnLock_String = new[] { "Share on Facebook to unlock", "Watch 5 videos to unlock", "Watch 7 videos to unlock", "Watch 10 videos to unlock" };
		// Fill runs after the fields set above, so it keeps them, then sizes these arrays by name
		// and fills every other empty public field. UnLockedTexture gets 25 entries and
		// UnLockedTexture_F 10, the same counts as Btn_LevelsC and Btn_Levels.
		Fill(menu, "DinoDetails", 5, "Dinosaurs", 5, "VideoBTNs", 6, "DinoUnLockTex", 4, "DinoUnLock_TexT", 4, "UnLockedTexture", 25, "UnLockedTexture_F", 10);
		At(menu.VideoBTNs[1], 0.3f, 0.15f);
		// VideoBTNs[1] has its own spot and 2 to 5 share one. All of 1 to 5 start inactive, while
		// index 0 stays active wherever Blank left it.
		for (int i = 1; i < 6; i++)
		{
			if (i > 1) At(menu.VideoBTNs[i], 0.43f, 0.15f);
			menu.VideoBTNs[i].gameObject.SetActive(false);
		}
		// At returns the component, so each button's colour is set to grey with alpha 0 in the
		// same statement.
		At(menu.Btn_UA_Dino, 0.85f, 0.6f).color = new Color(0.5f, 0.5f, 0.5f, 0f);
		At(menu.Btn_UA_Level, 0.85f, 0.05f).color = new Color(0.5f, 0.5f, 0.5f, 0f);
		At(menu._lockSymbol, 0.45f, 0.5f);
		At(menu.Btn_Yes, 0.4f, 0.4f);
		At(menu.Btn_No, 0.6f, 0.4f);
		// At position 0,0 each of these layers' 1280 × 800 inset starts at the screen's lower-left
		// pixel.
		foreach (var full in new[] { menu.BG_Layer, menu.BG_Layer1, menu.BlackPNG_Menu })
		{
			At(full, 0f, 0f).pixelInset = new Rect(0, 0, 1280, 800);
		}
		menu.BG_Layer.gameObject.AddComponent<GUISizeHandler>();
		// These start inactive. BlackPng is a component, so its GameObject is the one switched
		// off.
		foreach (var hidden in new GameObject[] { menu.Page_DinoPopUp, menu.BlackPng.gameObject, menu.CoinsToBuy })
		{
			hidden.SetActive(false);
		}
		foreach (var mg in new[] { menu.Btn_Mg, menu.Btn_Mg_Set, menu.Btn_Mg_SL, menu.Btn_Mg_SLC, menu.Btn_Mg_DS, menu.Btn_MG_ST, menu.Btn_MG_SM })
		{
			mg.gameObject.AddComponent<Btn_MGScript>();
		}

		// The day images and coin amounts are set before Fill, so Fill keeps all seven of each and
		// only adds the fields still empty. Amount i goes with day image i.
		var daily = new GameObject("DailyReward", typeof(AudioSource)).AddComponent<DailyReward>();
		daily.maincam = cam;
		daily.daytex = Enumerable.Range(0, 7).Select(i => new GameObject("daytex" + i, typeof(Image), typeof(Button)).GetComponent<Image>()).ToArray();
		daily.totalcoinsadded = new[] { 100, 200, 300, 400, 500, 750, 1000 };
		Fill(daily);
		// The day images are parented only after Fill, because thisobj does not exist until Fill
		// makes it.
		daily.menuobj.SetActive(false);
		foreach (var day in daily.daytex)
		{
			day.transform.parent = daily.thisobj.transform;
		}

		Fill(new GameObject("MenuAdHandler").AddComponent<MenuAdHandler>());
		Fill(new GameObject("SettingsPage").AddComponent<SettingsPage>());
		// The camera button sits at (0.93, 0.9). The four views get local x 0, 2, 4 and 6 at
		// height 1 and z -10.
		var cams = Fill(new GameObject("CamScript").AddComponent<CamScript>());
		At(cams.Btn_Cam, 0.93f, 0.9f);
		var views = new[] { cams.CamAtPos1, cams.CamAtPos2, cams.CamAtPos3, cams.CamAtPos4 };
		for (int i = 0; i < 4; i++)
		{
			views[i].transform.localPosition = new Vector3(i * 2f, 1f, -10f);
		}
	}

	static void LevelSelectionScene()
	{
		var levels = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		// Ten level buttons, each an Image with a Button. Fill then adds the rest of
		// LevelSelection's fields.
		levels.levelButtons = Enumerable.Range(0, 10).Select(i => new GameObject("levelButtons" + i, typeof(Image), typeof(Button)).GetComponent<Button>()).ToArray();
		Fill(levels);
	}

	static void CharacterSelectionScene()
	{
		var cs = new GameObject("CharacterSelection", typeof(AudioSource)).AddComponent<CharacterSelection>();
		// Each stat holder is a parent with ten children, named like characterholder_0 to
		// characterholder_9, as many as characternames has entries.
		cs.characterholder = Parent("characterholder", 10);
		cs.healthobj = Parent("healthobj", 10);
		cs.strengthobj = Parent("strengthobj", 10);
		cs.powerobj = Parent("powerobj", 10);
		cs.speedobj = Parent("speedobj", 10);
		cs.selectbutton = Parent("selectbutton", 3, typeof(Image));
		// GetComponentsInChildren returns the parent's own Transform first, so Skip(1) puts a Text
		// on the three children only.
		foreach (Transform label in cs.selectbutton.GetComponentsInChildren<Transform>().Skip(1)) label.gameObject.AddComponent<Text>();
		cs.buys = Enumerable.Range(0, 4).Select(i => new GameObject("buys" + i, typeof(Image), typeof(Button))).ToArray();
		cs.characternames = new[] { "T Rex", "Raptor", "Velociraptor", "Iguanadon", "Pterodactyl", "Scorpians", "T Rex 2", "Godzilla", "Gorrila", "Dragon" };
		// details gets ten entries. Fill also creates shopanel, nomoney and discountobj, which the
		// lines after it need.
		Fill(cs, "details", 10);
		Fill(cs.shopanel.AddComponent<Shop>());
		foreach (var hidden in new[] { cs.nomoney, cs.discountobj })
		{
			hidden.SetActive(false);
		}
	}

	/// <summary>A forest or city level.</summary>
	static void Level(bool city)
	{
		// GameHandler's tasks, AI prefabs, spawn points, timer, panels and player are set before
		// Fill(gh), so Fill only adds what is still left.
		var gh = new GameObject("GameHandler", typeof(AudioSource)).AddComponent<GameHandler>();
		gh.tasks = new[]
		{
			new Task { animalMode = true },
			new Task { dinoMode = true },
			new Task { drinkWater = true },
			new Task { surviveTime = 60f },
			new Task { animalMode = true, dinoMode = true },
			new Task { animalMode = true, drinkWater = true },
			new Task { dinoMode = true, drinkWater = true },
			new Task { surviveTime = 90f },
			new Task { animalMode = true },
			new Task { dinoMode = true },
		};
		var dinos = new[] { "Prasaaurolophs", "Ankylosaurus", "Stegosaurus", "Apatosaurus" };
		var animals = new[] { "Stag", "Zebra", "Sheep", "Bear", "Cow" };
		// The dinos cycle through four names by i % 4: slot 5 is Ankylosaurus and slot 8 is
		// Prasaaurolophs.
		gh.aidino = Enumerable.Range(0, 10).Select(i => Engine.Prefab(Creature(dinos[i % 4]))).ToArray();
		// Only slots 0 to 4 take names from the list. Slots 5 to 9 are named aianimals5 to
		// aianimals9.
		gh.aianimals = Enumerable.Range(0, 10).Select(i => Engine.Prefab(Creature(i < 5 ? animals[i] : "aianimals" + i))).ToArray();
		gh.aiposholder = new GameObject("aiposholder");
		// Fifty spawn points in a 10 × 5 grid, 12 units apart. x = (i % 10) × 12 − 54 spans −54 to
		// 54, and z = (i / 10) × 12 − 12 spans −12 to 36. Spawn 23 sits at (−18, 0, 12).
		// GetChild(i) is the point just added, because children keep the order they were parented
		// in.
		for (int i = 0; i < 50; i++)
		{
			new GameObject("spawn" + i).transform.parent = gh.aiposholder.transform;
			gh.aiposholder.transform.GetChild(i).localPosition = new Vector3(i % 10 * 12f - 54f, 0, i / 10 * 12f - 12f);
		}
		// The timer text hangs under an inactive timer object, so it stays hidden until that
		// parent is activated.
		gh.timertext = new GameObject("timertext", typeof(Text)).GetComponent<Text>();
		gh.timertext.transform.parent = new GameObject("timer").transform;
		gh.timertext.transform.parent.gameObject.SetActive(false);
		gh.soundobj = new GameObject("soundobj", typeof(Image));
		gh.canims = Enumerable.Range(0, 3).Select(i => new GameObject("canims" + i, typeof(Button))).ToArray();
		gh.completeobj = new GameObject("completeobj");
		gh.completeobj.SetActive(false);
		Fill(gh.completeobj.AddComponent<LevelWin_Page>());
		var player = gh.player = new GameObject("Player", typeof(Rigidbody), typeof(Collider)) { tag = "Dinos" };
		// Fill runs after player and the fields above are set. It sizes helps to 3, lcobjs to 11
		// and lfobjs to 3, and creates startpos, shopanel, failobj and lifeobj, which the lines
		// below use.
		Fill(gh, "helps", 3, "lcobjs", 11, "lfobjs", 3);
		// Of the three help panels, only helps[0] stays active.
		foreach (var hidden in new[] { gh.failobj, gh.lifeobj, gh.shopanel, gh.helps[1], gh.helps[2] })
		{
			hidden.SetActive(false);
		}
		Fill(gh.shopanel.AddComponent<Shop>());
		new GameObject("healthbar", typeof(Image));
		Fill(new GameObject("sound").AddComponent<SoundsHandler>(), "audios", 2, "bgsoundssound", 6);
		Fill(new GameObject("PlayArea").AddComponent<PlayArea>());
		var timer = new GameObject("GameTimerHandler").AddComponent<GameTimerHandler>();
		// Water is a trigger collider on layer 4, placed at z 30.
		var water = new GameObject("Water", typeof(Collider)) { layer = 4 };
		water.GetComponent<Collider>().isTrigger = true;
		water.transform.position = new Vector3(0, 0, 30f);

		var jaw = new GameObject("jaw");
		// The city gets one model, active at once. The forest gets ten, all inactive, which
		// DinoCtrl_F receives as MyDino. Every model is tagged Dino, while the player is tagged
		// Dinos.
		var models = Enumerable.Range(0, city ? 1 : 10).Select(i => new GameObject("MyDino" + i, typeof(Animator), typeof(Animation), typeof(Collider)) { tag = "Dino" }).ToArray();
		foreach (var model in models)
		{
			model.transform.parent = player.transform;
			model.SetActive(city);
			Fill(model.AddComponent<Common>());
			model.AddComponent<CommonPlayer>().jaw = jaw;
		}
		// The player gets its own Common, CommonPlayer and Player besides the models' copies.
		// Every CommonPlayer, the player's included, points at the same jaw.
		Fill(player.AddComponent<Common>());
		jaw.transform.parent = player.transform;
		Fill(player.AddComponent<CommonPlayer>()).jaw = jaw;
		var p = Fill(player.AddComponent<Player>());
		// Fill made these two buttons. They get a Button and start hidden.
		foreach (var button in new[] { p.eatbutton, p.drinkbutton })
		{
			button.AddComponent<Button>();
			button.SetActive(false);
		}
		// The city setup ends here with a 120-second level timer; everything below is forest only.
		if (city)
		{
			// startpos comes from Fill(gh). DinoController.MakeIdle moves the player back to it.
			player.AddComponent<DinoController>().startpos = gh.startpos;
			Fill(new GameObject("CityTaskScript").AddComponent<CityTaskScript>());
			Fill(player.AddComponent<DinoCollider>());
			timer.mf_LevelCompleteTimer = 120f;
			return;
		}
		var ctrl = player.AddComponent<DinoCtrl_F>();
		ctrl.MyDino = models;
		ctrl.startpos = gh.startpos;
		ctrl.Sound_FootStep = new GameObject("Sound_FootStep", typeof(AudioSource));
		ctrl.Sound_FootStep.GetComponent<AudioSource>().clip = new AudioClip { name = "footstep", length = 0.4f };
		Fill(player.AddComponent<DinoCollider_F>());
		// Three trees built as creatures, at x −20, 0 and 20 and z 40.
		for (int i = 0; i < 3; i++)
		{
			Creature("Tree").transform.position = new Vector3(i * 20f - 20f, 0, 40f);
		}
		var tasks = new GameObject("ForestTaskScript").AddComponent<ForestTaskScript>();
		// Seven task cards, each an Image with a RectTransform and one child that gets a Text. All
		// start hidden.
		tasks.tasks = Enumerable.Range(0, 7).Select(i => Parent("tasks" + i, 1, typeof(Image), typeof(RectTransform))).ToArray();
		foreach (var card in tasks.tasks)
		{
			card.transform.GetChild(0).gameObject.AddComponent<Text>();
			card.SetActive(false);
		}
		Fill(tasks, "taskimg", 10);
		new GameObject("PlayaArea_F").AddComponent<PlayaArea_F>();

		// Four path points at height 5 on the corners of a 20 × 20 square, in x,z order (0,0),
		// (20,0), (0,20), (20,20).
		var path = Parent("PathParent", 4);
		for (int i = 0; i < 4; i++)
		{
			path.transform.GetChild(i).position = new Vector3(i % 2 * 20f, 5f, i / 2 * 20f);
		}
		var bird = new GameObject("CharMovement").AddComponent<CharMovement>();
		bird.PathParent = path;
		// Path1 is four null slots, so Fill keeps its length and puts a blank Transform in each,
		// named Path10 to Path13 (field name plus index).
		bird.Path1 = new Transform[4];
		bird.TimeToTravel = 8f;
		bird.Loop = true;
		Fill(bird);
		// Animal1 is the roaming object itself, moving at speed 2 with DistanceToFind 30.
		var stag = new GameObject("RoamAnim1", typeof(Animation)).AddComponent<RoamAnim1>();
		stag.transform.position = new Vector3(15f, 0, 15f);
		stag.Animal1 = stag.gameObject;
		stag.Animal1Speed = 2f;
		stag.DistanceToFind = 30;
		new GameObject("FPSHUD", typeof(GUIText)).AddComponent<FPSHUD>();
		// The parent has a MeshFilter and each of its two children gets one. Every filter gets its
		// own new mesh named after its object, so there are three: "ExampleClass mesh",
		// "ExampleClass_0 mesh" and "ExampleClass_1 mesh". ExampleClass is added only after the
		// meshes exist.
		var rocks = Parent("ExampleClass", 2, typeof(MeshFilter), typeof(MeshRenderer));
		foreach (var filter in rocks.GetComponentsInChildren<Transform>().Select(t => t.GetComponent<MeshFilter>() ?? t.gameObject.AddComponent<MeshFilter>()))
		{
			filter.sharedMesh = new Mesh { name = filter.name + " mesh" };
		}
		rocks.AddComponent<ExampleClass>();
	}

	/// <summary>A creature: tagged AI, with its behaviour (standing), body and a model as first child.</summary>
	static GameObject Creature(string name)
	{
		var ai = new GameObject(name, typeof(Animator), typeof(Rigidbody), typeof(Collider), typeof(UnityEngine.AI.NavMeshAgent)) { tag = "AI" };
		new GameObject("model").transform.parent = ai.transform;
		Fill(ai.AddComponent<Common>());
		// colliders holds just the creature's own Collider.
		ai.AddComponent<AIBehaviour>().colliders = new[] { ai.GetComponent<Collider>() };
		return ai;
	}

	/// <summary>Sets each public field of the script that is still empty to a blank placeholder;
	/// lengths give array sizes as field name, length pairs.</summary>
	public static T Fill<T>(T script, params object[] lengths) where T : Component
	{
		// Entries are read in pairs, so a trailing odd entry is ignored, and a name that matches
		// no array field is never used. A pair of the wrong types throws InvalidCastException.
		var sizes = new Dictionary<string, int>();
		for (int i = 0; i + 1 < lengths.Length; i += 2) sizes[(string)lengths[i]] = (int)lengths[i + 1];
		// Only public instance fields are visited. Fields that are not arrays are set only when
		// null; value-type fields never are, so they keep their values, and an empty string or
		// list already set is kept.
		foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(script);
			// Each one-dimensional array is rebuilt at the given size, or else its old length. Old
			// non-null elements are kept and the gaps are filled with blanks named field plus
			// index. A smaller size drops the tail. For example, an empty VideoBTNs with size 6
			// becomes VideoBTNs0 to VideoBTNs5.
			if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1)
			{
				var old = v as Array ?? Array.CreateInstance(f.FieldType.GetElementType(), 0);
				var a = Array.CreateInstance(f.FieldType.GetElementType(), sizes.TryGetValue(f.Name, out int n) ? n : old.Length);
				for (int i = 0; i < a.Length; i++) a.SetValue((i < old.Length ? old.GetValue(i) : null) ?? Blank(f.FieldType.GetElementType(), f.Name + i), i);
				f.SetValue(script, a);
			}
			else if (v == null) f.SetValue(script, Blank(f.FieldType, f.Name));
		}
		return script;
	}

	/// <summary>
	/// Builds a placeholder by type: a new object named after the field, its Transform, or a new
	/// component on it; a 64 × 64 texture for any Texture type, or a sprite over one; a named clip;
	/// an empty string or list; a default value; otherwise null.
	/// </summary>
	static object Blank(Type type, string name)
	{
		if (type == typeof(GameObject)) return new GameObject(name);
		if (type == typeof(Transform)) return new GameObject(name).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			var c = new GameObject(name).AddComponent(type);
			// A blank GUITexture is parked at (−2, −2), outside the screen, with an 80 × 50 inset
			// centred on that point, so it takes no taps.
			if (c is GUITexture gui) At(gui, -2f, -2f).pixelInset = new Rect(-40, -25, 80, 50);
			return c;
		}
		if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(64, 64) { name = name };
		if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(64, 64) { name = name }, new Rect(0, 0, 64, 64), Vector2.zero);
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(string)) return "";
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
		return type.IsValueType ? Activator.CreateInstance(type) : null;
	}

	/// <summary>
	/// Sets the world position; for a GUITexture, x and y are screen fractions. Returning the
	/// component lets the caller set more on it in one expression.
	/// </summary>
	static T At<T>(T c, float x, float y) where T : Component
	{
		c.transform.position = new Vector3(x, y, 0);
		return c;
	}

	/// <summary>
	/// The children are named name_0, name_1 and so on, in order. The components go on the parent
	/// only.
	/// </summary>
	static GameObject Parent(string name, int children, params Type[] components)
	{
		var parent = new GameObject(name, components);
		for (int i = 0; i < children; i++) new GameObject(name + "_" + i).transform.parent = parent.transform;
		return parent;
	}

	/// <summary>A strip of level buttons, parked sideways at x until its screen slides it in.</summary>
	static GameObject Strip(string name, float x)
	{
		var strip = new GameObject(name);
		strip.transform.localPosition = new Vector3(x, 0, 0);
		return strip;
	}

	/// <summary>
	/// Each button is a GUITexture whose 80 × 50 inset starts at (−40, −25), so the button is
	/// centred on its position. at gives that position relative to the strip for index i.
	/// </summary>
	static GameObject[] Buttons(string name, int count, GameObject strip, Func<int, Vector3> at)
	{
		var buttons = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			buttons[i] = new GameObject(name + i, typeof(GUITexture));
			buttons[i].GetComponent<GUITexture>().pixelInset = new Rect(-40, -25, 80, 50);
			buttons[i].transform.parent = strip.transform;
			buttons[i].transform.localPosition = at(i);
		}
		return buttons;
	}
}
