using UnityEngine;

/// <summary>
/// Skip button: pressed sprite on down, then on release either opens loading in the tutorial or
/// asks GameManager to change scene.
/// </summary>
public class SkipTutorial : MonoBehaviour {

    /// <summary>
    /// Index 0 is the normal sprite and index 1 the pressed one, so at least two are required.
    /// </summary>
    public Sprite[] skipSpr;
    public GameObject loadingScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = skipSpr[1];
        GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush, false, 0.7f);
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = skipSpr[0];
		if(GameObject.Find("GameManager").GetComponent<GameManager>().gameState==GameManager.SceneState.TUTORIAL){
            // Skipping counts as done too, saved as "Tutor" so the next start skips the tutorial.
            GameObject.Find("GameManager").GetComponent<GameManager>().DM.skipTutor = true;
            GameObject.Find("GameManager").GetComponent<GameManager>().SavePPData();
            loadingScreen.SetActive(true);
        }
        else{
            GameObject.Find("GameManager").GetComponent<GameManager>().changeScene = true;
        }
    }
}
