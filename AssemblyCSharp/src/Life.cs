/*
 * Keeps the saved life count in PlayerPrefs between 0 and 10 and refills one life every 500
 * seconds. Start credits lives earned since the saved refill time. Update adds one whenever that
 * time passes and schedules the next. consumeLife starts the clock when leaving full and schedules
 * a full-lives notification. addLifes clamps the count and updates the text and progress bar.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class Life : MonoBehaviour {

	// Use this for initialization
	private float secToHaveOneLife;
	public static int maxLife;
	float countdownOneLife;
	DateTime nextTimeLife;
	private ProgressBarFiller progressBar;


	void Start () {


		secToHaveOneLife=500;
		maxLife=10;

		progressBar = GameObject.Find("life_jauge").GetComponent<ProgressBarFiller>();
		ProgressBarFiller.totalTimeToFill = this.secToHaveOneLife;

		if (PlayerPrefs.HasKey("nextTimeLife"))
		{
			this.nextTimeLife = DateTime.Parse(PlayerPrefs.GetString("nextTimeLife"));
			var diff = DateTime.Now.ToUniversalTime() - this.nextTimeLife;
			// Whole elapsed periods become lives: 1,200 seconds past the saved time gives 1200 /
			// 500 = 2. A saved time still in the future gives a negative count, clamped to 0.
			var addLifes = Mathf.Clamp((int)diff.TotalSeconds/(int)this.secToHaveOneLife, 0, Life.maxLife);
			var newLifes = Mathf.Clamp(PlayerPrefs.GetInt("lifes") + addLifes, 0 ,Life.maxLife);
			PlayerPrefs.SetInt("lifes", newLifes);
			PlayerPrefs.Save();
			GetComponent<TextMesh>().text = PlayersInfos.getNumberLifes();
			if(this.getLifes()<Life.maxLife){
				// The bar starts at one period plus the remainder; for 1,200 seconds that is 500 +
				// 1200 % 500 = 700.
				this.progressBar.setAt(this.secToHaveOneLife+ (int)diff.TotalSeconds%(int)secToHaveOneLife);
				this.progressBar.start();
			}
			
			// The saved time moves forward by the lives credited, so two lives push it 1,000
			// seconds later.
			this.nextTimeLife=this.nextTimeLife.AddSeconds(addLifes*this.secToHaveOneLife);
		}
		
		if (!PlayerPrefs.HasKey("lifes"))
		{
			PlayerPrefs.SetInt("lifes", Life.maxLife);
			PlayerPrefs.Save();
		}
		
		GetComponent<TextMesh>().text = PlayersInfos.getNumberLifes();

	}
	
	// Update is called once per frame
	void Update () {
		if(this.getLifes()<Life.maxLife)
		{
			if(DateTime.Now.ToUniversalTime()>=this.nextTimeLife)
			{
				this.addLifes(1);
				this.nextTimeLife = DateTime.Now.ToUniversalTime().AddSeconds(this.secToHaveOneLife);
				PlayerPrefs.SetString("nextTimeLife", this.nextTimeLife.ToString());
				PlayerPrefs.Save();
			}
		}

	}

	public void consumeLife(){
		int lifes = this.getLifes();

		if(lifes == Life.maxLife){
			this.progressBar.start();
			this.nextTimeLife = DateTime.Now.ToUniversalTime().AddSeconds(this.secToHaveOneLife);
			PlayerPrefs.SetString("nextTimeLife", this.nextTimeLife.ToString());
			PlayerPrefs.Save();
		}

		if(lifes > 0){
			PlayerPrefs.SetInt("lifes", lifes-1);
			PlayerPrefs.Save();

			lifes=PlayerPrefs.GetInt("lifes");
			// Seconds until full: 7 lives left gives (10 - 7) * 500 = 1,500.
			int duration= ((Life.maxLife-lifes)*(int) this.secToHaveOneLife);
			Debug.Log("duration= "+duration);
			LocalNotification.SendNotification(1, duration , "Attraction", "You're full of lifes!"); //without custom sound

		}
		
		GetComponent<TextMesh>().text = string.Format("{0:00}", PlayerPrefs.GetInt("lifes"));
	}

	public void addLifes(int number){
		this.progressBar.reset();
		int newLifes = Mathf.Clamp(PlayerPrefs.GetInt("lifes") + number, 0 ,Life.maxLife);
		PlayerPrefs.SetInt("lifes", newLifes);
		PlayerPrefs.Save();
		GetComponent<TextMesh>().text = PlayersInfos.getNumberLifes();
		if(this.getLifes()==Life.maxLife){
			this.progressBar.stop();

		}

	}
	
	public int getLifes(){
		return PlayerPrefs.GetInt("lifes");
	}
	
}
