/*
 * Slides a pop-up 7 units to the left and holds it there for a second. It then adds 10 coins,
 * refreshes the coin display and slides back. Once it is back in place it hides itself, and Init
 * can then start it again.
 */
using UnityEngine;

public class DailyKillPop : MonoBehaviour {

    Vector3 oriPos;
    float targetX;
    float speed;
    float timer;
    bool inited;
    bool goBack;
	// Use this for initialization
	void Start () {
		
	}

    public void Init()
    {
        // Init does nothing while a run is in progress, so the start position is never taken
        // mid-slide.
        if (!inited)
        {
            oriPos = transform.localPosition;
            targetX = transform.localPosition.x - 7f;
            speed = 1;
            timer = 0;
            inited = true;
            goBack = false;
        }
    }

    void Update()
    {
        if (inited)
        {
            if (!goBack)
            {
                if (transform.localPosition.x <= targetX)
                {
                    timer += Time.deltaTime;

                    if (timer >= 1)
                    {
                        goBack = true;
                        GameObject.Find("GameManager").GetComponent<GameManager>().DM.totalCoin += 10;
                        GameObject.Find("Controller").GetComponent<ScoringController>().updateCoin(0);

                    }

                }
                else
                {
                    // Speed scales with the ratio of world x to the target local x, so it changes
                    // as the pop-up moves.
                    transform.Translate(Vector3.left * (speed * transform.position.x / targetX) * Time.deltaTime);
                }
            }
            else
            {
                transform.Translate(Vector3.right * (speed * transform.position.x / targetX) * Time.deltaTime);

                if (transform.localPosition.x >= oriPos.x)
                {
                    // Clearing inited lets the next Init record a fresh start position.
                    inited = false;
                    timer = 0;
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
