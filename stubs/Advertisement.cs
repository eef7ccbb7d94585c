/*
 * Stand-in for the ad service (not the service): no ad is fetched or shown. Show writes one line
 * naming the zone and reports the video as watched to the end through the result callback.
 */
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static void Show (string zoneId, ShowOptions options) {
			Debug.Log ("ad shown in zone " + zoneId);
			options.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
