/*
 * Loops a floating note effect. The note rises while it fades, and once it is nearly transparent
 * it jumps back to its start, turns opaque again and alternates between two sprites.
 */
using UnityEngine;

public class MusicNoteAnimation : MonoBehaviour {

    public GameObject note;
    public Sprite notespr1,notespr2;
    Vector3 oriPos;

    int state;

	// Use this for initialization
	void Start () {
        note.GetComponent<SpriteRenderer>().sprite = notespr1;
        // The local position is stored once here and used as the reset point for every cycle.
        oriPos = note.transform.localPosition;
        state = 0;
	}
	
	// Update is called once per frame
	void Update () {
        note.transform.Translate(Vector3.up * Time.deltaTime);
        // Alpha drops by 1.5 per second. Starting from 1, it reaches 0.2 after about 0.53 s, so
        // each cycle rises roughly half a unit.
        note.GetComponent<SpriteRenderer>().color = new Color(note.GetComponent<SpriteRenderer>().color.r, note.GetComponent<SpriteRenderer>().color.g, note.GetComponent<SpriteRenderer>().color.b, note.GetComponent<SpriteRenderer>().color.a - 1.5f * Time.deltaTime);
        if (note.GetComponent<SpriteRenderer>().color.a <= 0.2f)
        {
            note.transform.localPosition = oriPos;
            note.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            if(state==0){
                note.GetComponent<SpriteRenderer>().sprite = notespr2;
                state = 1;
            }
            else{
                note.GetComponent<SpriteRenderer>().sprite = notespr1;
                state = 0;
            }
        }
	}
}
