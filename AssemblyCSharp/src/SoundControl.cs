using UnityEngine;

public class SoundControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnMouseUp() {

        MusicControl.isSoundEnabled = !MusicControl.isSoundEnabled;
        GameObject sound_on = transform.Find("sound_on").gameObject;
        sound_on.SetActive(MusicControl.isSoundEnabled);

    }
}
