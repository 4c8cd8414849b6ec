// Stand-in for the Chartboost Android plug-in (More Games page). No ad server can be reached here:
// each call is printed and nothing is shown; a cache request is reported failed and a shown page
// closed, on the next frame, as the plug-in's events arrive.
using System;
using UnityEngine;

public static class ChartboostAndroid
{
	public static void cacheMoreApps()
	{
		Engine.Print("Chartboost: cacheMoreApps");
		Engine.Later(ChartboostAndroidManager.FailToCache);
	}

	public static void showMoreApps()
	{
		Engine.Print("Chartboost: showMoreApps");
		Engine.Later(ChartboostAndroidManager.Finish);
	}
}

public static class ChartboostAndroidManager
{
	public static event Action<string> didFinishMoreAppsEvent;
	public static event Action didFailToCacheMoreAppsEvent;
	internal static void Finish() => didFinishMoreAppsEvent?.Invoke("closed");
	internal static void FailToCache() => didFailToCacheMoreAppsEvent?.Invoke();
}
