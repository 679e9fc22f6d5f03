using UnityEngine;

public class MoveDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Walks right at 3.5 units per second; MoveTowards lands exactly on 12, so the equality
        // test below does fire.
        this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, new Vector3(12.0f, this.transform.localPosition.y, this.transform.localPosition.z), 3.5f * Time.deltaTime);

        if (this.transform.localPosition.x == 12.0f)
        {
            Destroy(gameObject);
        }
	}
}
