// A plain stand-in for the AdMob ad plugin: no ad network, each call prints what an ad would do.
using System;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void LoadInterstitialAd(bool test) { Console.WriteLine("ad: interstitial loaded"); }
	public void ShowInterstitialAd() { Console.WriteLine("ad: interstitial shown"); }
	public void ShowBannerAd() { Console.WriteLine("ad: banner shown"); }
	public void DestroyBannerAd() { Console.WriteLine("ad: banner removed"); }
}
