/*
 * Holds the info panel state: isHidden starts true, map buttons clear it when they show the panel,
 * and hide sets it again and moves the parent off screen.
 */
using UnityEngine;

public class infoLevel : MonoBehaviour {

	// Use this for initialization
	public bool isHidden;
	void Start () {
		this.isHidden=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void showInfo(){
		this.transform.parent.Find("root_info").gameObject.SetActive(true);
	}
	
	
	public void hide(){
		isHidden=true;
		this.transform.parent.position=new Vector3(-7,0,0);
	}

	public void showed(){
		
	}

	

	
}
