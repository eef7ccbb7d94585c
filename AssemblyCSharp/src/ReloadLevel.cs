/*
 * Handles a click on the reload button. It spends one life, plays the click sound if sound is on
 * and hides the button. It then runs a timed sequence that shows an end-of-level ad, closes the
 * curtain and reloads the level. isAlreadyClicked blocks repeat clicks and is cleared only in
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReloadLevel : MonoBehaviour {

    public bool isAlreadyClicked;

    // Use this for initialization
    void Start () {
        isAlreadyClicked = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseUp() {

        if (!isAlreadyClicked)     {


            isAlreadyClicked = true;
            Life lifes = GameObject.Find("Lifes").GetComponent<Life>();
            lifes.consumeLife();

            if (MusicControl.isSoundEnabled == true) {
                GetComponent<AudioSource>().Play();
            }

            GetComponent<Animator>().Play("hide");
            StartCoroutine("reloadLevel");
        }
    }

    /// <summary>
    /// Runs the same sequence without spending a life or playing the sound.
    /// </summary>
    public void reload() {
        StartCoroutine("reloadLevel");
    }

    public IEnumerator reloadLevel() {

        // The waits total 0.25 + 0.25 + 0.75 = 1.25 s before MainLevel.reloadLevel runs.
        yield return new WaitForSeconds(0.25f);

        Ads.ShowEndLevelAd();

        yield return new WaitForSeconds(0.25f);

        GameObject.Find("rideau").GetComponent<Rideau>().OpenClose();

        yield return new WaitForSeconds(0.75f);

        MainLevel.reloadLevel();
    }

    //hide reload level
    public void hide() {
        Pause.isAlreadyClicked = false;
        //back to original positions
        transform.position = new Vector3(-7f, 0f, 0f);
    }

    //method for eventlistener onEnd from animator
    public void showed() {
        Pause.isAlreadyClicked = false;
    }

}
