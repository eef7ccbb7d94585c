/*
 * A tutorial Magnet that spawns its own laser from the "PointThrower" prefab, aimed at this magnet
 * and starting inactive. Clicks toggle it only while the static clickable flag is set and the game
 * isn't paused.
 */
using UnityEngine;
public class MagnetTuto : Magnet {
	
	public static bool clickable;
	// Use this for initialization
	void Start () {
		point_thrower_prefab = (GameObject) Resources.Load("PointThrower");
		GameObject laser2 = Instantiate (point_thrower_prefab, Vector3.zero, new Quaternion());
		
		laser = laser2.GetComponent<laser>();
		laser.blackhole = this.transform;
		laser.isActivated = false;
		isActivated = false;
		// Shifts the magnet one unit along z, toward the camera, which sits at z = -10.
		transform.Translate (0, 0, -1);
	}
	
	void OnMouseUp(){
		Debug.Log ("clickable=" + clickable);


		if (clickable && !paused) {
			isActivated = !isActivated;
			laser.isActivated = isActivated;
			GetComponent<AudioSource> ().clip = isActivated ? on : off;
			GetComponent<SpriteRenderer> ().color = isActivated ? Color.white : Color.grey;
			if (MusicControl.isSoundEnabled)
				GetComponent<AudioSource> ().Play ();
			
			GameObject label = GameObject.Find ("Tutorial1Label");
			// The tutorial label is told only while Tutorial1 is active.
			if (Tutorial1.isActive) {
				label.GetComponent<Tutorial1> ().magnetActivated ();
			}
		}
		
		
		
	}

}
