/*
 * A one-shot home button: the first tap spends a life unless the level is complete, plays its hide
 * animation and sound, closes the curtain after 0.25 seconds and loads ChooseLevel 0.75 seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class HomeButton : MonoBehaviour {

	// Use this for initialization
	bool isAlreadyClicked;
	void Start () {
		isAlreadyClicked=false;
	}

	public void showed(){
	}
	
	public void hide(){
		this.transform.position=new Vector3(-7,0,0);

	}
	// Update is called once per frame
	void Update () {
	}

	void OnMouseUp(){
		// Time scale must be 1 before the coroutine starts, or its scaled waits would never end
		// after a pause.
		Time.timeScale=1;
		if(!isAlreadyClicked){
			isAlreadyClicked=true;
			Life life = GameObject.Find("Lifes").GetComponent<Life>();

			if(!MainLevel.isLevelComplete)
				life.consumeLife();
			this.GetComponent<Animator>().Play("hide");
			if(MusicControl.isSoundEnabled){
				GetComponent<AudioSource>().Play();
			}

			StartCoroutine("startChooseLevel");
		}
	}

	public IEnumerator startChooseLevel(){
		yield return new WaitForSeconds(0.25f);
		GameObject.Find("rideau").GetComponent<Rideau>().OpenClose();
		yield return new WaitForSeconds(0.75f);
		Application.LoadLevel("ChooseLevel");
		
		
	}
}
