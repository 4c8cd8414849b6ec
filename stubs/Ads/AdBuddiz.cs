// Stand-in for the AdBuddiz plug-in: no ad server can be reached here, so the call is printed and
// nothing is shown.
using UnityEngine;

public static class AdBuddizBinding
{
	public static void ShowAd() => Engine.Print("AdBuddiz: ShowAd");
}
