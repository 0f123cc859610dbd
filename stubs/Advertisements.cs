/*
 * Stand-in for the engine's ad service (UnityEngine.Advertisements): the placement is always
 * ready, and Show calls back at once with how the viewer watched the video.
 */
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
		// How the viewer watches the next video: Finished unless set otherwise.
		public static ShowResult viewerResult = ShowResult.Finished;

		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			options.resultCallback(viewerResult);
		}
	}
}
