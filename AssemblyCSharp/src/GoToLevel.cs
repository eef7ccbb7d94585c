/*
 * Loads the Level1 scene directly when the object is tapped.
 */
using UnityEngine;

public class GoToLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnMouseUp(){
		Application.LoadLevel("Level1");
	}
}
