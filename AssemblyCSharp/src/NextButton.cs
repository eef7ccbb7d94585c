/*
 * End-of-level Next button. The first click plays its sound and hides it, then the next coroutine
 * waits 0.25 s, shows the end-level ad, waits 0.25 s more, runs the Rideau OpenClose and asks
 * MainLevel to load the next level.
 */
using UnityEngine;
using System.Collections;

public class NextButton : MonoBehaviour {
	public bool isAlreadyClicked;
	// Use this for initialization
	void Start () {
		isAlreadyClicked = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		// The per-instance guard ensures that only the first click starts the sequence.
		if (!isAlreadyClicked) {
			isAlreadyClicked = true;
			if(MusicControl.isSoundEnabled)
				GetComponent<AudioSource>().Play();
			GetComponent<Animator> ().Play ("hide");
			if(MusicControl.isSoundEnabled)
				GetComponent<AudioSource>().Play();
			StartCoroutine("next");
		}

	}

	public IEnumerator next() {
		yield return new WaitForSeconds(0.25f);
		Ads.ShowEndLevelAd ();
		yield return new WaitForSeconds(0.25f);
		GameObject.Find ("rideau").GetComponent<Rideau>().OpenClose();
		GameObject.Find ("MainLevel").GetComponent<MainLevel> ().loadNextLevel ();


	}

	public void hide(){
		// Moves the button to x = -7.
		transform.position = new Vector3 (-7, 0, 0);
	}

	public void showed(){

	}

}
