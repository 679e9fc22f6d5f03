using UnityEngine;

public class PopUpQuitController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public Sprite[] sprButton;

	void OnMouseDown()
	{
		if(name=="btn_yes")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[1];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
		if(name=="btn_no") 
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[3];
			GameObject.Find("GameManager").GetComponent<GameManager>().playSFX(gameObject, GameManager.NameAudio.ButtonPush);
		}
	}
	
	void OnMouseUp()
	{
		if(name=="btn_yes")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[0];

			#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
			#else
			Application.Quit();
			#endif
		}
		if(name=="btn_no")
		{
			GetComponent<SpriteRenderer>().sprite = sprButton[2];
			Time.timeScale = 1;
			Destroy(GameObject.Find("PopUp_Quit(Clone)"));
		}
	}

}
