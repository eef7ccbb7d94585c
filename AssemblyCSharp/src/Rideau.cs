/*
 * Curtain shown between levels that restarts play once it is out of the way. Start keeps its
 * GameObject alive across scene loads. OpenClose fires the "loadLevel" trigger on the child
 * Animator. Both hide and OnBecameInvisible restart the Ball and show the countdown when those
 * objects are found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rideau : MonoBehaviour {

    // Use this for initialization
    void Start() {

        DontDestroyOnLoad(this);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void hide() {

        //reStart la ball et le countdown
        GameObject countDown = GameObject.Find("root_CountDown");
        GameObject ball = GameObject.Find("Ball");

        // Both objects must exist, the level must not be complete and it must not be a life
        // reload.
        if (countDown != null && ball != null && !MainLevel.isLevelComplete && !MainLevel.wasReloadLife) {
            ball.GetComponent<Ball>().isStarted = true;
            countDown.transform.Find("CountDown").gameObject.SetActive(true);
        }

        // Cleared in every case, so a life reload suppresses only one restart.
        MainLevel.wasReloadLife = false;
    }

    public void OpenClose() {
        GetComponentInChildren<Animator>().SetTrigger("loadLevel");
    }

    public void OnBecameInvisible() {

        //reStart la ball et le countdown
        GameObject countDown = GameObject.Find("root_CountDown");

        if (countDown != null) {
            Life lifes = GameObject.Find("Lifes").GetComponent<Life>();
            // With zero lives the ball stays stopped.
            if (lifes.getLifes() != 0) {
                print("LETS gOOOOOOOOO");
                GameObject.Find("Ball").GetComponent<Ball>().isStarted = true;
                countDown.transform.Find("CountDown").gameObject.SetActive(true);
            }
        }
    }

}
