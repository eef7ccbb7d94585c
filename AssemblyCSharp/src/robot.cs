/*
 * Robot that answers clicks with a sound and turns angry on the third click within its cooldown.
 * After 3 s it switches back to the happy clip and clears the count.
 */
using UnityEngine;

public class robot : MonoBehaviour {

    public float cooldown_angry;
    public bool is_pissed_off;
    public int times_clicking;

    public AudioClip clip_angry;
    public AudioClip clip_happy;


    void Start() {
        is_pissed_off = false;
        cooldown_angry = 3f;
        times_clicking = 0;
    }

    // Update is called once per frame
    void Update() {
        // The countdown starts at the first click. Clicks before anger do not refresh it, so the
        // count resets 3 s after that first click.
        if (is_pissed_off || times_clicking > 0) {
            cooldown_angry -= Time.deltaTime;
        }

        if (cooldown_angry <= 0f) {
            is_pissed_off = false;
            times_clicking = 0;
            GetComponent<AudioSource>().clip = clip_happy;
            cooldown_angry = 3f;
        }

    }

    void OnMouseUp() {
        // times_clicking is checked before it is incremented. Clicks one and two play the happy
        // clip and click three plays the angry one.
        if (times_clicking == 2) {
            GetComponent<AudioSource>().clip = clip_angry;
            is_pissed_off = true;
        }

        times_clicking++;

        if (is_pissed_off) {
            /*refresh cooldownAngry*/
            cooldown_angry = 3f;
        }

        if (MusicControl.isSoundEnabled == true) {
            GetComponent<AudioSource>().Play();
        }

    }
}
