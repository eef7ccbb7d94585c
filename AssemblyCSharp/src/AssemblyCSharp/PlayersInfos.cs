/*
 * Stores each level's progress in PlayerPrefs: the lock state under the level name, the best time
 * under the name plus "BestTime", and the star count under the name plus "Stars", with "lifes" and
 * "FB" as global keys. The recording methods read the shared Timer and the loaded scene's name.
 * They must therefore run after the timer has stopped at the end of a level. recordBestTime also
 * sets MainLevel.bestScoreIsBeaten, which the end-of-level sequence reads afterwards.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class PlayersInfos
	{
		public PlayersInfos ()
		{
		}


		public static bool isLocked(string level){
			
			// A level with no stored key counts as locked. A stored 0 means locked and any other
			// value means unlocked, matching setLocked, which writes 0 for locked.
			if(PlayerPrefs.HasKey(level))
				return PlayerPrefs.GetInt(level) == 0;
			return true;
		}
		
		public static void setLocked(string level, bool isLocked){
			
			
			PlayerPrefs.SetInt(level, isLocked ? 0 : 1);
		}

		public static string getBestTime(string level){
			String key = level + "BestTime";
			string time = "No time!";
			if (PlayerPrefs.HasKey (key)) {
				float timeFloat = PlayerPrefs.GetFloat(key);			
				// The cast applies before % and /, so whole seconds are split. For 75.456 s: sec =
				// 75 % 60 = 15, min = 75 / 60 = 1, and msec = 7545 % 100 = 45, giving "1:15:45",
				// where the last field is hundredths.
				int sec = (int) timeFloat % 60;
				int min = (int) timeFloat / 60;
				int msec = (int) (timeFloat * 100.0f); 
				msec %= 100;
				time = String.Format("{0:0}:{1:00}:{2:00}", min, sec, msec);
			}
			
			
			return time;
		}

		public static void recordBestTime(){
			String key = Application.loadedLevelName + "BestTime";
			// A lower time is better. A new time is stored when there is no record yet or when it
			// is strictly lower, so tying the record does not set bestScoreIsBeaten.
			if (PlayerPrefs.HasKey (key)) {
				if( PlayerPrefs.GetFloat(key) > Timer.getTime()){
					MainLevel.bestScoreIsBeaten = true;
					PlayerPrefs.SetFloat(key, Timer.getTime());
				}
			}else{
				MainLevel.bestScoreIsBeaten = true;
				
				PlayerPrefs.SetFloat(key, Timer.getTime());
			}
			PlayerPrefs.Save();
		}

		public static int getNumberOfStars(string level){
			if (PlayerPrefs.HasKey (level+"Stars")) {
				return PlayerPrefs.GetInt(level + "Stars");
			}
			
			return 0;
		}
		
		public static string getNumberLifes(){
			// Returns two digits with zero padding, so 3 lives gives "03", and "00" when no count
			// is stored.
			string i = "00";
			if (PlayerPrefs.HasKey ("lifes")) {
				i = String.Format("{0:00}", PlayerPrefs.GetInt("lifes")); 
			}
			return i;
		}


		public static int calculateStarNumbers(){
			
			// Thresholds in seconds: under 10 gives 3 stars, under 15 gives 2, under 20 gives 1,
			// and otherwise 0. For example, 12.3 s gives 2.
			if( Timer.getTime() < 10){
				return 3;
			}else{
				if( Timer.getTime() < 15){
					return 2;
				}else{
					if( Timer.getTime() < 20){
						return 1;
					}else{
						return 0;
					}}}
		}

		public static bool hasLikedFB(){
			// A missing key reads as 0, so a player who never liked counts as not liked.
			return PlayerPrefs.GetInt ("FB") == 1;
		}

		public static void setLikedFB(bool isLiked){
			
			
			PlayerPrefs.SetInt("FB", isLiked ? 1 : 0);
		}

		public static void saveStarsNumbers(){
			String key = Application.loadedLevelName + "Stars";
			int starNumbers = calculateStarNumbers ();
			// Keeps the best star count ever earned. Unlike recordBestTime, this method does not
			// call PlayerPrefs.Save.
			if (PlayerPrefs.HasKey (key)) {
				if( PlayerPrefs.GetInt(key) < starNumbers){
					
					PlayerPrefs.SetInt(key, starNumbers);
				}
			}else{
				
				PlayerPrefs.SetInt(key, starNumbers);
			}
		}


	}
}
