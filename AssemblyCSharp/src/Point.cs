using UnityEngine;

public class Point : MonoBehaviour {

	public Transform blackhole;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.name.Equals (blackhole.gameObject.name)) {
			Debug.Log("Destroyyyyyyyyyyyyyyyyyy!!");
			Destroy(transform.parent.gameObject);
		}
	}
}
