// Stand-in for the Unity Ads SDK (namespace UnityEngine.Advertisements): it shows no video. An ad is
// ready once the SDK is initialized; Show "plays" it and reports Finished, or Failed when it is not.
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
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log(isInitialized ? "Unity Ads: the video plays to its end" : "Unity Ads: not initialized");
			options.resultCallback(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
