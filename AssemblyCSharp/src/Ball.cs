/*
 * Drives the player ball: a random spin at start, a pause and resume pair that stores and restores
 * its rigidbody motion, a scripted move toward a target point, and a game over when it leaves the
 * screen during play.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

	// Use this for initialization
	public bool isGoing;
	public bool isStarted;
	public Vector3 target;

	public float angularVelocity;
	public Vector2 velocity;
	void Start () {
		isGoing=false;
		isStarted=false;
		GetComponent<Rigidbody2D> ().AddTorque(Random.Range(-1f,1f), ForceMode2D.Impulse);
	}

	/// <summary>
	/// Call this before restart, because restart reuses the last stored motion, which is zero if
	/// paused never ran.
	/// </summary>
	public void  paused(){
		angularVelocity=GetComponent<Rigidbody2D> ().angularVelocity;
		velocity=GetComponent<Rigidbody2D> ().velocity;
		GetComponent<Rigidbody2D> ().angularVelocity=0;
		GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
	}

	public void restart(){
		GetComponent<Rigidbody2D> ().angularVelocity=angularVelocity;
		GetComponent<Rigidbody2D> ().velocity=velocity;
		
	}
	// Update is called once per frame
	void Update () {
	
		if(isGoing ){
			
			transform.position=Vector3.MoveTowards(transform.position,target,0.5f);
			isGoing=(transform.position!=target);
		}
	}
	void OnBecameInvisible() {
		
		if(!MainLevel.isLevelComplete && !MainLevel.isGameOver && !MainLevel.isPaused && isStarted){
			GameObject.Find("MainLevel").GetComponent<MainLevel>().gameOver();
		}
	}

	public void go(Vector3 to){
		target=to;
		isGoing=true;
	}
}
