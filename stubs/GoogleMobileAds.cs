// Stand-in for the Google Mobile Ads (AdMob) SDK's banner: it loads and draws nothing, but keeps
// whether it is shown; the host's tap on a shown banner raises AdOpened, then AdClosing.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		internal static readonly List<BannerView> banners = new List<BannerView>();
		bool shown;

		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { banners.Add(this); }

		public void LoadAd(AdRequest request) { }
		public void Show() { shown = true; }
		public void Hide() { shown = false; }

		public void Destroy()
		{
			shown = false;
			banners.Remove(this);
		}

		// The user's tap on the banner that is shown; false when none is.
		public static bool Tap()
		{
			BannerView banner = banners.Find(b => b.shown);
			if (banner == null) return false;
			if (banner.AdOpened != null) banner.AdOpened(banner, EventArgs.Empty);
			if (banner.AdClosing != null) banner.AdClosing(banner, EventArgs.Empty);
			return true;
		}
	}
}
