// Stands in for the engine's ad service (UnityEngine.Advertisements). No ad is fetched: test mode
// always has a test ad, so a placement is ready once the service is initialized; showing one
// writes "ad shown: PLACEMENT" and reports it as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool IsReady(string placementId) => initialized;
		public static void Show() => Show("video", null);
		public static void Show(string placementId, ShowOptions options)
		{
			Engine.Print("ad shown: " + placementId);
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
