/*
 * A laser that sits on the ball and aims at the blackhole transform. While isActivated it spawns a
 * root_laserParticle every 0.2 seconds, hands it the blackhole and turns it toward the aim.
 * blackhole must be assigned, since it is read whenever the ball exists.
 */
using UnityEngine;

public class laser : MonoBehaviour
{
	Transform ball;
	Transform astronaute;
	public Transform blackhole;
	// Use this for initialization
	
	float cooldown;
	GameObject bullet;
	GameObject bullet_prefab;
	bool isFired;
	public bool isActivated;
	void Start ()
	{
		this.bullet_prefab = (GameObject)Resources.Load ("root_laserParticle");
		astronaute=GameObject.Find("Ball").transform;
		cooldown=0.2f;
		isFired=false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The cooldown keeps falling while inactive, so the first shot after activation comes at
		// once.
		this.cooldown-=Time.deltaTime;
		if(isActivated && cooldown<=0){
			if(this.bullet!=null){
			}
			Debug.Log("CREATION§§§");
			this.bullet=Instantiate(this.bullet_prefab, this.transform.position,new Quaternion());
			this.bullet.GetComponentInChildren<Point>().blackhole=this.blackhole;
			
			int sign=1;
			if(this.astronaute!=null)
				sign = (this.transform.position.y>this.blackhole.position.y)?-1:1;
			bullet.transform.Rotate(new Vector3(0,0,1),sign*Vector3.Angle(new Vector3(1,0,0),this.transform.forward));
			bullet.transform.Find("bullet").gameObject.GetComponent<Animator>().Play("bullet");
			
			cooldown=0.2f;
		}
		
		if(this.astronaute!=null){
			this.transform.position=astronaute.position;
			this.transform.LookAt(new Vector3(this.blackhole.position.x,this.blackhole.position.y,0), new Vector3(0,1,0));
		}
		
	}
}
