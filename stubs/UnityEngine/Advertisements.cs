// Stand-in for Unity Ads: an ad service, not rebuilt. It is never ready; a call to Show is reported.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady() => false;
		public static void Show() => Host.Report("ad: unity ads shown");
	}
}
