/*
 * A tappable magnet that, while switched on or set always on, pulls each rigidbody on the
 * MagnetLayer layers within FieldRadius toward its position every frame, with a pull that fades to
 * zero at the radius. A tap toggles it and swaps its sound and colour. The members are virtual, so
 * a subclass can replace any step.
 */
using UnityEngine;

[System.Serializable]
public class Magnet : MonoBehaviour {

	
	public LayerMask MagnetLayer;
	public Vector3 FieldPosition;
	public float FieldRadius;
    public float FieldForce;

	public bool isActivated = false;
	public bool isAlwaysActivated = false;

    public AudioClip off;
    public AudioClip on;

	// Use this for initialization
	public virtual void  Start () 
	{
		// Starts off whatever the inspector held; only a tap or isAlwaysActivated turns the pull
		// on.
		isActivated = false;
	}
	
	public virtual void  FixedUpdate () 
	{
		
	}

	public virtual void  Update ()
	{
        if (isActivated || isAlwaysActivated)
        {
            Collider2D[] overlappingColliders = null;
            Rigidbody2D rigidbodyToPull = null;
            FieldPosition = transform.position;
            overlappingColliders = Physics2D.OverlapCircleAll(FieldPosition, FieldRadius, MagnetLayer);

            foreach (Collider2D collider in overlappingColliders)
            {
                rigidbodyToPull = collider.GetComponent<Rigidbody2D>();

                if (rigidbodyToPull == null)
                {
                    continue;
                }

                // A negative force turns the outward push of AddExplosionForce into a pull.
                AddExplosionForce(rigidbodyToPull, FieldForce * -1, FieldPosition, FieldRadius);
            }
        }
	}

	public virtual void AddExplosionForce(Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius)
	{
		var dir = (body.transform.position - explosionPosition);
		float wearoff = 1 - (dir.magnitude / explosionRadius);
		body.AddTorque(Random.Range(-1f,1f) * wearoff/10, ForceMode2D.Impulse);
		body.AddForce(dir.normalized * explosionForce * wearoff);
	}


	public virtual void AddExplosionForce(Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius, float upliftModifier)
	{
		var dir = (body.transform.position - explosionPosition);
		float wearoff = 1 - (dir.magnitude / explosionRadius);
		Vector3 baseForce = dir.normalized * explosionForce * wearoff;
		body.AddForce(baseForce);
		
		// The uplift does not depend on the body's distance: with radius 5, uplift modifier 1 and
		// force −3 it is 1 − 1/5 = 0.8, adding (0, −2.4) to every body alike.
		float upliftWearoff = 1 - upliftModifier / explosionRadius;
		Vector2 upliftForce = Vector2.up * explosionForce * upliftWearoff;
		body.AddForce(upliftForce);
	}

	public virtual void OnDrawGizmosSelected ()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, FieldRadius);
	}

	public virtual void OnMouseUp ()
	{
		// There is no pause check here: a tap always toggles the magnet and always plays the new
		// clip.
		isActivated = !isActivated;
		this.GetComponent<AudioSource>().clip = (!isActivated) ? this.off : this.on;
        this.GetComponent<SpriteRenderer>().color = !isActivated ? Color.grey : Color.white;
        this.GetComponent<AudioSource>().Play();
	}
}
