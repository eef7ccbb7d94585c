/*
 * A one-shot button that loads the scene named in nameScene, which ButtonLevel fills on the map.
 * On ChooseLevel it hides the info panel children, and elsewhere it hides itself. The coroutine
 * marks the tutorial active for Level1, closes the curtain after 0.25 seconds and loads the scene
 * 0.75 seconds later.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	public string nameScene;
	public bool isAlreadyClicked;
	void Start () {

		this.isAlreadyClicked=false;
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp(){
		if(!isAlreadyClicked){
			if(Application.loadedLevelName.Equals("ChooseLevel")){
				transform.Find("infoLevel").GetComponent<Animator>().Play("hide");
				transform.Find("root_info").GetComponent<Animator>().Play("hide");
			}else{
				this.GetComponent<Animator>().Play("hide");
			}
			isAlreadyClicked=true;
			
			this.StartCoroutine("loadScene");

			if(MusicControl.isSoundEnabled){
				GetComponent<AudioSource>().Play();
			}
		}
	}

	public void hide(){
		this.transform.position=new Vector3(-8,0,0);
	}

	public IEnumerator loadScene() {
		if(this.nameScene.Equals("Level1")){
			Tutorial1.isActive=true;
		}

		yield return new WaitForSeconds(0.25f);
		GameObject.Find("rideau").GetComponent<Rideau>().OpenClose();
		yield return new WaitForSeconds(0.75f);
		Application.LoadLevel(this.nameScene);
	}
}
