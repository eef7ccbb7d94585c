/*
 * Button that offers a video. The first click hides it, plays its sound if sound is on and calls
 * Ads.proposeVideo after 0.25 s. Later clicks are ignored until Start runs again. reload closes
 * the curtain and reloads the level 1 s later in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WatchVideo : MonoBehaviour {

    public bool isAlreadyClicked;

    // Use this for initialization
    void Start () {
        isAlreadyClicked = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseUp() {

        if (!isAlreadyClicked) {            

            isAlreadyClicked = true;
            GetComponent<Animator>().Play("hide");

            if (MusicControl.isSoundEnabled == true) {
                GetComponent<AudioSource>().Play();
            }


            StartCoroutine("proposeVideo");
        }       
    }

    public IEnumerator proposeVideo() {

        yield return new WaitForSeconds(0.25f);
        Ads.proposeVideo();
    }


    public void reload() {
        StartCoroutine("reloadLevel");
    }

    public IEnumerator reloadLevel() {

        yield return new WaitForSeconds(0.25f);

        GameObject.Find("rideau").GetComponent<Rideau>().OpenClose();

        // The 0.75 s wait lets the curtain animation play before MainLevel.reloadLevel.
        yield return new WaitForSeconds(0.75f);

        MainLevel.reloadLevel();
    }


    private void showed() {
    }

    //method for eventlistener onEnd from animator
    private void hide() {
        //back to original positions
        transform.position = new Vector3(-7f, 0f, 0f);
    }
}
