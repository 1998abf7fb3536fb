// Stand-in for FlurryAgent, the analytics service's plug-in: each call writes one line saying what
// the service would receive.
using System;

public class FlurryAgent
{
	public void onStartSession(string apiKey)
	{
		Console.WriteLine("FlurryAgent.onStartSession " + apiKey);
	}

	public void logEvent(string eventName)
	{
		Console.WriteLine("FlurryAgent.logEvent " + eventName);
	}

	public void onPageView()
	{
		Console.WriteLine("FlurryAgent.onPageView");
	}

	public void onEndSession()
	{
		Console.WriteLine("FlurryAgent.onEndSession");
	}
}
