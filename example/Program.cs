// The start: plays the engine player's part on the stand-ins in stubs/. It loads a scene (Main when none is
// named) and reads typed commands from standard input, running frames of 1/30 s of game time.
//   tap NAME      an NGUI click on that object
//   swipe DX      a one-finger touch that begins, moves DX pixels and ends
//   drag DX DY    the same, moving DX and DY
//   wait SECONDS  runs that much game time
//   look          prints the scene's widgets
// PlayerPrefs, the device's storage, are kept between runs in playerprefs.txt (KEY=VALUE lines).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.UseFile("playerprefs.txt");
		Scenes.Register();
		string scene = args.Length > 0 ? args[0] : "Main";
		if (!new[] { "Main", "Kaisetu", "StageSelect", "Danjon" }.Contains(scene))
		{
			Console.WriteLine(scene + " is not a scene: Main, Kaisetu, StageSelect or Danjon");
			return;
		}
		Engine.LoadScene(scene);
		Engine.Frame(Engine.FrameTime);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			try
			{
				Console.WriteLine("> " + line.Trim());
				Run(words[0], words.Length > 1 ? words[1] : string.Empty);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException)
			{
				Console.WriteLine(e.Message);
			}
		}
	}

	public static void Run(string command, string argument)
	{
		switch (command)
		{
			case "tap":
				GameObject target = GameObject.Find(argument);
				if (target == null) throw new ArgumentException("no object named " + argument);
				UICamera.Click(target);
				Engine.Frame(Engine.FrameTime);
				break;
			case "swipe":
				Touch(float.Parse(argument, CultureInfo.InvariantCulture), 0);
				break;
			case "drag":
				float[] d = argument.Split(' ').Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
				if (d.Length != 2) goto default;
				Touch(d[0], d[1]);
				break;
			case "wait":
				Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "look":
				Look();
				break;
			case "":
				break;
			default:
				throw new ArgumentException("commands: tap NAME, swipe DX, drag DX DY, wait SECONDS, look");
		}
	}

	// One finger from the middle of the screen: it begins, moves by (dx, dy) and ends, a frame each.
	public static void Touch(float dx, float dy)
	{
		Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
		Vector2 end = new Vector2(start.x + dx, start.y + dy);
		Input.touches = new[] { new UnityEngine.Touch { phase = TouchPhase.Began, position = start } };
		Engine.Frame(Engine.FrameTime);
		Input.touches = new[] { new UnityEngine.Touch { phase = TouchPhase.Moved, position = end, deltaPosition = new Vector2(dx, dy) } };
		Engine.Frame(Engine.FrameTime);
		Input.touches = new[] { new UnityEngine.Touch { phase = TouchPhase.Ended, position = end } };
		Engine.Frame(Engine.FrameTime);
		Input.touches = new UnityEngine.Touch[0];
	}

	static void Look()
	{
		GameObject camera = GameObject.Find("Main Camera");
		Console.WriteLine("scene " + Engine.LoadedScene + (camera != null ? ", camera at " + camera.transform.position : string.Empty));
		string taps = string.Empty;
		foreach (GameObject go in Engine.Live())
		{
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UISlider slider = go.GetComponent<UISlider>();
			UIButton button = go.GetComponent<UIButton>();
			Vector3 p = go.transform.localPosition;
			string where = p.x != 0 || p.y != 0 ? " at " + p : string.Empty;
			bool tappable = go.GetComponent<UIButtonMessage>() != null || go.GetComponent<Selected>() != null || go.GetComponent<DifTouchScript>() != null
				|| go.GetComponent<KaisetuTouch>() != null || go.GetComponent<DifGotoStageSelect>() != null;
			if (label != null && label.text != string.Empty) Console.WriteLine("  " + go.name + ": \"" + label.text + "\"" + (label.enabled ? "" : " (off)"));
			if (slider != null) Console.WriteLine("  " + go.name + " " + slider.sliderValue.ToString("0.00", CultureInfo.InvariantCulture) + where);
			if (tappable && where == string.Empty && (sprite == null || sprite.spriteName == go.name))
				taps += " " + go.name + (button != null && !button.isEnabled ? "(disabled)" : "");
			else if (sprite != null)
				Console.WriteLine("  " + go.name + " [" + sprite.spriteName + "]" + (sprite.enabled ? "" : " (off)") + where);
		}
		Console.WriteLine("  to tap:" + taps);
	}
}
