/*
 * Blinks the attached sprite by switching its alpha between fully opaque and fully transparent
 * every 32 frames.
 */
using UnityEngine;

public class AnimationIcon : MonoBehaviour {

    float countTimer;
    float delayTimer;
    bool activate;
	// Use this for initialization
	void Start () {
        countTimer = 0;
        delayTimer = 32;
        activate = true;
	}
	
	// Update is called once per frame
	void Update () {
        // This counts frames, not seconds, so the blink rate follows the frame rate. At 60 fps
        // each phase lasts about half a second.
        countTimer++;
        if(countTimer>=delayTimer){
            countTimer = 0;
            activate = !activate;
            if(activate){
                this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            else{
                this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
        }
	}
}
