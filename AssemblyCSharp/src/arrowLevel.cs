/*
 * A map arrow that, on its first tap, restores normal time, plays its hide animation and optional
 * sound, and starts the main camera's animation clip named by worldName; hide re-arms the tap and
 * deactivates the object.
 */
using UnityEngine;
using AssemblyCSharp;


public class arrowLevel : MonoBehaviour
{

	// Use this for initialization
	bool isAlreadyClicked;
	public bool isDown;
	public string worldName;
	void Start ()
	{
		isAlreadyClicked=false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	


	void OnMouseUp(){
		
		
		
		Time.timeScale=1;
		if(!isAlreadyClicked){
			
			GetComponent<Animator>().Play("hide");

			if(MusicControl.isSoundEnabled){
				GetComponent<AudioSource>().Play();
			}

			
			
			isAlreadyClicked=true;
			GameObject.Find("Main Camera").GetComponent<MainCamera>().GetComponent<Animator>().enabled=true;
			GameObject.Find("Main Camera").GetComponent<Animator>().Play(worldName);
		}
	
	}
	
	public void hide(){
		isAlreadyClicked=false;
		gameObject.SetActive (false);
	}



	
	
	
}
