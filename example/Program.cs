/*
 * Runs the game without the Unity engine. With "createdata" it calls the eight data writers in
 * turn and exits. Otherwise it builds one scene through EngineHost.LoadScene and then runs one
 * command per line from standard input until input ends. Main reads and splits each line, Execute
 * dispatches it, and Show prints the scene; elapsed is the only state they share. The "run"
 * command is the only one that advances frames.
 */
using System;
using System.Globalization;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Does the engine's part, since Unity can't run here: runs the editor's data step, or builds a scene
/// and then takes the player's input and runs the frames, one command a line from standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0) {
			Console.Error.WriteLine("usage: createdata | MapScreen | ShopScreen | GamePlay <1..4>");
			return 1;
		}
		if (args[0] == "createdata") {
			ControlConfigGun.createDataGun();
			ControlConfigHeroes.createData();
			ControlConfigZombie.createData();
			ControlConfigCampaign.createData();
			ControlConfigAchivement.createData();
			ControlConfigDailyMission.createData();
			ControlConfigItemGame.createData();
			ControlConfigMecha.createDataMecha();
			Console.WriteLine("data written to Assets/MainCode/Resources/JSON");
			return 0;
		}
		Action build;
		switch (args[0]) {
		case "MapScreen": build = Scenes.BuildMapScreen; break;
		case "ShopScreen": build = Scenes.BuildShopScreen; break;
		case "GamePlay":
			// With no second argument the mission type defaults to 1. For example, "GamePlay 3"
			// builds BuildGamePlay(3), because the lambda captures the parsed value.
			int type = args.Length > 1 ? int.Parse(args[1]) : 1;
			build = () => Scenes.BuildGamePlay(type);
			break;
		default:
			Console.Error.WriteLine("unknown scene " + args[0]);
			return 1;
		}
		EngineHost.LoadScene(build);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// RemoveEmptyEntries drops the empty words that repeated spaces would create, so "run
			// 0.5" splits to ["run", "0.5"].
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			// A missing argument, such as "run" alone, throws IndexOutOfRangeException. The catch
			// turns this and parse failures into an "error:" line, so the loop keeps reading.
			try {
				Execute(w);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}

	/// <summary>
	/// The total of every "run" duration, in seconds. Show prints it, and nothing else changes it.
	/// </summary>
	static float elapsed;

	static float F(string s)
	{
		// The invariant culture makes "0.5" parse the same whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Execute(string[] w)
	{
		switch (w[0]) {
		case "run":
			EngineHost.Run(F(w[1]));
			elapsed += F(w[1]);
			break;
		case "send":
			GameObject target = GameObject.Find(w[1]);
			if (target == null)
				Console.WriteLine("no active object named " + w[1]);
			else if (w.Length > 3)
				target.SendMessage(w[2], int.Parse(w[3]));
			else
				target.SendMessage(w[2]);
			break;
		case "input":
			// Only these two names are treated as axes. Any other name is a button: "input Fire1
			// 1" presses it and "input Fire1 0" releases it.
			if (w[1] == "Horizontal" || w[1] == "Vertical")
				CFInput.SetAxis(w[1], F(w[2]));
			else
				CFInput.SetButton(w[1], F(w[2]) != 0);
			break;
		case "stick":
			bool off = w[1] == "off";
			// "stick off" gives a zero vector, so the axes below are reset along with releasing
			// each stick.
			Vector2 v = off ? Vector2.zero : new Vector2(F(w[1]), F(w[2]));
			foreach (GameObject go in EngineHost.Objects) {
				TouchStick stick = go.GetComponent<TouchStick>();
				if (stick == null)
					continue;
				if (off)
					stick.Release();
				else
					stick.SetVec(v);
			}
			// The CFInput axes are set as well, so code that reads them sees the same direction
			// the touch sticks were given.
			CFInput.SetAxis("Horizontal", v.x);
			CFInput.SetAxis("Vertical", v.y);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: run <s> | send <object> <method> [int] | input <axis|button> <value> | stick <x> <y> | stick off | show");
			break;
		}
	}

	/// <summary>The screen, as text: each active object with its position, text, sprite, animation and hp.</summary>
	static void Show()
	{
		foreach (GameObject go in EngineHost.Objects) {
			// activeInHierarchy also skips objects that are active themselves but sit under a
			// disabled parent, such as the contents of a closed popup.
			if (!go.activeInHierarchy)
				continue;
			Vector3 p = go.transform.position;
			// Coordinates print with at most two decimals: (300.456, 250) becomes "(300.46, 250)".
			string s = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", go.name, p.x, p.y);
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			if (text != null)
				s += " text=\"" + text.text + "\"";
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			if (sprite != null)
				s += " sprite=" + sprite.spriteName;
			SkeletonAnimation anim = go.GetComponent<SkeletonAnimation>();
			if (anim != null && anim.state != null)
				s += " anim=" + anim.state;
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying && !audio.mute)
				s += " playing=\"" + audio.clip.name + "\"";
			MotaVatThe body = go.GetComponent<MotaVatThe>();
			// A hp field is printed only for bodies with a positive maxHp.
			if (body != null && body.maxHp > 0)
				s += " hp=" + body.hp + "/" + body.maxHp;
			Console.WriteLine(s);
		}
		Console.WriteLine("time " + elapsed.ToString("0.##", CultureInfo.InvariantCulture) + " coins " + ConfigGame.getCoin() + " gems " + ConfigGame.getGem());
	}
}
