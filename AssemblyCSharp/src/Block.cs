/*
 * Any trigger contact with this block, from any collider, ends the game through the MainLevel
 * object.
 */
using UnityEngine;

public class Block : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){

		GameObject.Find("MainLevel").GetComponent<MainLevel>().gameOver();
				
	}
}
