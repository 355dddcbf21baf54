using UnityEngine;
using Xunit;

// The engine is static: one test at a time, each from an empty scene and empty PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes as the example does and plays them through the engine's frame loop.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		AppCCloud.Items.TestReset(false);
		Scenes.Register();
	}

	protected static void Load(string scene, params (string key, int value)[] prefs)
	{
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		Engine.LoadScene(scene);
		Engine.Frame(Engine.FrameTime);
	}

	/// <summary>Danjon with the start sprite gone and the clock running.</summary>
	protected static void StartBattle(int stage, params (string key, int value)[] prefs)
	{
		PlayerPrefs.SetInt("MonsterStageSelect", stage);
		Load("Danjon", prefs);
		Tap("TouchSprite");
		Wait(2.1f);
	}

	protected static void Tap(string name) { Program.Run("tap", name); }
	protected static void Wait(float seconds) { Engine.Run(seconds); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	protected static bool Shown(string name) { return Find(name).GetComponent<UISprite>().enabled; }
	protected static Vector3 At(string name) { return Find(name).transform.localPosition; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	/// <summary>The live-unit count the battle keeps but never shows.</summary>
	protected static int ZombieCount()
	{
		return (int)typeof(DifMainScript).GetField("ZombieCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Get<DifMainScript>("Root"));
	}
}
