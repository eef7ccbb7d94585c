/*
 * Pause button. Start collects the magnets, goals and UFOs into static arrays. pauseGame flips
 * MainLevel.isPaused. Pausing stops the Timer, pauses the ball and magnets, freezes goal animators
 * and shows the restart overlay. Resuming reverses these steps and restarts the Timer last.
 * MainLevel.gameOver calls pauseGame too.
 */
using UnityEngine;
using System.Collections;

public class Pause : MonoBehaviour {
	public static bool isStarted;
	public static bool isAlreadyClicked;
	public static Magnet[] magnets;
	public static Goal[] goals;
	public static ufo[] ufos;
	public static laser[] lasers;
	// Use this for initialization
	void Start () {
		isStarted = false;
		isAlreadyClicked = false;
		magnets = FindObjectsOfType<Magnet>();
		goals = FindObjectsOfType<Goal>();
		ufos = FindObjectsOfType<ufo>();
	

	}
	
	// Update is called once per frame
	void Update () {

	}

	public IEnumerator showRestartAndHomeButton() {
		
		yield return new WaitForSeconds(0.2f);
		
	}

	public void pauseGame(){
		// Acts only while isStarted is true and isAlreadyClicked is false. It then sets
		// isAlreadyClicked, so later calls are ignored until something clears it.
		if (isStarted && !isAlreadyClicked) {
			GetComponent<Animator>().Play("pause");
			if(MusicControl.isSoundEnabled)
				GetComponent<AudioSource>().Play();
			isAlreadyClicked = true;
			MainLevel.isPaused = !MainLevel.isPaused;
			if (MainLevel.isPaused) {
				
				Timer.Stop();
				
				GameObject.Find("Ball").GetComponent<Ball>().paused();
				foreach (Magnet m in magnets) {
					m.setPaused(true);
				}

				foreach(ufo u in ufos){
					u.isGoing = true;
				}
				
				foreach (Goal g in goals) {
					Animator animator = g.GetComponent<Animator>();
					// Goals without an Animator are skipped.
					if(animator != null)
						animator.enabled = false;
				}
				
				StartCoroutine("showRestartAndHomeButton");
				MainLevel.showRestartAndHomeButton();
				
				
			} else {
				
				
				Debug.Log("REGO!");
				MainLevel.hideRestartAndHomeButton();
				
				GameObject.Find("Ball").GetComponent<Ball>().restart();
				foreach (Magnet m in magnets) {
					m.setPaused(false);
				}
				
				foreach (Goal g in goals) {
					Animator animator = g.GetComponent<Animator>();
					if(animator != null)
						animator.enabled = true;

				}
				// The Timer resumes only after the ball, magnets and goals are running again.
				Timer.ReStart();
			}
		}
	}

	void OnMouseUp(){
		pauseGame ();

	
	}

}
