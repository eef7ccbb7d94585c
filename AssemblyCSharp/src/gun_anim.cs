/*
 * A turret that keeps facing the ball and, every five seconds, destroys its previous bullet and
 * spawns a new one from the root_bullet resource, turned in the plane to match its aim.
 */
using UnityEngine;

public class gun_anim : MonoBehaviour
{
	Transform astronaute;
	// Use this for initialization
	
	float cooldown;
	GameObject bullet;
	GameObject bullet_prefab;
	bool isFired;
	void Start ()
	{
		this.bullet_prefab = (GameObject)Resources.Load ("root_bullet");
		astronaute=GameObject.Find("Ball").transform;
		cooldown=5;
		isFired=false;

	}
	
	// Update is called once per frame
	void Update ()
	{
		this.cooldown-=Time.deltaTime;
		if(cooldown<=0){
			if(this.bullet!=null)
				Destroy(this.bullet);
			this.bullet=Instantiate(this.bullet_prefab, this.transform.position,new Quaternion());
			
			int sign=1;
			if(this.astronaute!=null)
				sign = (this.transform.position.y>this.astronaute.position.y)?-1:1;
			// Vector3.Angle is unsigned, so the sign comes from height: a gun above the ball gives
			// -1 and turns the bullet clockwise, down toward it.
			bullet.transform.Rotate(new Vector3(0,0,1),sign*Vector3.Angle(new Vector3(1,0,0),this.transform.forward));
			bullet.transform.Find("bullet").gameObject.GetComponent<Animator>().Play("bullet");

			cooldown=5;
		}

		if(this.astronaute!=null)
			this.transform.LookAt(this.astronaute.position, new Vector3(0,1,0));
		
	}
}
