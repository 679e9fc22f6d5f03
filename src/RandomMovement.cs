/*
 * Walks the object back and forth between its starting local position and posX. It picks a random
 * speed each frame and flips its horizontal scale to face the way it is moving. It freezes while
 * the TutorialControl state is 6, and while that state is 2 it switches to fast movement and a
 * sped-up animator.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {

    public Vector3 posX;
    Vector3 startX;

    /// <summary>
    /// A value of 0 means heading to posX, and 1 means returning to the start position.
    /// </summary>
    int state;
    public TutorialControl TC;
    float speed;
    float maxSpeed;
    Animator animator;
	// Use this for initialization
	void Start () {
        startX = transform.localPosition;
        state = 0;
        speed = 0.2f;
        maxSpeed = 1f;
        // This overwrites any TutorialControl assigned in the Inspector.
        TC = GameObject.Find("TutorialController").GetComponent<TutorialControl>();
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if (TC.state != 6)
        {
            if (TC.state == 2)
            {
                // These values are never reset, so the fast movement stays after the tutorial
                // state leaves 2.
                speed = 2;
                maxSpeed = 2.1f;
                animator.speed = 16;
            }
            switch (state)
            {
                case 0:
                    // MoveTowards never overshoots its target, so x eventually equals posX.x
                    // exactly and the equality test below can succeed.
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, posX, Random.Range(speed, maxSpeed) * Time.deltaTime);
                    if (posX.x > transform.localPosition.x)
                    {
                        // A target to the right gets a negative x scale, and a target to the left
                        // gets a positive one. The magnitude is always set to 6, replacing any
                        // earlier scale.
                        if (transform.localScale.x > 0)
                            transform.localScale = new Vector3(-6, 6, 1);
                    }
                    else if (posX.x < transform.localPosition.x)
                    {
                        if (transform.localScale.x < 0)
                            transform.localScale = new Vector3(6, 6, 1);
                    }
                    if (transform.localPosition.x == posX.x)
                    {
                        state = 1;
                    }
                    break;
                case 1:
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, startX, Random.Range(speed, maxSpeed) * Time.deltaTime);
                    if (startX.x > transform.localPosition.x)
                    {
                        if (transform.localScale.x > 0)
                            transform.localScale = new Vector3(-6, 6, 1);
                    }
                    else if (startX.x < transform.localPosition.x)
                    {
                        if (transform.localScale.x < 0)
                            transform.localScale = new Vector3(6, 6, 1);
                    }
                    if (transform.localPosition.x == startX.x)
                    {
                        state = 0;
                    }
                    break;
            }
        }
	}
}
