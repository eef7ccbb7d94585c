/*
 * Builds the game's scenes in code, together with a PointThrower prefab and two bullet prefabs,
 * and registers them with the engine under the names the scripts load. Each scene function runs
 * when its scene loads and makes only the objects that other scripts look up by name, with the
 * components those scripts fetch. Make, Button and AddMagnet carry the repeated setup. The extern
 * alias keeps the Part assembly's Magnet and Plateform apart from the main assembly's classes of
 * the same name.
 */
extern alias part;
using System;
using UnityEngine;

// The scenes that Unity's editor would hold, built in code: only the objects that their scripts
// look up or that a job needs. No art: a coloured SpriteRenderer stands for a sprite.
public static class Scenes {
	/// <summary>
	/// Layer index for the bodies a magnet pulls. The mask set on each magnet is 1 &lt;&lt; 8 =
	/// 256, so only objects given this layer are caught.
	/// </summary>
	const int MagnetLayer = 8;

	public static void Register () {
		// Registration order gives the build indexes: Menu 0, ChooseLevel 1, Level1 2, Level2 3.
		// Part stays out of the build and loads by name only.
		Engine.AddScene ("Menu", Menu);
		Engine.AddScene ("ChooseLevel", ChooseLevel);
		Engine.AddScene ("Level1", () => Level (true));
		Engine.AddScene ("Level2", () => Level (false));
		Engine.AddScene ("Part", Part, false);
		Engine.AddPrefab (Make ("PointThrower", 0, 0, null, typeof (laser)));
		GameObject particle = Make ("root_laserParticle", 0, 0, null);
		// Children must be made before AddPrefab, which removes the prefab and the children it has
		// at that moment from the scene. A child added later would stay in the scene.
		Make ("bullet", 0, 0, particle.transform, typeof (Animator), typeof (Point), typeof (CircleCollider2D)).transform.localScale = Vector3.one * 0.2f;
		Engine.AddPrefab (particle);
		GameObject bullet = Make ("root_bullet", 0, 0, null);
		Make ("bullet", 0, 0, bullet.transform, typeof (Animator));
		Engine.AddPrefab (bullet);
	}

	static GameObject Make (string name, float x, float y, Transform parent, params Type[] components) {
		GameObject g = new GameObject (name);
		// The parent is set before the position, and the position is a world one, so giving a
		// child its parent's x and y puts it on the parent.
		g.transform.parent = parent;
		g.transform.position = new Vector3 (x, y, 0);
		foreach (Type type in components)
			g.AddComponent (type);
		return g;
	}

	// A button whose animation clips call hide and showed when they end.
	static GameObject Button (string name, float x, float y, Transform parent, params Type[] components) {
		GameObject g = Make (name, x, y, parent, components);
		Animator animator = g.AddComponent<Animator> ();
		// Playing or triggering hide sends hide, and infoLevel sends showed, half a second later.
		// Both share one Animator, so a new Play or SetTrigger on it drops any event still
		// pending.
		animator.AddEvent ("hide", "hide", 0.5f);
		animator.AddEvent ("infoLevel", "showed", 0.5f);
		g.AddComponent<AudioSource> ();
		return g;
	}

	static void Menu () {
		Make ("MainMenu", 0, 0, null, typeof (MainMenu));
		Button ("Play", 0, 0, null, typeof (LoadScene)).GetComponent<LoadScene> ().nameScene = "ChooseLevel";
		Make ("no_music", -2, -4, Make ("music", -2, -4, null, typeof (MusicControl)).transform).SetActive (false);
		Make ("sound_on", 2, -4, Make ("sound", 2, -4, null, typeof (SoundControl)).transform);
		robot bot = Make ("robot", 0, 3, null, typeof (robot)).GetComponent<robot> ();
		bot.clip_happy = new AudioClip ("happy");
		bot.clip_angry = new AudioClip ("angry");
		bot.gameObject.AddComponent<AudioSource> ().clip = bot.clip_happy;

		// Kept from the first visit on by their own scripts.
		if (GameObject.Find ("rideau") != null)
			return;
		// Building these again on a return to Menu would make duplicates.
		GameObject camera = Make ("Main Camera", 0, 0, null, typeof (Camera), typeof (Animator), typeof (MainCamera));
		camera.transform.position = new Vector3 (0, 0, -10);
		Animator moves = camera.GetComponent<Animator> ();
		// These keys match the worldName values that the ChooseLevel arrows get, and each event
		// fires one second after its clip starts.
		moves.AddEvent ("world1To2", "onWorld2", 1);
		moves.AddEvent ("world2To1", "onWorld1", 1);
		moves.AddEvent ("world2To3", "onWorld3", 1);
		moves.AddEvent ("world3To2", "onWorld2", 1);
		GameObject lifes = Make ("root_Lifes", 0, 5.8f, camera.transform);
		Make ("progressBarFiller", -1, 5.8f, Make ("life_jauge", -1, 5.8f, lifes.transform, typeof (ProgressBarFiller)).transform, typeof (SpriteRenderer));
		Make ("Lifes", 1, 5.8f, lifes.transform, typeof (TextMesh), typeof (Life));
		Make ("rideau", 0, 0, null, typeof (Rideau), typeof (Animator)).GetComponent<Animator> ().AddEvent ("loadLevel", "hide", 1.5f);
		AudioSource music = Make ("Music", 0, 0, null, typeof (Music), typeof (AudioSource)).GetComponent<AudioSource> ();
		music.clip = new AudioClip ("music");
		music.Play ();
	}

	static void ChooseLevel () {
		Make ("MainChooseLevel", 0, 0, null, typeof (MainChooseLevel));
		Make ("GoToLevel", 3, -6, null, typeof (GoToLevel));
		Make ("ClickCatcher", 0, 0, null, typeof (ClickCatcher), typeof (AudioSource));
		GameObject info = Make ("root_infoLevel", -7, 0, null, typeof (LoadScene), typeof (AudioSource));
		Button ("infoLevel", -7, 0, info.transform, typeof (infoLevel), typeof (SpriteRenderer));
		GameObject panel = Button ("root_info", -7, 0, info.transform, typeof (root_info));
		// The info panel starts hidden, and its best-time text and three grey stars are made
		// inside it, so they stay hidden with it.
		panel.SetActive (false);
		Make ("BestTime", -7, 0, panel.transform, typeof (TextMesh));
		foreach (string star in new[] { "star", "star (1)", "star (2)" })
			Make (star, -7, 0, panel.transform, typeof (SpriteRenderer)).GetComponent<SpriteRenderer> ().color = Color.grey;
		// Level31 is one that no unlock reaches.
		foreach ((string name, float x, float y) in new[] { ("ButtonLevel1", -2.5f, -3f), ("ButtonLevel2", 1f, 0f), ("ButtonLevel31", 2.5f, 3f) }) {
			GameObject button = Make (name, x, y, null, typeof (ButtonLevel), typeof (SpriteRenderer), typeof (Animator), typeof (AudioSource));
			button.GetComponent<ButtonLevel> ().not_enabled = new AudioClip ("not_enabled");
			button.GetComponent<SpriteRenderer> ().color = Color.grey;
			// With the animator disabled, playing a state on a locked button sends no event.
			button.GetComponent<Animator> ().enabled = false;
			Make ("lock", x, y, button.transform);
		}
		Make ("Ball", -2.5f, -5, null, typeof (Ball), typeof (Rigidbody2D), typeof (SpriteRenderer)).transform.localScale = Vector3.one * 0.6f;
		foreach (string world in new[] { "1To2", "2To1", "2To3", "3To2" }) {
			GameObject arrow = Button ("arrowWorld", 3, 5, Make ("root_arrowWorld" + world, 3, 5, null).transform, typeof (arrowLevel));
			arrow.GetComponent<arrowLevel> ().worldName = "world" + world;
			arrow.SetActive (false);
		}
		Make ("gun", -3, 5, null, typeof (gun_anim_choose));
		Make ("root_panel", 0, -5, null, typeof (Animator)).GetComponent<Animator> ().SetBool ("selectLevel", true);
		Make ("Hide", 3, -5, null, typeof (Hide), typeof (BoxCollider2D));
	}

	// Level1 is the tutorial level; Level2 has two goals, a block, a ufo, a gun and a second magnet.
	static void Level (bool tutorial) {
		// The tutorial magnet uses type MagnetTuto and half the force, 1.5 instead of 3.
		AddMagnet ("Magnet", 0, 3.5f, tutorial ? typeof (MagnetTuto) : typeof (Magnet), tutorial ? 1.5f : 3);
		MainLevel main = Make ("MainLevel", 0, 0, null, typeof (MainLevel), typeof (AudioSource)).GetComponent<MainLevel> ();
		// One clip serves both as the AudioSource's clip and as yeepee.
		main.yeepee = main.GetComponent<AudioSource> ().clip = new AudioClip ("yeepee");
		main.crowd = new AudioClip ("crowd");
		main.awww = new AudioClip ("awww");
		GameObject ball = Make ("Ball", 0, -4.5f, null, typeof (Ball), typeof (Rigidbody2D), typeof (CircleCollider2D), typeof (SpriteRenderer));
		// The ball is the only object in a level on MagnetLayer. With the Level2 magnet at (0,
		// 3.5) and the ball at (0, −4.5) it sits 8 units off, so wearoff is about 1 − 8/10 = 0.2
		// and the first pull about 3 × 0.2 = 0.6.
		ball.layer = MagnetLayer;
		ball.transform.localScale = Vector3.one * 0.6f;
		Make ("CountDown", 0, 0, Make ("root_CountDown", 0, 0, null).transform, typeof (CountDown), typeof (TextMesh)).SetActive (false);
		Make ("pauseButton", 3, 6, null, typeof (Pause), typeof (Animator), typeof (AudioSource));
		Make ("Timer", -2, 6, null, typeof (Timer), typeof (TextMesh), typeof (Animator));
		Make ("BestTimer", 0, 6, null, typeof (TextMesh));
		GameObject texts = Make ("root_YouWinText", 0, 2, null);
		foreach (string text in new[] { "YouLooseText", "YouWinText", "BestScoreText", "particle", "particle (1)", "particle (2)", "particle (3)", "starEndLevel", "starEndLevel (1)", "starEndLevel (2)" })
			Make (text, 0, 2, texts.transform, typeof (TextMesh)).SetActive (false);
		Make ("fond_bleu", 0, 0, null, typeof (Animator));
		Button ("Home_button", -7, 0, null, typeof (HomeButton));
		Button ("Restart_button", -7, 0, null, typeof (ReloadLevel));
		Button ("Next_button", -7, 0, null, typeof (NextButton));
		Button ("Video_button", -7, 0, null, typeof (WatchVideo));
		Button ("FB_button", -7, 0, null, typeof (FB_button));
		Button ("VideoPanel", -7, 0, null, typeof (VideoPanel));
		// The tutorial has one goal at y 1 and Level2 has two, at y −2 and 0.5, each with its
		// hidden etoile beside it under one root.
		foreach (float y in tutorial ? new[] { 1f } : new[] { -2f, 0.5f }) {
			Transform root = Make ("root_goal", 0, y, null).transform;
			GameObject goal = Make ("Goal", 0, y, root, typeof (Goal), typeof (Rigidbody2D), typeof (BoxCollider2D), typeof (SpriteRenderer), typeof (AudioSource), typeof (Animator));
			goal.transform.localScale = Vector3.one * 0.5f;
			goal.GetComponent<Goal> ().clip_1 = new AudioClip ("goal_1");
			goal.GetComponent<Goal> ().clip_2 = new AudioClip ("goal_2");
			Make ("etoile", 0, y, root, typeof (etoile)).SetActive (false);
		}
		if (tutorial) {
			Button ("Tutorial1Label", 0, -2, null, typeof (Tutorial1));
			Make ("TutoText", 0, -2, null, typeof (TextMesh)).GetComponent<TextMesh> ().text = "Welcome! (CLICK HERE)";
			for (int i = 1; i <= 6; i++)
				Make ("arrow", -2, i - 4, Make ("root_arrow (" + i + ")", -2, i - 4, null).transform).SetActive (i == 1);
		} else {
			Make ("Block", 2.5f, 0, null, typeof (Block), typeof (BoxCollider2D));
			Make ("ufo", -3, 5.5f, null, typeof (ufo), typeof (BoxCollider2D));
			Make ("gun", 3, -5.5f, null, typeof (gun_anim));
			AddMagnet ("Magnet (1)", 3.2f, -4.5f, typeof (Magnet), 3);
		}
	}

	static void AddMagnet (string name, float x, float y, Type type, float force) {
		GameObject magnetObject = Make (name, x, y, null, type, typeof (Animator), typeof (AudioSource), typeof (SpriteRenderer), typeof (CircleCollider2D));
		// type must be Magnet or derive from it, or GetComponent gives null and the next line
		// throws.
		Magnet magnet = magnetObject.GetComponent<Magnet> ();
		magnet.MagnetLayer = 1 << MagnetLayer;
		magnet.FieldRadius = 10;
		magnet.FieldForce = force;
		magnet.on = new AudioClip ("on");
		magnet.off = new AudioClip ("off");
		// Grey is the off look, the same colour the magnet's tap handler sets when it switches
		// off.
		magnetObject.GetComponent<SpriteRenderer> ().color = Color.grey;
	}

	// The older part's scene, started by name.
	static void Part () {
		// This scene makes its own camera, because Menu's kept camera exists only if Menu was
		// loaded first.
		Make ("Main Camera", 0, 0, null, typeof (Camera)).transform.position = new Vector3 (0, 0, -10);
		GameObject magnetObject = Make ("Magnet", 0, 2, null, typeof (part::Magnet), typeof (AudioSource), typeof (SpriteRenderer));
		part::Magnet magnet = magnetObject.GetComponent<part::Magnet> ();
		magnet.MagnetLayer = 1 << MagnetLayer;
		magnet.FieldRadius = 5;
		magnet.FieldForce = 3;
		magnet.on = new AudioClip ("on");
		magnet.off = new AudioClip ("off");
		magnetObject.GetComponent<SpriteRenderer> ().color = Color.grey;
		// The rock starts 3 units below the magnet, so with radius 5 its wearoff is 1 − 3/5 = 0.4
		// and, once the magnet is on, the pull is 3 × 0.4 = 1.2.
		GameObject rock = Make ("Rock", 0, -1, null, typeof (Rigidbody2D), typeof (CircleCollider2D), typeof (SpriteRenderer));
		rock.layer = MagnetLayer;
		rock.transform.localScale = Vector3.one * 0.5f;
		Make ("Plateform", 0, -4, null, typeof (part::Plateform), typeof (SpriteRenderer));
	}
}
