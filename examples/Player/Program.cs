// The start: does the part of Unity's player that creates the menu and the scene scripts on the
// engine stand-in, then plays them from commands typed one a line (README lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// <summary>The scene's objects by name, in the order they were made.</summary>
	public static readonly Dictionary<string, GameObject> scena = new Dictionary<string, GameObject>();

	public static void Main(string[] args)
	{
		// An argument such as 800x600 gives width 800 and height 600; with no argument the screen
		// is 1024 by 768.
		string[] size = (args.Length > 0 ? args[0] : "1024x768").Split('x');
		Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
		CreateScene();
		string line;
		// Reading stops at the end of input or when Run returns false for quit, so the loop body
		// is empty.
		while((line = Console.ReadLine()) != null && Run(line))
		{
		}
		// Reached either way, so behaviours get OnApplicationQuit and PlayerPrefs are saved before
		// the program ends.
		EngineHost.Quit();
	}

	/// <summary>The menu, and the scene scripts on their objects: tagged objects before the optimizer's Awake.</summary>
	public static MerabiglieStart CreateScene()
	{
		// Emptied first so the table lists only this call's objects.
		scena.Clear();
		MerabiglieStart menu = Make("menu").AddComponent<MerabiglieStart>();
		foreach(string name in new[] { "animated1", "animated2" })
		{
			GameObject animated = Make(name);
			animated.AddComponent<Animation>();
			animated.AddComponent<Renderer>();
			animated.tag = "Animated";
		}
		GameObject optimizer = Make("optimizer");
		// Inactive, AddComponent skips Awake; SetActive(true) then runs Awake with
		// relatedAnimationTag already set and both Animated objects already made.
		optimizer.SetActive(false);
		optimizer.AddComponent<AnimationOptimizer>().relatedAnimationTag = "Animated";
		optimizer.SetActive(true);
		GameObject solo = Make("solo");
		solo.AddComponent<Animation>();
		solo.AddComponent<Renderer>();
		// This object is active, so Awake runs inside AddComponent with relatedAnimationTag at its
		// default.
		solo.AddComponent<AnimationOptimizer>();
		GameObject coin = Make("coin");
		coin.AddComponent<Renderer>();
		coin.AddComponent<MoneteRotate>();
		GameObject bonus = Make("bonus");
		bonus.AddComponent<Renderer>();
		bonus.AddComponent<BonusRotate>();
		GameObject magnet = Make("magnet");
		// The particle script's Awake runs inside AddComponent, before magnete is assigned; the
		// field is set before its Start on the next frame.
		Make("particles").AddComponent<AnimazioneParticellareMagnete>().magnete = magnet.transform;
		GameObject ball = Make("ball");
		// Kept inactive so BallControl gets no Awake, frames or messages until something calls
		// SetActive(true) on it.
		ball.SetActive(false);
		BallControl ballControl = ball.AddComponent<BallControl>();
		Make("effect").AddComponent<EffectCallback>().SetCallback(ballControl, "EffectDone");
		Make("gc").AddComponent<GarbageCollectManager>();
		return menu;
	}

	private static GameObject Make(string name)
	{
		return scena[name] = new GameObject(name);
	}

	/// <summary>Runs one command; false when it is quit.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0)
		{
			return true;
		}
		// The text after the command word, spaces kept, so a scanned text may contain spaces.
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch(w[0])
		{
			case "quit":
				return false;
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "wait":
				// Seconds become whole frames: at 1/30 s a frame, wait 0.5 runs 15 frames.
				Frames((int)Math.Round(Number(w[1]) / Time.deltaTime));
				break;
			case "click":
				Click(w);
				break;
			case "press":
			case "drag":
				// SetPointer reports a new press only when the pointer was up, so a drag while
				// held only moves it.
				EngineHost.SetPointer(Number(w[1]), Number(w[2]), true);
				Frames(1);
				break;
			case "release":
				// Keeps the last position: on a 768-high screen a pointer at GUI y 100 has
				// mousePosition.y 668, and 768 − 668 gives back 100.
				EngineHost.SetPointer(Input.mousePosition.x, Screen.height - Input.mousePosition.y, false);
				Frames(1);
				break;
			case "scan":
				if(!EasyCodeScanner.Scan(rest))
				{
					Console.WriteLine("the scanner is not open");
				}
				break;
			case "pause":
			case "resume":
				EngineHost.SendPause(w[0] == "pause");
				break;
			case "screen":
				EngineHost.LastRepaint.ForEach(d => Console.WriteLine(d));
				break;
			case "state":
				State();
				break;
			case "hide":
			case "show":
			case "stop":
			case "place":
			case "forcestop":
				if(w.Length > 1 && scena.ContainsKey(w[1]))
				{
					Change(scena[w[1]], w);
				}
				else
				{
					Console.WriteLine("no object " + w.ElementAtOrDefault(1));
				}
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
		return true;
	}

	private static void Change(GameObject target, string[] w)
	{
		if(w[0] == "stop")
		{
			target.GetComponent<ParticleSystem>()?.Stop();
		}
		else if(w[0] == "forcestop")
		{
			// Only the word on turns force stop on; any other or no third word turns it off.
			target.GetComponent<AnimationOptimizer>()?.SetForceStop(w.Length > 2 && w[2] == "on");
		}
		else if(w[0] == "place")
		{
			target.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
			// The angles are applied only when all three follow the position, eight words in all.
			if(w.Length > 7)
			{
				target.transform.rotation = Quaternion.Euler(Number(w[5]), Number(w[6]), Number(w[7]));
			}
		}
		else
		{
			// Reached by hide and show: every renderer at or below the object, inactive ones too,
			// becomes visible only for show.
			foreach(Renderer r in target.GetComponentsInChildren<Renderer>(true))
			{
				r.isVisible = w[0] == "show";
			}
		}
	}

	/// <summary>Presses and releases, a frame each, at a point or at the centre of a button on screen.</summary>
	private static void Click(string[] w)
	{
		float x, y;
		if(w.Length > 2)
		{
			x = Number(w[1]);
			y = Number(w[2]);
		}
		else
		{
			// The first button of the last repaint with that name whose centre is on screen; a
			// rect at 100, 200 sized 50 by 40 has its centre at 125, 220.
			Drawn button = EngineHost.LastRepaint.FirstOrDefault(d => d.kind == "button" && d.name == w.ElementAtOrDefault(1)
				&& d.rect.x + d.rect.width / 2 >= 0 && d.rect.x + d.rect.width / 2 < Screen.width
				&& d.rect.y + d.rect.height / 2 >= 0 && d.rect.y + d.rect.height / 2 < Screen.height);
			// Drawn is a struct, so with no match FirstOrDefault gives a default value whose name
			// is null.
			if(button.name == null)
			{
				Console.WriteLine("no button " + w.ElementAtOrDefault(1) + " on screen");
				return;
			}
			x = button.rect.x + button.rect.width / 2;
			y = button.rect.y + button.rect.height / 2;
		}
		// Press and release each take a frame, so the GUI sees MouseDown and MouseUp in separate
		// passes.
		EngineHost.SetPointer(x, y, true);
		Frames(1);
		EngineHost.SetPointer(x, y, false);
		Frames(1);
	}

	private static void State()
	{
		foreach(KeyValuePair<string, GameObject> o in scena)
		{
			Transform t = o.Value.transform;
			Vector3 r = t.rotation.eulerAngles;
			// exists uses the engine's equality, which reads a destroyed object as null.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} exists={1} active={2} position=({3:0.###},{4:0.###},{5:0.###}) rotation=({6:0.#},{7:0.#},{8:0.#}) playing={9}",
				o.Key, o.Value != null, o.Value.activeSelf, t.position.x, t.position.y, t.position.z, r.x, r.y, r.z, o.Value.animation != null && o.Value.animation.isPlaying));
		}
		Console.WriteLine("full garbage collections " + GC.CollectionCount(2));
	}

	private static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
		{
			EngineHost.Step();
		}
	}

	private static float Number(string text)
	{
		// Invariant culture, so 0.5 parses the same under every locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
