// Stand-in for EasyCodeScanner, the camera code scanner's plug-in (a device): launchScanner opens it
// and writes a line; the host's part, Scan, hands it a read text while it is open.
using System;

public static class EasyCodeScanner
{
	public static event Action<string> OnScannerMessage;

	private static bool open;

	public static void Initialize()
	{
	}

	public static void launchScanner(bool showUI, string message, int symbols, bool forceLandscape)
	{
		open = true;
		Console.WriteLine("EasyCodeScanner.launchScanner " + message);
	}

	/// <summary>The host's part: the camera reads text. False when the scanner is not open.</summary>
	public static bool Scan(string text)
	{
		if(!open)
		{
			return false;
		}
		open = false;
		OnScannerMessage?.Invoke(text);
		return true;
	}
}
