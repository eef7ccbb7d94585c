/*
 * A component with no behaviour; its hide method is empty.
 */
using UnityEngine;

public class etoile : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void hide(){

	}
	
}
