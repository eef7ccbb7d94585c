using UnityEngine;

public class MusicControl : MonoBehaviour {
	public static bool isSoundEnabled;

	// Use this for initialization
	void Start () {
		isSoundEnabled = true;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		GameObject music = GameObject.Find ("Music");
		music.GetComponent<Music>().changeMusicState();
		GameObject noMusic = transform.Find ("no_music").gameObject;
		noMusic.SetActive (!noMusic.activeInHierarchy);
	}
}
