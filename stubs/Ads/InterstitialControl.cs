// Stand-in for the interstitial ad plug-in: no ad server can be reached here, so the call is printed
// and nothing is shown.
using UnityEngine;

public static class InterstitialControl
{
	public static void ShowDoubleAd() => Engine.Print("InterstitialControl: ShowDoubleAd");
}
