/*
 * A collectible goal that spins and picks one of two pickup sounds at start. On trigger contact it
 * hides itself, shows its sibling etoile at its place, and completes the level through MainLevel
 * once every goal in MainLevel.goals is activated.
 */
using UnityEngine;

public class Goal : MonoBehaviour {

	// Use this for initialization
	bool isActivated;
	public AudioClip clip_1;
	public AudioClip clip_2;
	void Start () {
		
		isActivated=false;
		GetComponent<Rigidbody2D> ().AddTorque(Random.Range(-1f,1f), ForceMode2D.Impulse);
		// The int overload of Random.Range excludes its upper bound, so nb is 0 or 1 and each clip
		// is equally likely.
		float nb = Random.Range(0,2);
		Debug.Log("random="+nb);

		this.GetComponent<AudioSource>().clip = (nb==0)?clip_1:clip_2;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		isActivated=true;

		if(MusicControl.isSoundEnabled){
			GetComponent<AudioSource>().Play();
		}

		GetComponent<SpriteRenderer>().enabled=false;
		GetComponent<Collider2D>().enabled=false;
		Transform tfm=this.transform.parent.Find("etoile");
		tfm.position=this.transform.position;
		tfm.gameObject.SetActive(true);
		// Set true first and cleared by any goal not yet taken, so it stays true only when all are
		// taken.
		MainLevel.isLevelComplete=true;

		Goal[] tabG=GameObject.Find("MainLevel").GetComponent<MainLevel>().goals;
		for(int i=0; i<tabG.Length; i++){

			if(!tabG[i].isActivated)
				MainLevel.isLevelComplete=false;
		}

		Debug.Log("MainLevel.isLevelComplete="+MainLevel.isLevelComplete);
		
		if(MainLevel.isLevelComplete){
			
			GameObject.Find("MainLevel").GetComponent<MainLevel>().levelComplete();
		}

		
	}
}
