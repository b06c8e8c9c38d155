// Stand-in for the maio video ad SDK for Unity (the static class Maio). Ads are not rebuilt and
// there is no network: Start makes the one zone ready at once, and Show plays the ad through its
// events as if it were watched to the end and closed.
using System;

public static class Maio
{
	public enum FailReason
	{
	}

	const string zoneId = "";
	static bool started;

	public static event Action OnInitialized;
	public static event Action<string, bool> OnChangedCanShow;
	public static event Action<string> OnStartAd;
	public static event Action<string, int, bool, string> OnFinishedAd;
#pragma warning disable CS0414	// never raised: no tap on an ad and no failure here
	public static event Action<string> OnClickedAd;
	public static event Action<string, FailReason> OnFailed;
#pragma warning restore CS0414
	public static event Action<string> OnClosedAd;

	public static void Start(string mediaId)
	{
		started = true;
		OnInitialized?.Invoke();
		OnChangedCanShow?.Invoke(zoneId, true);
	}

	public static bool CanShow()
	{
		return started;
	}

	public static void Show()
	{
		Console.WriteLine("[Maio] video ad shown");
		OnStartAd?.Invoke(zoneId);
		OnFinishedAd?.Invoke(zoneId, 0, false, "");
		OnClosedAd?.Invoke(zoneId);
	}

	// For a clean scene (PlayerLoop.Reset): not started, no handlers.
	internal static void Reset()
	{
		started = false;
		OnInitialized = null;
		OnChangedCanShow = null;
		OnStartAd = null;
		OnFinishedAd = null;
		OnClickedAd = null;
		OnFailed = null;
		OnClosedAd = null;
	}
}
