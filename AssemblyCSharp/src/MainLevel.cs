/*
 * Runs a single level. Start either shows the out-of-lives screen and skips gameplay setup, or
 * resets the static flags and collects the level's goals, UFOs and lasers. levelComplete records
 * the result, then runs EndLevel, which reveals the win text, the effects and the stars before the
 * Next button. gameOver and Pause share the overlay helpers, which show or hide UI by moving and
 * animating named scene objects. The static flags are shared with Pause and PlayersInfos.
 */
using UnityEngine;
using System.Collections;

public class MainLevel : MonoBehaviour {
	/// <summary>
	/// These three arrays are refilled by Start only in the branch with lives left.
	/// </summary>
	public Goal[] goals;
	public ufo[] ufos;
	public laser[] lasers;
	public static bool isLevelComplete; //check if the level is already completed
	/// <summary>
	/// Set by reloadLevel before the scene reloads. Start then marks the ball started and shows the
	/// countdown.
	/// </summary>
	public static bool isReloaded;
	public static bool bestScoreIsBeaten;
	public static bool isGameOver;
	public static bool isPaused;
	/// <summary>
	/// True when Start found no lives and showed the ad screen instead.
	/// </summary>
	public static bool wasReloadLife;
	private Life lifesManager;
	public AudioClip yeepee;
	public AudioClip crowd;
	public AudioClip awww;

	// Use this for initialization
	void Start () {
		lifesManager = GameObject.Find("Lifes").GetComponent<Life>();

		wasReloadLife = false;
		GameObject camera = GameObject.Find ("Main Camera");
		// The persistent camera may still sit at a world position from level select, for example
		// (0, 12.8), so it is returned to the origin with its Animator off.
		if (camera.transform.position.y != 0 || camera.transform.position.x != 0) {
			camera.GetComponent<Animator> ().enabled = false;
			camera.transform.position = new Vector3 (0, 0, -10);
		}

		if (lifesManager.getLifes () == 0) {

			showAdAndHomeButton ();
			wasReloadLife = true;

		} else {
		
			
			isPaused = false;
			bestScoreIsBeaten = false;
			isGameOver = false;
			goals = FindObjectsOfType<Goal>();
			ufos = FindObjectsOfType<ufo>();
			lasers = FindObjectsOfType<laser>();
			isLevelComplete = false;
			string levelName = Application.loadedLevelName;
			Debug.Log(levelName);
			GameObject.Find("BestTimer").GetComponent<TextMesh>().text = AssemblyCSharp.PlayersInfos.getBestTime(levelName);
			if(isReloaded){
				GameObject.Find("Ball").GetComponent<Ball>().isStarted = true;
				GameObject.Find("root_CountDown").transform.Find("CountDown").gameObject.SetActive(true);
			}
		}



	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			GameObject.Find("pauseButton").GetComponent<Pause>().pauseGame();
        }
	}

	public void gameOver(){
		Timer.Stop();
		foreach (Goal g in goals) {
			Animator animator = g.GetComponent<Animator>();
			if(animator != null)
			animator.enabled = false;
		}
		foreach(laser l in lasers){
			l.isActivated = false;
		}


		// Must be set before pauseGame so that the overlay reads "Try again" instead of "Paused".
		// pauseGame acts only while Pause.isStarted is true and its click guard is clear.
		isGameOver = true;
		GameObject.Find ("pauseButton").GetComponent<Pause> ().pauseGame ();

		GetComponent<AudioSource>().clip = awww;
		if(MusicControl.isSoundEnabled)
			GetComponent<AudioSource>().Play();

	}

	public static void showAdAndHomeButton(){
		GameObject youWin = GameObject.Find ("root_YouWinText");
		youWin.transform.Find ("YouLooseText").GetComponent<TextMesh> ().text = "No more life !";
		youWin.transform.Find ("YouLooseText").gameObject.SetActive (true);
		
		GameObject videoButton = GameObject.Find ("Video_button");
		videoButton.transform.position = new Vector3(0, -1, -1);
		// The FB button is moved on-screen only if the player hasn't liked yet.
		if (!AssemblyCSharp.PlayersInfos.hasLikedFB ()) {
			GameObject FBbutton = GameObject.Find ("FB_button");
			FBbutton.transform.position = new Vector3(0, 1.93f, -1);
		}
		videoButton.GetComponent<Animator>().Play("infoLevel");
		
		
		showFondBleuAndHome ();
	}
	
	/// <summary>
	/// Shared by both overlays: plays the background animation and brings the Home button
	/// on-screen.
	/// </summary>
	public static void showFondBleuAndHome(){
		
		GameObject fond_bleu = GameObject.Find ("fond_bleu");
		fond_bleu.GetComponent<Animator>().Play("fond_bleu");
		GameObject home_button = GameObject.Find ("Home_button");
		home_button.transform.position = new Vector3(0, -3.91f, -1);
		home_button.GetComponent<Animator>().Play("infoLevel");
	}


	public static void showRestartAndHomeButton() {
		GameObject youWin = GameObject.Find ("root_YouWinText");
		if (isGameOver) {
			youWin.transform.Find ("YouLooseText").GetComponent<TextMesh> ().text = "Try again";
		} else {
			youWin.transform.Find ("YouLooseText").GetComponent<TextMesh> ().text = "Paused";
		}
		youWin.transform.Find ("YouLooseText").gameObject.SetActive (true);

		GameObject restartButton = GameObject.Find ("Restart_button");
		restartButton.transform.position = new Vector3(0, -1, -1);
		restartButton.GetComponent<Animator> ().Play ("infoLevel");
	
		showFondBleuAndHome ();
	}

	public static void hideAdAndHomeButton(){
		GameObject.Find ("root_YouWinText").transform.Find ("YouLooseText").gameObject.SetActive(false);

		GameObject fond_bleu = GameObject.Find ("fond_bleu");
		fond_bleu.GetComponent<Animator>().Play("fond_bleu_up");
		GameObject videoButton = GameObject.Find ("Video_button");
		videoButton.GetComponent<Animator>().Play("hide");
		GameObject home_button = GameObject.Find ("Home_button");
		home_button.GetComponent<Animator>().Play("hide");
	}

	public static void hideRestartAndHomeButton(){
		GameObject.Find ("root_YouWinText").transform.Find ("YouLooseText").gameObject.SetActive(false);
		
		GameObject fond_bleu = GameObject.Find ("fond_bleu");
		fond_bleu.GetComponent<Animator>().Play("fond_bleu_up");
		GameObject restartButton = GameObject.Find ("Restart_button");
		restartButton.GetComponent<Animator>().Play("hide");
		GameObject home_button = GameObject.Find ("Home_button");
		home_button.GetComponent<Animator>().Play("hide");
	}
	
	public void levelComplete(){

		// The scene name must be "Level" followed by an integer, or int.Parse throws. For example,
		// "Level7" gives "7", which unlocks "Level8".
		AssemblyCSharp.PlayersInfos.setLocked("Level" + (int.Parse(Application.loadedLevelName.Substring(5)) + 1), false);

		foreach(ufo u in ufos){
			u.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
		foreach(laser l in lasers){
			l.isActivated = false;
		}

		// The timer stops before the best time and stars are recorded, so both use the final time.
		// bestScoreRecord runs before EndLevel because EndLevel reads bestScoreIsBeaten.
		Timer.Stop();
		Pause.isStarted = false;
		GameObject.Find("Timer").GetComponent<Animator>().Play("Stop");
		GameObject.Find ("Ball").GetComponent<Collider2D> ().enabled = false;
		bestScoreRecord ();
		AssemblyCSharp.PlayersInfos.saveStarsNumbers();
		StartCoroutine ("EndLevel");
	}

	public IEnumerator EndLevel(){
		yield return new WaitForSeconds(1f);
		GameObject youWin = GameObject.Find ("root_YouWinText");
		GameObject fond = GameObject.Find ("fond_bleu");
		fond.GetComponent<Animator> ().Play ("fond_bleu");

	
	
		// The crowd clip replaces the current clip only on a new record. Otherwise the
		// AudioSource's existing clip plays.
		if(bestScoreIsBeaten){
			GetComponent<AudioSource>().clip = crowd;
		}
		if(MusicControl.isSoundEnabled)
			GetComponent<AudioSource>().Play();
		if(bestScoreIsBeaten){
			youWin.transform.Find("BestScoreText").gameObject.SetActive(true);
			youWin.transform.Find("particle").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			youWin.transform.Find("particle (1)").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			youWin.transform.Find("particle (2)").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			youWin.transform.Find("particle (3)").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);

		}else{
			youWin.transform.Find ("YouWinText").gameObject.SetActive (true);
			yield return new WaitForSeconds(0.2f);
		}
		// Star objects appear one after another, 0.2 s apart. For example, 2 stars shows
		// "starEndLevel" and "starEndLevel (1)".
		int stars = AssemblyCSharp.PlayersInfos.calculateStarNumbers ();
		if (stars > 0) {
			youWin.transform.Find("starEndLevel").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
		if (stars > 1) {
			youWin.transform.Find("starEndLevel (1)").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
		if (stars > 2) {
			youWin.transform.Find("starEndLevel (2)").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
		}

		showNextButton ();
	}

	public void loadNextLevel(){
		StartCoroutine("loadScene");
		GameObject.Find ("rideau").GetComponent<Rideau>().OpenClose();
	}

	public void showNextButton(){

		GameObject nextLevelButton = GameObject.Find ("Next_button");
		
		nextLevelButton.transform.position = new Vector3(0, -1, -1);
		nextLevelButton.GetComponent<Animator>().Play("infoLevel");
		GameObject home_button = GameObject.Find ("Home_button");
		home_button.transform.position = new Vector3(0, -3.91f, -1);
		home_button.GetComponent<Animator>().Play("infoLevel");
	}
	
	public IEnumerator loadScene() {
		// The build index is read before waiting, then the next index in build order is loaded.
		int i = Application.loadedLevel;
		yield return new WaitForSeconds (0.75f);
		Application.LoadLevel (i + 1);
	}

	public static void reloadLevel(){
		isReloaded = true;
		Application.LoadLevel (Application.loadedLevel);
	}

	public static void bestScoreRecord(){
		AssemblyCSharp.PlayersInfos.recordBestTime ();
	}

}
