using UnityEngine;

public class root_info : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void hide() {
    }

    //method for eventlistener onEnd from animator
    public void showed() {
    }

}
