/*
 * Static helpers that count finished levels and, on every third one, reset the count and ask the
 * MainLevel object to show its next button. The ad callbacks show the same button, so it appears
 * whether an ad closes or fails. initialize must run first, since it sets the counter to zero and
 * the limit to three.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using AssemblyCSharp;

public class Ads : MonoBehaviour
{

	public static string gameID;
	public static string zoneID;
	public static bool disableTestMode;
	public static int nbPlayWithoutAds;
	public static int maxPlays;

	
	public static void initialize() {
		nbPlayWithoutAds = 0;
		maxPlays=3;
		gameID = "YOUR_UNITY_ADS_GAME_ID";
		if( string.IsNullOrEmpty( gameID ) )
			UnityEngine.Debug.LogError( "A valid game ID is required to initialize Unity Ads." );
		
		
	}


	public static void ShowEndLevelAd () {
		// With maxPlays at 3, the first two calls only count; the third resets the count to 0 and
		// shows the next button.
		nbPlayWithoutAds ++;

		if (nbPlayWithoutAds == maxPlays) {
			nbPlayWithoutAds = 0;
		
			GameObject.Find("MainLevel").GetComponent<MainLevel>().showNextButton();
			UnityEngine.Debug.Log("ShowEndLevelAd end");
		}
		


	}
	public static void didHideAd() {
		
		GameObject.Find("MainLevel").GetComponent<MainLevel>().showNextButton();
	}
	
	public static void didFailToShowAd(string error) {
		Debug.Log(error);
		GameObject.Find("MainLevel").GetComponent<MainLevel>().showNextButton();
	}
	
	public static void ShowAd( string zone = null )
	{
		bool toggle = true;
		
		if (toggle) {
			ShowAd_CondensedVersion ( zone );
		} else {
			ShowAd_ExpandedVersion ( zone );
		}
	}

	private static void ShowAd_CondensedVersion( string zone ) {
		Advertisement.Show ( zone, new ShowOptions { resultCallback = HandleShowResult } );
	}
	
	private static void ShowAd_ExpandedVersion( string zone ) {
	}
	
	private static void HandleShowResult( ShowResult result )	{
		if (result == ShowResult.Finished)
			GameObject.Find("VideoPanel").GetComponent<VideoPanel>().HandleVideoResult();
	}

	public static void proposeVideo() {
		ShowAd ("rewardedVideoZone");
	}

}
