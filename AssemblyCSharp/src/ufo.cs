using UnityEngine;

public class ufo : MonoBehaviour {

    public bool isGoing;
    public Transform target;

    // Use this for initialization
    void Start() {
        isGoing = false;
        GameObject ball = GameObject.Find("Ball");
        target = ball.transform;
    }

    // Update is called once per frame
    void Update() {

        if (isGoing && target != null) {
            this.transform.position = Vector3.MoveTowards(transform.position, target.position, 0.01f);
        }

    }
}
