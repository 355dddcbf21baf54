// The four scenes the scripts load, built as the engine would load them from the game's scene files: the
// objects the scripts find by name, with their components. Art is left blank; sprites carry only a name.
using System;
using UnityEngine;

/// <summary>
/// Each name becomes a Main-scene button whose sprite and UIButtonMessage functionName are that
/// same name; many of them match public MainScript methods such as Shop, Zukan or LvUpYes.
/// </summary>
public static class Scenes
{
	public static readonly string[] MainHandlers = {
		"Camera", "Zukan", "Shop", "ShopMax", "ShopSpeed", "ShopLight", "ShopSyukaku", "aa", "GotoStageSelect", "GotoKaisetu",
		"ShowLvUpKakunin", "LvUpYes", "LvUpNo", "Kakin", "FeverCoin", "FeverYes", "FeverNo", "CoinTarinaiYes", "CoinTarinaiNo", "ShowGameFeat" };

	/// <summary>
	/// Fifteen monster names. Danjon makes a prefab of each and stores it in the DifMainScript
	/// field named after it plus Monster. The count also sets how many Zukan page buttons and
	/// monster buttons are built.
	/// </summary>
	public static readonly string[] Monsters = {
		"DifBlue", "DifOrange", "DifWhite", "DifSaru", "DifPattun", "DifPierot", "DifL", "DifKuneo",
		"DifBlack", "DifFranken", "DifHana", "DifHibiki", "DifKuchinashi", "DifSpone", "DifHoutai" };

	/// <summary>
	/// This is route point 0; each later route point lies Step units further along negative x, at
	/// the same height and depth.
	/// </summary>
	public static readonly Vector3 Spawn = new Vector3(17.88502f, 1.5f, -12.79464f);
	const float Step = 2f;

	/// <summary>
	/// Must run before Engine.LoadScene, which looks a builder up by name and has none until these
	/// four are registered.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Kaisetu", Kaisetu);
		Engine.RegisterScene("Main", MainScene);
		Engine.RegisterScene("StageSelect", StageSelect);
		Engine.RegisterScene("Danjon", Danjon);
	}

	/// <summary>
	/// The parent is set first because the parent setter keeps the world position; the
	/// localPosition set after it then places the object at x and y relative to that parent, with z
	/// always 0.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Sprite(string name, string spriteName, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject go = Obj(name, x, y, parent);
		go.AddComponent<UISprite>().spriteName = spriteName;
		return go;
	}

	static UILabel Label(string name, string text = "", Transform parent = null)
	{
		UILabel label = Obj(name, 0, 0, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GameObject Button(string name, string functionName, Transform parent = null)
	{
		GameObject go = Sprite(name, name, 0, 0, parent);
		go.AddComponent<UIButtonMessage>().functionName = functionName;
		return go;
	}

	/// <summary>
	/// Every scene builds its own FadeManager object, which MainScript reaches as a singleton when
	/// it changes scene.
	/// </summary>
	static void Fade()
	{
		Obj("FadeManager").AddComponent<FadeManager>();
	}

	static void Kaisetu()
	{
		Fade();
		GameObject page = Sprite("KaisetuSprite", "Kaisetu1");
		page.AddComponent<AudioSource>();
		page.AddComponent<KaisetuTouch>().Pi = new AudioClip("Pi");
	}

	static void MainScene()
	{
		Fade();
		GameObject root = Obj("GameObject");
		root.AddComponent<AudioSource>();
		// Start runs on the first frame after this whole build, so MainScript can find the camera
		// and labels wherever they are created below.
		root.AddComponent<MainScript>().Tap = new AudioClip("Tap");
		// MainScript.Camera saves this position in Start and switches between it and a point
		// offset by (0, -4, 5), here (0, 6, -5).
		Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 10, -10);
		foreach (string name in new[] { "GoldLabel", "CoinLabel", "MaxZpLabel", "SpeedZpLabel", "LightZpLabel", "SyukakuZpLabel" })
			Label(name);
		foreach (string name in new[] { "ShopPanel", "ZukanPanel", "StatusPanel", "LvUpKakunin", "FeverKakunin", "CoinTarinaiKakunin" })
			Sprite(name, name, 2000);
		// Made a child so the label moves with its panel.
		Label("ZukanLabel", "", GameObject.Find("ZukanPanel").transform);
		Label("LvUpLabel", "", GameObject.Find("LvUpKakunin").transform);
		foreach (string name in MainHandlers) Button(name, name);
		// One page button per monster, fifteen in all, each with the same function name ZukanNo1.
		for (int i = 1; i <= Monsters.Length; i++) Button("ZukanButton" + i, "ZukanNo1", GameObject.Find("ZukanPanel").transform);
		Transform tutorial = Obj("TutorialLabel").transform;
		tutorial.gameObject.AddComponent<UILabel>().text = "Tutorial";
		tutorial.gameObject.AddComponent<TutorialScript>();
		// The skip button is a child of the tutorial object, so destroying that object in
		// TutorialScript.Skip also removes the button.
		Button("SkipButton", "SkipButton", tutorial);
	}

	static void StageSelect()
	{
		Fade();
		Obj("GameObject").AddComponent<StageSelect>();
		for (int i = 1; i <= 35; i++)
		{
			Button("Stage" + i, "StageNo").AddComponent<UIButton>();
			Label("Label" + i);
		}
		Button("BackButton", "GotoMain");
		Sprite("StageSymbolSprite", "StageSymbol1");
		Sprite("Sprite1", "Page1", 0);
		Sprite("Sprite2", "Page2", 1500);
		Sprite("Sprite3", "Page3", -1500);
		Button("StageChange", "StageChange");
		Button("StageChangeDown", "StageChangeDown");
	}

	/// <summary>The route has as many points as DifMonsterScript walks for the stage.</summary>
	public static int RouteLength(int stage)
	{
		// Stages 1 to 10 give 17 points, 11 to 19 give 26, and 20 and up give 36; stage 0, read
		// when the key is unset, also gives 17.
		return stage > 19 ? 36 : stage > 10 ? 26 : 17;
	}

	public static Vector3 RoutePoint(int n)
	{
		// Point 1 is at x 15.88502, and on a 17-point route point 17 is at 17.88502 - 34 =
		// -16.11498.
		return Spawn - new Vector3(n * Step, 0, 0);
	}

	static void Danjon()
	{
		Fade();
		// An unset key reads 0, which builds the shortest route with one level-1 tower.
		int stage = PlayerPrefs.GetInt("MonsterStageSelect");
		// One life bar, kept out of the scene, is handed to every monster, the goal, the gate and
		// each tower.
		Transform lifeBar = Prefab("DifLife");
		lifeBar.gameObject.AddComponent<UISlider>();

		GameObject root = Obj("Root");
		root.AddComponent<AudioSource>();
		DifMainScript main = root.AddComponent<DifMainScript>();
		main.Kiran = new AudioClip("Kiran");
		main.Create = new AudioClip("Create");
		main.Tap = new AudioClip("Tap");
		main.Gameover = new AudioClip("Gameover");
		main.Clear = new AudioClip("Clear");
		main.FrickSpeed = 0.02f;
		main.UpDownSpeed = 0.02f;
		// The order fixes which effect each monster field gets below: index 0 is Magic, 1 Sword, 2
		// Cannon, 3 Balista.
		Transform[] effects = { Prefab("DarkCircle01_5sec"), Prefab("Slash09_Mesh"), Prefab("GroundFX_Fire01"), Prefab("HitEffect01") };
		foreach (string name in Monsters)
		{
			Transform monster = Prefab(name);
			monster.tag = "Player";
			DifMonsterScript script = monster.gameObject.AddComponent<DifMonsterScript>();
			script.DifLife = lifeBar;
			script.MagicEffect = effects[0];
			script.SwordEffect = effects[1];
			script.CannonEffect = effects[2];
			script.BalistaEffect = effects[3];
			script.Death = new AudioClip("Death");
			monster.gameObject.AddComponent<SphereCollider>().radius = 0.5f;
			monster.gameObject.AddComponent<Animation>();
			monster.gameObject.AddComponent<AudioSource>();
			// DifMainScript must declare a public field named, for example, DifBlueMonster for
			// each name; GetField gives null for a missing one, and SetValue then throws
			// NullReferenceException.
			typeof(DifMainScript).GetField(name + "Monster").SetValue(main, monster);
		}

		Obj("Panel");
		Obj("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 15, -10);
		Obj("UICamera").AddComponent<Camera>();

		// The stage's layout: the route from the spawn point to the goal, a gate before the goal and
		// towers beside the route, stronger on later stages.
		int length = RouteLength(stage);
		// Waypoints Root1 to RootN sit at route points 1 to N.
		for (int n = 1; n <= length; n++) Obj("Root" + n).transform.position = RoutePoint(n);
		GameObject goal = Obj("Goal");
		goal.tag = "Goal";
		goal.transform.position = RoutePoint(length);
		goal.AddComponent<AudioSource>();
		goal.AddComponent<SphereCollider>().radius = 1f;
		DifGoalScript goalScript = goal.AddComponent<DifGoalScript>();
		goalScript.DifLife = lifeBar;
		goalScript.Mon = new AudioClip("Mon");
		GameObject gate = Obj("Gate");
		gate.tag = "Gate";
		// The gate stands four points before the goal: on stage 1 it is at point 13 and the goal
		// at 17.
		gate.transform.position = RoutePoint(length - 4);
		gate.AddComponent<AudioSource>();
		gate.AddComponent<SphereCollider>().radius = 1f;
		DifGateScript gateScript = gate.AddComponent<DifGateScript>();
		gateScript.DifLife = lifeBar;
		gateScript.Mon = new AudioClip("Mon");
		string[] kinds = { "Balista", "Sword", "Cannon", "Magic" };
		// Stages up to 10 use level-1 towers, 11 to 25 level 2, and from 26 level 3.
		int level = stage > 25 ? 3 : stage > 10 ? 2 : 1;
		// One tower up to stage 4, then one more every five stages, capped at 4 from stage 15;
		// stage 7 gives 1 + 7 / 5 = 2 towers, a Balista and a Sword.
		for (int t = 0; t < Math.Min(4, 1 + stage / 5); t++)
		{
			Transform tower = Prefab(kinds[t] + level);
			tower.tag = kinds[t];
			tower.gameObject.AddComponent<SphereCollider>();
			tower.gameObject.AddComponent<AudioSource>();
			AttackScript attack = tower.gameObject.AddComponent<AttackScript>();
			attack.DifLife = lifeBar;
			attack.Yumi = new AudioClip("Yumi");
			attack.Bomb = new AudioClip("Bomb");
			attack.Swing = new AudioClip("Swing");
			attack.Magic = new AudioClip("Magic");
			attack.Mon = new AudioClip("Mon");
			// The prefab stays out of the scene and the clone enters it. Tower t stands at route
			// point 3, 6, 9 or 12, 2.5 units off the route on z, so every tower is before the
			// gate, which is at point 13 or later.
			UnityEngine.Object.Instantiate(tower, RoutePoint(3 + t * 3) + new Vector3(0, 0, 2.5f), Quaternion.identity);
		}

		Sprite("TouchSprite", "TouchSprite").AddComponent<DifTouchScript>();
		// These sprites start off to the side at x 2000 or above at y 1000.
		Sprite("StartSprite", "StartSprite", 2000);
		Sprite("SippaiSprite", "SippaiSprite", 0, 1000);
		Sprite("ClearSprite", "ClearSprite", 0, 1000);
		foreach (string name in new[] { "TimeBonus", "ClearBonus", "Goukei" })
			Label(name + "Label", "", Sprite(name + "Sprite", name + "Sprite", 2000).transform);
		Transform review = Sprite("ReviewSprite", "ReviewSprite", 0, 1000).transform;
		Button("ReviewYes", "ReviewYes", review);
		Button("ReviewNo", "ReviewNo", review);
		Transform tweet = Sprite("TwitterSprite", "TwitterSprite", 0, 1000).transform;
		Button("TwitterYes", "TwitterYes", tweet);
		Button("TwitterNo", "TwitterNo", tweet);
		Button("Twitter", "Twitter");
		Obj("TimeSlider").AddComponent<UISlider>();
		Label("TimeLabel", "3:00");
		Label("GoldLabel");
		for (int i = 1; i <= Monsters.Length; i++)
		{
			// Monster button i uses sprite Monster i and comes with its own progress bar,
			// background, foreground, label and scroll back; the three extra sprites start hidden.
			GameObject button = Sprite("Button" + i, "Monster" + i);
			button.AddComponent<AudioSource>();
			Selected selected = button.AddComponent<Selected>();
			selected.Tap = new AudioClip("Tap");
			selected.Reroad = new AudioClip("Reroad");
			Obj("Progress Bar" + i).AddComponent<UISlider>().sliderValue = 0;
			Sprite("Background" + i, "Background").GetComponent<UISprite>().enabled = false;
			Sprite("Foreground" + i, "Foreground").GetComponent<UISprite>().enabled = false;
			Label("Label" + i, "Monster" + i);
			Sprite("ScrollBack" + i, "ScrollBack").GetComponent<UISprite>().enabled = false;
		}
		Sprite("BackButton", "BackButton").AddComponent<DifGotoStageSelect>();
		Button("DifGotoStageSelect", "DifGotoStageSelect");
	}

	static Transform Prefab(string name)
	{
		return Engine.Prefab(name).transform;
	}
}
