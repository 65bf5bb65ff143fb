// Stands in for Unity Ads, an ad service: every video is ready and is watched to the end, which is printed.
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
		public static bool IsReady() { return true; }

		public static void Show() { Debug.Log("Advertisement: video played"); }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Advertisement: " + placementId + " played");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
