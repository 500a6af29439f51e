// Stand-in for the ad SDK: no ads; each call prints one line.
using System;

public class Adunion4Unity
{
	public static readonly Adunion4Unity Instance = new Adunion4Unity();

	public void showInterstitialAd(string place)
	{
		Console.WriteLine("ad: interstitial " + place);
	}

	public void showBannerAd(int place)
	{
		Console.WriteLine("ad: banner " + place);
	}

	public void linkTo(string place)
	{
		Console.WriteLine("ad: link " + place);
	}

	public void closeBannerAd()
	{
		Console.WriteLine("ad: close banner");
	}

	public void destroy()
	{
		Console.WriteLine("ad: destroy");
	}
}
