/*
 * Fades the alpha of either the SpriteRenderer or a CanvasGroup toward 0 or 1. Init picks the
 * target and the component. Update calls GoFade each frame while the game is not paused, and
 * GoFade stops itself near the end by clearing inited. SkipFade jumps straight to the final alpha,
 * and GetAlpha reads from whichever component Init chose.
 */
using UnityEngine;

public class FadeSprite : MonoBehaviour 
{
	[HideInInspector]
	public float stepFade;
	[HideInInspector]
	public float speedFade;
	/// <summary>
	/// The target alpha: 1 when fading in, 0 when fading out.
	/// </summary>
	[HideInInspector]
	public float transparency;

	public bool fadeIn;
	[HideInInspector]
	public bool inited;
	[HideInInspector]
	public bool canvasGroup;
    [HideInInspector]
	public GameManager GM;
    
	// Use this for initialization
	void Start () 
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager> ();
	}

	// Update is called once per frame
	void Update () 
	{
		if(inited && !GM.pauseGame) 
		{
			GoFade();
		}
	}

	
	public void Init(float speed, bool FadeIn = false, bool CanvasGroup = false)
	{
		fadeIn = FadeIn;
		stepFade = 0;
		speedFade = speed;
		inited = true;
		canvasGroup = CanvasGroup;
		
		// A fade-in starts from fully transparent; a fade-out starts from whatever alpha the
		// component already has.
		if(fadeIn)
		{
			transparency = 1;
			if(!CanvasGroup)
				gameObject.GetComponent<SpriteRenderer> ().color = new Vector4(GetComponent<SpriteRenderer>().color.r,
				                                                               GetComponent<SpriteRenderer>().color.g,
				                                                               GetComponent<SpriteRenderer>().color.b,
				                                                               0f);
			else
				gameObject.GetComponent<CanvasGroup>().alpha =0;
		}
		else
		{
			transparency = 0f;
		}
	}

	public float GetAlpha()
	{
		if (!canvasGroup)
			return GetComponent<SpriteRenderer>().color.a;
		else
			return GetComponent<CanvasGroup>().alpha;
	    
	}

    /// <summary>
    /// Ends the fade now, setting the alpha to 0 for a fade-out or 1 for a fade-in.
    /// </summary>
    public void SkipFade()
    {
        if (!canvasGroup)
        {
            if (!fadeIn)
            {
                inited = false;
                GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0f);
            }
            else
            {
                inited = false;
                GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1f);
            }
        }
        else
        {
            if (!fadeIn)
            {
                inited = false;
                GetComponent<CanvasGroup>().alpha = 0f;
            }
            else if (fadeIn)
            {
                inited = false;
                GetComponent<CanvasGroup>().alpha = 1f;
            }
        }
    }

	private void GoFade()
	{
		// Used as the Lerp fraction, so each frame covers that share of the remaining gap. If
		// speed times frame time reaches 1, Lerp clamps it and the fade ends in one frame; a speed
		// of 0 never progresses.
		stepFade = speedFade * Time.deltaTime;
		
		float AlphaValue;
		if (!canvasGroup) {
			AlphaValue = Mathf.Lerp (GetComponent<SpriteRenderer> ().color.a, transparency, stepFade);
			GetComponent<SpriteRenderer> ().color = new Vector4 (GetComponent<SpriteRenderer> ().color.r, 
			                                                     GetComponent<SpriteRenderer> ().color.g, 
			                                                     GetComponent<SpriteRenderer> ().color.b, 
			                                                     AlphaValue);
			// Lerp only approaches the target, so the alpha is snapped to 0 or 1 once it passes
			// 0.1 or 0.9. For example, fading out from 1 at speed 1.5 with 0.02 s frames keeps 97%
			// each frame and drops below 0.1 after about 76 frames, roughly 1.5 s.
			if (!fadeIn) {
				if (GetComponent<SpriteRenderer> ().color.a <= 0.1f) {
					inited = false;
					GetComponent<SpriteRenderer> ().color = new Vector4 (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, 0.0f);
				}
			}
			else if (fadeIn) {
				if (GetComponent<SpriteRenderer> ().color.a >= 0.9f) {
					inited = false;
					GetComponent<SpriteRenderer> ().color = new Vector4 (GetComponent<SpriteRenderer> ().color.r, GetComponent<SpriteRenderer> ().color.g, GetComponent<SpriteRenderer> ().color.b, 1.0f);
				}
			}
		}
		else{
			AlphaValue = Mathf.Lerp(GetComponent<CanvasGroup>().alpha, transparency, stepFade);
			gameObject.GetComponent<CanvasGroup>().alpha = AlphaValue;

			if(!fadeIn){
				if(GetComponent<CanvasGroup>().alpha <= 0.1f){
					inited = false;
					GetComponent<CanvasGroup>().alpha = 0;
				}
			}
			else if(fadeIn){
				if(GetComponent<CanvasGroup>().alpha >= 0.9f){
					inited = false;
					GetComponent<CanvasGroup>().alpha = 1;
				}
			}
		}
	}
}
