/*
 * A one-shot button: the first tap plays its hide animation and optional sound. hide moves it off
 * screen and starts reloadLevel, which opens an external page, saves the liked flag, closes the
 * curtain, adds five lives and reloads the level.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class FB_button : MonoBehaviour {

	// Use this for initialization
	public bool isAlreadyClicked;
	void Start () {
		isAlreadyClicked=false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUp(){
		if(!isAlreadyClicked){
			isAlreadyClicked=true;
			this.GetComponent<Animator>().Play("hide");
			if(MusicControl.isSoundEnabled){
				GetComponent<AudioSource>().Play();
			}

		}
		
	}

	public IEnumerator reloadLevel(){
		Application.OpenURL("https://www.facebook.com/examplegamepage?ref=hl");
		PlayersInfos.setLikedFB(true);
		yield return new WaitForSeconds(0.25f);
		GameObject.Find("rideau").GetComponent<Rideau>().OpenClose();
		yield return new WaitForSeconds(0.75f);
		GameObject.Find("Lifes").GetComponent<Life>().addLifes(5);
		MainLevel.reloadLevel();
		
		
	}
	void showed(){
	}
	
	void hide(){
		this.transform.position=new Vector3(-7,0,0);
		StartCoroutine("reloadLevel");
	}

}
