// Stand-in for the AdMob plug-in: an ad service, not rebuilt. Each call is reported to the host; an
// interstitial is ready after loadInterstitial until it is shown.
using UnityEngine;

namespace admob
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		readonly string sizeName;
		AdSize(string name) { sizeName = name; }
		public override string ToString() => sizeName;
	}

	public static class AdPosition
	{
		public const int TOP_CENTER = 1;
		public const int BOTTOM_CENTER = 2;
	}

	public class Admob
	{
		static Admob instance;
		bool interstitialLoaded;

		public static Admob Instance() => instance ??= new Admob();

		public void initAdmob(string bannerId, string interstitialId) => Host.Report("ad: admob init " + bannerId + " " + interstitialId);

		public void showBannerRelative(AdSize size, int position, int marginY) =>
			Host.Report("ad: admob banner " + size + (position == AdPosition.TOP_CENTER ? " top" : " bottom"));

		public void removeBanner() => Host.Report("ad: admob banner removed");

		public void loadInterstitial()
		{
			interstitialLoaded = true;
			Host.Report("ad: admob interstitial loaded");
		}

		public bool isInterstitialReady() => interstitialLoaded;

		public void showInterstitial()
		{
			interstitialLoaded = false;
			Host.Report("ad: admob interstitial shown");
		}
	}
}
