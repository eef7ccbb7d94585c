/*
 * Keeps the camera alive across scene loads and tracks the current world, both in a static field
 * and in PlayerPrefs "currentWorld". It moves the view to that world and shows the arrows between
 * worlds. Each onward arrow appears only when the first level of the next world (Level11 or
 * Level21) is unlocked, while backward arrows always show.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
	public static string currentWorld;

	// Use this for initialization
	void Start () {
		currentWorld = PlayerPrefs.GetString("currentWorld");

		DontDestroyOnLoad(this);
		// The camera's Animator is turned off so that positions set in code are not overridden by
		// animation.
		GameObject.Find ("Main Camera").GetComponent<Camera> ().GetComponent<Animator> ().enabled = false;
		if (Application.loadedLevelName.Equals ("ChooseLevel")) {
				GameObject.Find ("root_rideau").transform.Translate (0, 0, 1);
				// Parenting makes the object move with the camera.
				GameObject.Find ("root_rideau").transform.parent = transform;
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}


	public void showLifes(){
		transform.Find("root_Lifes").gameObject.SetActive(true);
	}

	public void hideLifes(){
		transform.Find("root_Lifes").gameObject.SetActive(false);
	}


	public void onWorld1(){
		PlayerPrefs.SetString ("currentWorld", "world1");
		PlayerPrefs.Save();
		currentWorld = "world1";
		// The arrow toward world 2 shows only once Level11 is unlocked.
		GameObject.Find ("root_arrowWorld1To2").transform.Find ("arrowWorld").gameObject.SetActive (!AssemblyCSharp.PlayersInfos.isLocked ("Level11"));
	}
	
	public void onWorld2(){
		PlayerPrefs.SetString ("currentWorld", "world2");
		PlayerPrefs.Save();
		currentWorld = "world2";
		GameObject.Find ("root_arrowWorld2To1").transform.Find ("arrowWorld").gameObject.SetActive (true);
		GameObject.Find ("root_arrowWorld2To3").transform.Find ("arrowWorld").gameObject.SetActive (!AssemblyCSharp.PlayersInfos.isLocked ("Level21"));
	}
	public void onWorld3(){
		PlayerPrefs.SetString ("currentWorld", "world3");
		PlayerPrefs.Save();
		currentWorld = "world3";
		GameObject.Find ("root_arrowWorld3To2").transform.Find ("arrowWorld").gameObject.SetActive (true);
	}

	public void showGoodArrows(){
		// Only world 2, at (0, 12.8), and world 3, at (7.2, 12.8), move the camera. Any other
		// value leaves its position unchanged.
		if (currentWorld.Equals ("world2")) {
			Debug.Log("WOOOOOOOOOOOOOOOORLD 2!!!");
			transform.position = new Vector3(0, 12.8f, -10);
		}else if (currentWorld.Equals ("world3")){
			Debug.Log("WOOOOOOOOOOOOOOOORLD 3!!!");
			transform.position = new Vector3(7.2f, 12.8f, -10);}
		
		Debug.Log (currentWorld);
		
		if (currentWorld.Equals ("world1")) {
			if(!AssemblyCSharp.PlayersInfos.isLocked ("Level11"))
			GameObject.Find ("root_arrowWorld1To2").transform.Find ("arrowWorld").gameObject.SetActive (true);
		} else if (currentWorld.Equals ("world2")) {
			GameObject.Find ("root_arrowWorld2To1").transform.Find ("arrowWorld").gameObject.SetActive (true);
			GameObject.Find ("root_arrowWorld2To3").transform.Find ("arrowWorld").gameObject.SetActive (!AssemblyCSharp.PlayersInfos.isLocked ("Level21"));

		} else if (currentWorld.Equals ("world3")) {
			GameObject.Find ("root_arrowWorld3To2").transform.Find ("arrowWorld").gameObject.SetActive (true);
		}
	}

}
