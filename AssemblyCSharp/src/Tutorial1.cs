/*
 * Runs the first-level tutorial as numbered steps held in stepTuto. A click on the panel or a call
 * to magnetActivated advances the step and plays the "hide" animation. hide, which this class
 * never calls directly, sets the text and arrows for the current step. At step 7 it closes the
 * curtain and loads Level1. The static isActive picks which setup Start performs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial1 : MonoBehaviour {

    private int stepTuto;

    public static bool isActive;

    // Use this for initialization
    void Start() {

        Life lifes = GameObject.Find("Lifes").GetComponent<Life>();

        // With zero lives setup is skipped and stepTuto stays 0.
        if(lifes.getLifes() != 0)
        {
            stepTuto = 1;


            // When isActive is false, the magnet is paused but clickable and the first arrow is
            // hidden. When isActive is true, the magnet runs, the panel and arrow are moved and
            // the countdown is disabled.
            if (!isActive) {

                MagnetTuto.clickable = true;
                GameObject.Find("Magnet").GetComponent<MagnetTuto>().paused = true;
                GameObject.Find("root_arrow (1)").transform.Find("arrow").gameObject.SetActive(false);
            }
            else {
                GameObject.Find("Magnet").GetComponent<MagnetTuto>().paused = false;
                this.transform.position = new Vector3(0f, -4.38f, 0f);
                GameObject.Find("root_arrow (1)").transform.position = new Vector3(-1.3f, -1.4f, 0f);
                GameObject.Find("root_CountDown").SetActive(false);
            }
        }

    }
	
	// Update is called once per frame
	void Update() {

    }

    //click on tutorial1
    void OnMouseUp() {
        // Clicks are ignored at step 2, so leaving step 2 requires magnetActivated, the blackhole
        // click the step 2 text asks for.
        if (stepTuto != 2) {
            stepTuto++;

            if (MusicControl.isSoundEnabled == true) {
                GetComponent<AudioSource>().Play();
            }

            GetComponent<Animator>().Play("hide");
        }
    }

    public IEnumerator launchLevel1WithoutTuto() {

        yield return new WaitForSeconds(0.25f);

        GameObject.Find("rideau").GetComponent<Rideau>().OpenClose();

        yield return new WaitForSeconds(0.75f);
        // The 0.75 s wait follows the curtain trigger so the load happens behind the closing
        // curtain.
        Application.LoadLevel("Level1");
        // Clearing isActive sends the next Tutorial1 to start through the first branch of Start.
        isActive = false;
    }

    public void magnetActivated() {
        GetComponent<Animator>().Play("hide");
        // Counts the blackhole click as a step, for example 2 to 3.
        stepTuto++;
    }

    //hide tuto
    private void hide() {

        //Phase 2
        if (stepTuto == 2) {
            GameObject.Find("TutoText").GetComponent<TextMesh>().text = "Activate BLACKHOLES  to \nattract  Bob to them! \n(Click on BLACKHOLE)";
            GameObject.Find("root_arrow (1)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (2)").transform.Find("arrow").gameObject.SetActive(true);
            MagnetTuto.clickable = true;
        }

        //Phase 3 
        if (stepTuto == 3) {
            // Step 3 makes the magnet unclickable again.
            GameObject.Find("TutoText").GetComponent<TextMesh>().text = "When Bob will be \n on the good way \nclick again on BLACKHOLE \nto deactivate it. \n(Click HERE)";
            GameObject.Find("root_arrow (2)").transform.Find("arrow").gameObject.SetActive(false);
            MagnetTuto.clickable = false;
        }

        //Phase 4
        else if (stepTuto == 4) {
            // Step 4 shows arrows 3 to 6.
            GameObject.Find("TutoText").GetComponent<TextMesh>().text = "Be careful! If bob goes \n out of the screen \nyou loose a life!\n(CLICK HERE)";
            GameObject.Find("root_arrow (2)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (3)").transform.Find("arrow").gameObject.SetActive(true);
            GameObject.Find("root_arrow (4)").transform.Find("arrow").gameObject.SetActive(true);
            GameObject.Find("root_arrow (5)").transform.Find("arrow").gameObject.SetActive(true);
            GameObject.Find("root_arrow (6)").transform.Find("arrow").gameObject.SetActive(true);
        }

        //phase 5
        else if (stepTuto == 5) {
            // Step 5 keeps only arrow 6.
            GameObject.Find("TutoText").GetComponent<TextMesh>().text = "the progress bar shows \n when you get another \nlife! \n(CLICK TO FINISH TUTORIAL)";
            GameObject.Find("root_arrow (3)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (4)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (5)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (6)").transform.Find("arrow").gameObject.SetActive(true);
        }
        //phase 6
        else if (stepTuto == 6) {
            // Step 6 hides every arrow.
            GameObject.Find("TutoText").GetComponent<TextMesh>().text = "You know the basics \n Let's see what you get! \n(CLICK TO FINISH TUTORIAL)";
            GameObject.Find("root_arrow (3)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (4)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (5)").transform.Find("arrow").gameObject.SetActive(false);
            GameObject.Find("root_arrow (6)").transform.Find("arrow").gameObject.SetActive(false);
        }
        //FIN
        else if (stepTuto == 7) {
            //hide tutoText
            StartCoroutine("launchLevel1WithoutTuto");
            // Moves the panel aside while the coroutine closes the curtain.
            this.transform.position = new Vector3(-8f, -4.38f, 0f);
        }
    }

}
