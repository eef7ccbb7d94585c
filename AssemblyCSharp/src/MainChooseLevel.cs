/*
 * Controls the level-select scene. On start it places the camera and arrows for the saved world
 * and shows the lives display. Escape returns to the menu through a timed sequence: wait 0.25 s,
 * run the Rideau OpenClose, wait 0.75 s more, then load "Menu".
 */
using UnityEngine;
using System.Collections;

public class MainChooseLevel : MonoBehaviour {

	public static bool isAlreadyClicked;
	// Use this for initialization
	void Start () {
		isAlreadyClicked = false;
		GameObject.Find ("infoLevel").transform.rotation = Quaternion.identity;
		GameObject.Find("Main Camera").GetComponent<MainCamera>().showGoodArrows();
		GameObject.Find("Main Camera").GetComponent<MainCamera>().showLifes();
	}
	
	// Update is called once per frame
	void Update () {
		// The static isAlreadyClicked guard stops repeated Escape presses from starting several
		// return coroutines.
		if (Input.GetKeyDown (KeyCode.Escape) && !isAlreadyClicked) {
			isAlreadyClicked = true;
			goToMain ();
		}
	}	
	

	public void goToMain(){
		StartCoroutine ("goToMainRoutine");
	}
	
	public IEnumerator goToMainRoutine() {
		yield return new WaitForSeconds(0.25f);
		GameObject.Find ("rideau").GetComponent<Rideau>().OpenClose();
		yield return new WaitForSeconds(0.75f);
		Application.LoadLevel ("Menu");
	}
}
