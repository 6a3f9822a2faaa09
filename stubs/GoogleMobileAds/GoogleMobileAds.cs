// Stand-in for the Google Mobile Ads plug-in (ad service, not available here): every load succeeds at once with a blank ad; no network.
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

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		public event EventHandler AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public bool IsVisible { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		/// <summary>
		/// Raises AdLoaded at once, with no network, and never raises AdFailedToLoad; the real
		/// plug-in loads in the background and may fail.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			if (AdLoaded != null) {
				AdLoaded(this, EventArgs.Empty);
			}
		}

		public void Show()
		{
			IsVisible = true;
		}

		public void Hide()
		{
			IsVisible = false;
		}

		public void Destroy()
		{
			IsVisible = false;
		}
	}

	public class InterstitialAd
	{
		public event EventHandler AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public bool IsShown { get; private set; }
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null) {
				AdLoaded(this, EventArgs.Empty);
			}
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			IsShown = loaded;
		}

		public void Destroy()
		{
			loaded = false;
			IsShown = false;
		}
	}
}
