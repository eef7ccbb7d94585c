/*
 * Runs the countdown before play. The shown number falls from 4 at 1.5 times real speed, and at 1
 * it shows Go!; 0.3 seconds later Kill starts the timer and pause flags, frees the magnets, sets
 * the ufos moving and destroys the parent object.
 */
using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

	// Use this for initialization
	public float count;
	public TextMesh text;
	public Magnet[] magnets;
	public ufo[] ufos;
	void Start () {

		magnets=FindObjectsOfType<Magnet>();
		ufos=FindObjectsOfType<ufo>();
		count=4f;
		text=this.GetComponent<TextMesh>();
	
	}
	
	// Update is called once per frame
	void Update () {
		count-=Time.deltaTime*1.5f;
		text.text=Mathf.FloorToInt(count)+"";
		if(count<=1){
			text.text="Go!";
			StartCoroutine("Kill");
		}
	
	}

	public IEnumerator Kill(){
		yield return new WaitForSeconds(0.3f);
		Timer.isStarted=true;
		Pause.isStarted=true;
		
		foreach(Magnet m in magnets){
			m.paused=false;
		}

		foreach(ufo u in ufos){
			u.isGoing=true;
		}
		Destroy(this.transform.parent.gameObject);
	}
}
