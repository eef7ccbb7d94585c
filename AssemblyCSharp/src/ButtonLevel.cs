/*
 * A level button on the map. At start it takes the level name from its object name and, if saved
 * progress unlocks it, whitens it, removes its lock child and enables its animation. A tap on an
 * unlocked button places the shared info panel beside it, moves the ball to it and shows the saved
 * best time and stars; a tap on a locked one only plays the refusal sound.
 */
using UnityEngine;
using AssemblyCSharp;

public class ButtonLevel : MonoBehaviour {

	// Use this for initialization
	string levelName;
	public Font fontNoTime;
	public Font normalFont;
	public bool isClickable;
	public AudioClip not_enabled;
	void Start () {
		isClickable=false;
		// The level name is everything after the first six characters of the object name; a name
		// shorter than six characters throws here.
		levelName=this.name.Substring(6);
		if(!PlayersInfos.isLocked(levelName)){
			GetComponent<SpriteRenderer>().color=Color.white;
			
			Destroy(this.transform.Find("lock").gameObject);
			GetComponent<Animator>().enabled=true;
			isClickable=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnMouseUp(){
		if(isClickable){

			if(MusicControl.isSoundEnabled){
				GetComponent<AudioSource>().Play();
			}

			Debug.Log("Click!");
			GameObject info=GameObject.Find("root_infoLevel");
			info.GetComponent<LoadScene>().nameScene=levelName;
			Vector3 pos=this.transform.position;
			Transform tfm=info.transform;
			Transform info_root=tfm.Find("root_info");
			info_root.gameObject.SetActive(true);
			Transform child=tfm.Find("infoLevel");
			child.GetComponent<infoLevel>().isHidden=false;
			child.GetComponent<SpriteRenderer>().enabled=true;
			child.rotation= Quaternion.identity;

			// The map is read as a grid of 3.6-unit columns starting at -3.6: odd columns mirror
			// the panel and put it 2 units left, even columns put it 2 units right. For x = 1.0,
			// 4.6 / 3.6 = 1.28 floors to 1, so the panel goes left.
			float realX = this.transform.position.x + 3.6f;
			float dimensionX = realX/3.6f;
			
			if( Mathf.FloorToInt(dimensionX) % 2 == 1){
				info_root.localPosition=new Vector3(-0.22f,0,-1);
				child.Rotate(0,180,0);
				float realY = this.transform.position.y + 6.4f;
				float dimensionY = realY/6.4f;

				// Rows are 6.4 units tall from -6.4: even rows place the panel 0.83 above, odd
				// rows flip it and place it 0.83 below; y = 0 gives 1, so below.
				if( Mathf.FloorToInt(dimensionY) % 2 == 0){
					tfm.position=pos+new Vector3(-2,0.83f,-1);
				}
				else{
					child.Rotate(180,0,0);
					tfm.position=pos+new Vector3(-2,-0.83f,-1);
				}


			} else {
				info_root.localPosition=new Vector3(0,0,0);

				float realY = this.transform.position.y + 6.4f;
				float dimensionY = realY/6.4f;
				
				if( Mathf.FloorToInt(dimensionY) % 2 == 0){
					tfm.position=pos+new Vector3(2,0.83f,-1);
				}
				else{
					child.Rotate(180,0,0);
					tfm.position=pos+new Vector3(2,-0.83f,-1);
				}
			}
			child.gameObject.GetComponent<Animator>().Play("infoLevel");
			info_root.gameObject.GetComponent<Animator>().Play("infoLevel");

			Debug.Log (PlayersInfos.getBestTime(levelName));
			Debug.Log(levelName);
			string best = PlayersInfos.getBestTime(levelName);
			GameObject.Find("BestTime").GetComponent<TextMesh>().text=(best.Equals("No time!"))?"0:00:00":best;

			GameObject.Find("Ball").GetComponent<Ball>().go(this.transform.position);
			int numberStars = PlayersInfos.getNumberOfStars(levelName);

			// Each star is white when the saved count is above its index and grey otherwise; two
			// stars light star and star (1) and grey star (2).
			if(numberStars>0){
				GameObject.Find("star").GetComponent<SpriteRenderer>().color=Color.white;
				if(numberStars>1){
					GameObject.Find("star (1)").GetComponent<SpriteRenderer>().color=Color.white;
					if(numberStars>2)
						GameObject.Find("star (2)").GetComponent<SpriteRenderer>().color=Color.white;
					else
						GameObject.Find("star (2)").GetComponent<SpriteRenderer>().color=Color.grey;
				}
				else{
					GameObject.Find("star (1)").GetComponent<SpriteRenderer>().color=Color.grey;
					GameObject.Find("star (2)").GetComponent<SpriteRenderer>().color=Color.grey;
				}
				
			}
			else{
				GameObject.Find("star").GetComponent<SpriteRenderer>().color=Color.grey;
				GameObject.Find("star (1)").GetComponent<SpriteRenderer>().color=Color.grey;
				GameObject.Find("star (2)").GetComponent<SpriteRenderer>().color=Color.grey;
			}
		}else{
			this.GetComponent<AudioSource>().clip=not_enabled;
			if(MusicControl.isSoundEnabled){
				this.GetComponent<AudioSource>().Play();
			}
		}
	}
}
