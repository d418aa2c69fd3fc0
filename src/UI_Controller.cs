/*
 * Once complete is true, sets the Animator's Complete flag each frame and pauses the game after
 * about three seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Controller : MonoBehaviour {

    Animator anim;

    public bool complete;
    public float count;

    void Start() {
        count = 0;
        anim = GetComponent<Animator>();
    }

    void Update() {
        if (complete == true) {
            anim.SetBool("Complete", true);
            // Counts scaled seconds, so count stops growing once timeScale is 0; for example, at
            // 60 fps it reaches 3 after about 180 frames.
            count += 1 * Time.deltaTime;
            if (count >= 3) {
            Time.timeScale = 0;
            }
        }
    }
}
