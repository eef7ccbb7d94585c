/*
 * Shows elapsed play time as minutes:seconds:hundredths in a TextMesh. The state is static, so any
 * code can stop, resume or read it.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    public static bool isStarted;
    public static float time;

    // Use this for initialization
    void Start () {
        // Each new Timer resets the shared time to zero, paused.
        isStarted = false;
        time = 0;
    }
	
	// Update is called once per frame
	void Update () {

        if (isStarted) {
            time += Time.deltaTime;
            int seconds = (int) (time % 60);
            int minutes = (int)(time / 60);
            // For time 75.437: seconds 15, minutes 1, msecs 7543 % 100 = 43, shown as "1:15:43".
            int msecs = (int)(time * 100);
            msecs %= 100;

            GetComponent<TextMesh>().text = string.Format("{0:0}:{1:00}:{2:00}", minutes, seconds, msecs);

        }
    }

    public static void Stop() {
        isStarted = false;
    }

    public static void ReStart() {
        isStarted = true;
    }

    public static float getTime() {
        return time;
    }

}
