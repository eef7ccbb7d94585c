/*
 * Catches taps outside the level info panel: while the panel shows, a tap plays the optional sound
 * and starts the hide animations of both infoLevel and root_info.
 */
using UnityEngine;

public class ClickCatcher : MonoBehaviour {

	// Use this for initialization
	public bool isStarted;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		GameObject infolevel = GameObject.Find("infoLevel");
		if(!infolevel.GetComponent<infoLevel>().isHidden){
			if(MusicControl.isSoundEnabled){
				GetComponent<AudioSource>().Play();
			}

			infolevel.GetComponent<Animator>().Play("hide");
			GameObject.Find("root_info").gameObject.GetComponent<Animator>().Play("hide");

		}
	}
}
