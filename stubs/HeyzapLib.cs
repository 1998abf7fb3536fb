// Stand-in for HeyzapLib, the ads and leaderboards service's plug-in: each call writes one line
// saying what the service would receive or show.
using System;

public static class HeyzapLib
{
	public static void load(bool showInstallSplash, string appStoreId)
	{
		Console.WriteLine("HeyzapLib.load " + showInstallSplash + " " + appStoreId);
	}

	public static void showLeaderboards()
	{
		Console.WriteLine("HeyzapLib.showLeaderboards");
	}
}
