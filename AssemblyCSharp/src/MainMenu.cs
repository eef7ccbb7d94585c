/*
 * Menu scene controller. It initializes ads, and on the first run only (no "alreadyLoaded" key) it
 * sets world 1 and unlocks Level1. It hides the lives display and unlocks levels 2 through 30 on
 * every start. Escape quits the application.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        Ads.initialize ();
        // Both branches write "alreadyLoaded". Only its absence triggers the first-run defaults.
        if (PlayerPrefs.HasKey("alreadyLoaded"))        {
			PlayerPrefs.SetInt("alreadyLoaded", 1);
			
        }else{
			PlayerPrefs.SetInt("alreadyLoaded", 1);
			PlayerPrefs.SetString("currentWorld", "world1");
			AssemblyCSharp.PlayersInfos.setLocked("Level1", false);
		}
		GameObject.Find ("Main Camera").GetComponent<MainCamera> ().hideLifes ();
		hackLevel ();
	}

	private void hackLevel(){
		// Together the two loops cover Level2 through Level30.
		for (int i = 2; i < 12; i++) {
				AssemblyCSharp.PlayersInfos.setLocked ("Level" + i, false);
		}
		for (int i = 12; i < 31; i++) {
			AssemblyCSharp.PlayersInfos.setLocked ("Level" + i, false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
