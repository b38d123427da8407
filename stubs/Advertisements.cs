// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown; the
// rewarded video is always ready and a shown one ends Finished. Not Unity's code.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed,Skipped,Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }
		public static void Show(string placementId,ShowOptions options)
		{
			Console.WriteLine("[ad "+placementId+" shown]");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
