using UnityEngine;

public class Music : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeMusicState () {
		AudioSource source = GetComponent<AudioSource> ();
		if (source.isPlaying)
			source.Pause ();
		else
			source.Play ();
	}
}
