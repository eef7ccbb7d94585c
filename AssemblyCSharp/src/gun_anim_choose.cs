/*
 * Keeps the object turned toward the Ball object every frame, with world up as the up hint; it
 * never fires.
 */
using UnityEngine;

public class gun_anim_choose : MonoBehaviour
{
	Transform astronaute;
	// Use this for initialization
	void Start ()
	{

		astronaute=GameObject.Find("Ball").transform;

	}
	
	// Update is called once per frame
	void Update ()
	{

		if(this.astronaute!=null)
			this.transform.LookAt(this.astronaute.position, new Vector3(0,1,0));
		
	}
}
