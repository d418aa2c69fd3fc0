// Stands in for the Chartboost interstitial ads (ChartboostSDK; src/ChartboostSDK/Chartboost.cs
// holds its enums). An interstitial is there once cached and until shown; showing it writes
// "interstitial shown".
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) => cached.Add(location);
		public static bool hasInterstitial(CBLocation location) => cached.Contains(location);
		public static void showInterstitial(CBLocation location)
		{
			cached.Remove(location);
			UnityEngine.Engine.Print("interstitial shown");
		}
	}
}
