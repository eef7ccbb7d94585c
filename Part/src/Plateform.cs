using UnityEngine;

[System.Serializable]
public class Plateform : MonoBehaviour {

    public Vector3 old_mouse_position;
    // Use this for initialization
    public virtual void Start()
    {
	
    }
	
    public virtual void FixedUpdate()
    {
		
    }

    public virtual void OnMouseDrag()
    {   //drag moves test only on down (hold) mouse
	    if ( Input.GetMouseButton(0) )
	    {
		    if (old_mouse_position == new Vector3(0,0,0) ) // init
		    {
			    old_mouse_position = Input.mousePosition;
			    return;
		    }
		    else if (Input.mousePosition != old_mouse_position)
		    {
			    Vector3 absolute_mouse_moves = Input.mousePosition - old_mouse_position;
			    Vector3 vector = Camera.main.ScreenToWorldPoint(old_mouse_position);
			    Vector3 vector2 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			    Vector3 destination = transform.position + vector2 - vector;
			    if( Camera.main.pixelRect.Contains( Camera.main.WorldToScreenPoint( destination ) ) )
				    transform.position = transform.position + (vector2 - vector);

			    // update for next time
			    old_mouse_position += absolute_mouse_moves;
			    return;
		    }
		    else
		    {
			    // update for next time
			    old_mouse_position = new Vector3(0,0,0);
		    }
	    }
    }

    public virtual void OnMouseUp()
    {   // the next drag starts from its own first position
	    old_mouse_position = new Vector3(0,0,0);
    }

}
