/*
 * A tappable magnet that, once switched on and unpaused, pulls every rigidbody on the MagnetLayer
 * layers within FieldRadius toward its position each frame. Start spawns a PointThrower from
 * Resources and hands its laser this transform, and the magnet stays paused until setPaused(false)
 * is called. setPaused and OnMouseUp keep the laser's on state in step with the magnet's.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {
	public LayerMask MagnetLayer;
	public Vector3 FieldPosition;
	public float FieldRadius;
	public float FieldForce;
	public bool isActivated;
	public bool isAlwaysActivated;
	public AudioClip off;
	public AudioClip on;
	public bool paused;
	public GameObject point_thrower_prefab;
	public GameObject point_thrower;
	public laser laser;
	// Use this for initialization
	void Start () {
		point_thrower_prefab = (GameObject) Resources.Load("PointThrower");
		point_thrower = Instantiate (point_thrower_prefab, Vector3.zero, new Quaternion());
		
		laser = point_thrower.GetComponent<laser>();
		laser.blackhole = this.transform;
		laser.isActivated = false;

		paused = true;
		isActivated = false;
		transform.Translate (0, 0, -1);
	}


	public void setPaused(bool paused){
		this.paused = paused;
		// The laser shows only when the magnet is switched on by a tap and not paused;
		// isAlwaysActivated does not light it.
		laser.isActivated = isActivated && !paused;
	}

	// Update is called once per frame
	void Update () {
		if (isActivated || isAlwaysActivated) {
			if (!paused) {
			
				FieldPosition = transform.position;
				Collider2D[] colliders = Physics2D.OverlapCircleAll (FieldPosition, FieldRadius, MagnetLayer);

				foreach (Collider2D c in colliders) {
				
					Rigidbody2D body = c.GetComponent<Rigidbody2D> ();

					if (body == null)
						continue;

					// The force is negated so that the outward push becomes a pull toward
					// FieldPosition.
					AddExplosionForce (body, FieldForce * -1, FieldPosition, FieldRadius);
					showPoints ();
				}
			}

		}
	}

	public void showPoints(){

	}

	void AddExplosionForce (Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius)
	{
		var dir = (body.transform.position - explosionPosition);
		// wearoff falls linearly from 1 at the centre to 0 at the radius: with radius 10 and a
		// body 4 away it is 0.6, so a field force of 3 pulls with 1.8. Start moves this object to
		// z −1, so a z gap lengthens dir and weakens wearoff, while AddForce keeps only x and y.
		float wearoff = 1 - (dir.magnitude / explosionRadius);
		body.AddTorque (Random.Range(-1.0f, 1.0f) * wearoff / 10.0f, ForceMode2D.Impulse);
		body.AddForce (dir.normalized * explosionForce * wearoff);
	}

	void OnMouseUp(){

		// Taps are ignored while paused.
		if(!paused){
			isActivated = !isActivated;
			if (isActivated) {
				GetComponent<Animator> ().enabled = true;
				GetComponent<Animator> ().Play ("magnet");
			}else {
				GetComponent<Animator> ().enabled = false;
			}
			laser.isActivated = isActivated;
			GetComponent<AudioSource>().clip = isActivated ? on : off;
			GetComponent<SpriteRenderer>().color = isActivated ? Color.white : Color.grey;
			if(MusicControl.isSoundEnabled)
				GetComponent<AudioSource>().Play();

		}

	}
}
