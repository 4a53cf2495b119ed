// Stand-in for the AdMob plug-in: an ad service, not rebuilt; each call prints what the service would do.
using System;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { TOP }

	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool isTest) { Console.WriteLine("AdMob: load interstitial"); }
	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Console.WriteLine("AdMob: load banner " + type + " " + layout); }
	public void ShowBannerAd() { Console.WriteLine("AdMob: show banner"); }
	public void ShowInterstitialAd() { Console.WriteLine("AdMob: show interstitial"); }
}
