/*
 * On tap, clears the selectLevel flag on the root_panel animator. HideIfClickedOutside clears the
 * same flag on its own animator when the left button is held outside its box while isSeen is set.
 */
using UnityEngine;

public class Hide : MonoBehaviour {

	// Use this for initialization
	public bool isSeen;
	void Start () {
		isSeen=false;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void HideIfClickedOutside(){
		if(Input.GetMouseButton(0) && isSeen){
			
			
			if(!GetComponent<BoxCollider2D>().bounds.Contains(Camera.main.ScreenToWorldPoint(Input.mousePosition))){
				Debug.Log("Not clicked on me");
				this.GetComponent<Animator>().SetBool("selectLevel", false);
			}
			
		}
	}

	void OnMouseUp(){
		
		GameObject.Find("root_panel").GetComponent<Animator>().SetBool("selectLevel", false);
		
	}
}
