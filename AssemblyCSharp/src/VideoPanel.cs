using UnityEngine;

public class VideoPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public virtual void OnMouseUp() {

       Ads.ShowAd("rewardedVideoZone");
    }

    //=============================================CODE FROM ADS==========================================



    public void HandleVideoResult() {

        GameObject lifes = GameObject.Find("Lifes");
        Life life = lifes.GetComponent<Life>();
        life.addLifes(5);

        MainLevel.reloadLevel();
    }
}
