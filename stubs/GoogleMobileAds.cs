// Stand-in for Google's mobile ads SDK for Unity (GoogleMobileAds.Api), interstitial ads only.
// Ads are not rebuilt and there is no network: a loaded ad is "shown" as a line on standard output,
// and the user closes it at once.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// An ad is shown once.
		public void Show()
		{
			Console.WriteLine("[GoogleMobileAds] interstitial " + adUnitId + " shown");
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
