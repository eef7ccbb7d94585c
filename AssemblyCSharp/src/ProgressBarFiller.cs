/*
 * Grows the child sprite "progressBarFiller" sideways over time, shifting it right as it widens so
 * it appears to fill from a fixed left edge. Start caches the filler, its starting x and the
 * target scale. Update passes frame time to addAt while start() has been called and stop() has
 * not. The fill speed comes from the static totalTimeToFill, which every instance shares and which
 * must be set to a nonzero value before filling. reset() restores scale 1 and the cached x.
 */
using UnityEngine;

public class ProgressBarFiller : MonoBehaviour {

    public static float totalTimeToFill;

    private Transform progressBarFiller;
    private float scaleToReach;

    private float init_pos_x;

    private bool isStarted;

    // Use this for initialization
    void Start () {

        isStarted = false;

        float w = 112f;
        float x = 5f;

        // 112 / 5 gives 22.4, the x scale at which growth stops.
        scaleToReach = w / x;

        progressBarFiller = transform.Find("progressBarFiller");
        init_pos_x = progressBarFiller.position.x;
    }
	
	// Update is called once per frame
	void Update () {
        if (isStarted) {
            addAt(Time.deltaTime);
        }
	}

    /*loading progress is only visual*/
    public void addAt(float delta_time) {

        /*load progress*/

        if (progressBarFiller.localScale.x <= scaleToReach) {

            float beforeSize = progressBarFiller.GetComponent<Renderer>().bounds.size.x;
            // to_add is scale gained per second, so the bar reaches scaleToReach after
            // totalTimeToFill seconds; with 10 s that is 22.4 / 10 = 2.24 per second. The check
            // runs before each step, so the last step can pass 22.4 slightly.
            float to_add = scaleToReach / totalTimeToFill;

            progressBarFiller.localScale += new Vector3(delta_time * to_add, 0f, 0f);
            float afterSize = progressBarFiller.GetComponent<Renderer>().bounds.size.x;
            // Shifting by half the width gained keeps the left edge in place when the sprite is
            // centred on its pivot.
            float diff = (afterSize - beforeSize)/2;
            progressBarFiller.position += new Vector3(diff, 0f, 0f);

        }
    }

    public void setAt(float delta_time) {

        /*load progress*/

        if (progressBarFiller.localScale.x <= scaleToReach) {

            float beforeSize = progressBarFiller.GetComponent<Renderer>().bounds.size.x;
            float to_add = scaleToReach / totalTimeToFill;

            // Unlike addAt, this sets the scale from the given time instead of adding to it.
            progressBarFiller.localScale =  new Vector3(delta_time * to_add, 1f, 0f);
            float afterSize = progressBarFiller.GetComponent<Renderer>().bounds.size.x;
            float diff = (afterSize - beforeSize) / 2;
            progressBarFiller.position += new Vector3(diff, 0f, 0f);

        }
    }

    public void start() {
        this.isStarted = true;
    }

    public void stop() {
        this.isStarted = false;
    }

    public void reset() {
        progressBarFiller.localScale = new Vector3(1, 1, 1);
        Vector3 pos = progressBarFiller.position;
        progressBarFiller.position = new Vector3(init_pos_x, pos.y, pos.z);
    }

}
