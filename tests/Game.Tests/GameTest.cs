using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts over: a fresh scene at 1024x768, empty PlayerPrefs, and the stand-ins' lines caught.
/// Tests drive the game through the start's own commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		EngineHost.Reset();
		Resolution(1024, 768);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected string Output { get { return output.ToString(); } }

	protected static string Today { get { return DateTime.Now.ToString("yyyyMMdd"); } }

	/// <summary>IRClass sizes itself once; a new screen needs it to start over too.</summary>
	protected static void Resolution(int width, int height)
	{
		Screen.SetResolution(width, height, true);
		typeof(IRClass).GetField("IRInited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	protected static MerabiglieStart Home()
	{
		MerabiglieStart menu = Player.CreateScene();
		Run("wait 4");
		return menu;
	}

	/// <summary>Home, with the worlds' unlock state in force as on a date before the total unlock.</summary>
	protected static void HomeBeforeTotalUnlock()
	{
		Player.CreateScene();
		MerabiglieStart.SBLOCCO_TOTALE = false;
		Run("wait 4");
	}

	protected static void Run(params string[] commands)
	{
		foreach(string command in commands)
		{
			Player.Run(command);
		}
	}

	/// <summary>Whether the last repaint drew it with its centre on screen.</summary>
	protected static bool Shown(string name, float alpha = 1)
	{
		return EngineHost.LastRepaint.Any(d => d.name == name && d.alpha == alpha && d.rect.x + d.rect.width / 2 >= 0
			&& d.rect.x + d.rect.width / 2 < Screen.width && d.rect.y + d.rect.height / 2 >= 0 && d.rect.y + d.rect.height / 2 < Screen.height);
	}

	protected static int Count(string name)
	{
		return EngineHost.LastRepaint.Count(d => d.name == name);
	}

	protected static Drawn First(string name)
	{
		return EngineHost.LastRepaint.First(d => d.name == name);
	}

	/// <summary>The digits the bitmap font drew, in order.</summary>
	protected static string Digits()
	{
		return string.Concat(EngineHost.LastRepaint.Where(d => d.name.StartsWith("SD/InGameGUI/font_")).Select(d => d.name.Last()));
	}

	protected static void WorldScreen(string marble = "btnSceltaBiglia0")
	{
		Run("click btnGioca", "wait 2", "click " + marble, "wait 2");
	}
}
