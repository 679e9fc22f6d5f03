/*
 * Loads the next scene asynchronously as soon as this object starts, choosing it from
 * GameManager.gameState. From NONE it loads the tutorial, or the main menu if the tutorial is
 * skipped; from TUTORIAL it loads the main menu; from OPENING_SCENE it loads the in-game scene.
 * Any other state loads nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainLoading : MonoBehaviour {

    AsyncOperation operation;

    public GameObject KADEK;
	GameManager GM;
	GameManager.SceneState sc;

	private IEnumerator Start () {
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();

		sc = GM.gameState;

		// NONE means nothing has been played yet: the tutorial unless it is skipped, then the main
		// menu.
		if (sc == GameManager.SceneState.NONE)
		{
			if (!GM.DM.skipTutor)
			{
			    // SceneState values are cast straight to build indices, so each member's integer
			    // must match its scene's position in the build order.
			    operation = SceneManager.LoadSceneAsync((int)GameManager.SceneState.TUTORIAL);
	            
	            // Yielding the bool only makes Unity wait one frame per pass until the load
	            // finishes.
	            while (!operation.isDone)
	            {
	                yield return operation.isDone;
	            }
			} else {
			    operation = SceneManager.LoadSceneAsync((int)GameManager.SceneState.MAIN_MENU);
			    // gameState is updated as the load starts, before the new scene is ready.
			    GM.gameState = GameManager.SceneState.MAIN_MENU;
	            
	            while (!operation.isDone)
	            {
	                yield return operation.isDone;
	            }
			}
		} else if (sc == GameManager.SceneState.TUTORIAL) {
		    operation = SceneManager.LoadSceneAsync((int)GameManager.SceneState.MAIN_MENU);
		    GM.gameState = GameManager.SceneState.MAIN_MENU;
            
            while (!operation.isDone)
            {
                yield return operation.isDone;
            }
		} else if (sc == GameManager.SceneState.OPENING_SCENE) {
		    operation = SceneManager.LoadSceneAsync((int)GameManager.SceneState.INGAME);
		    GM.gameState = GameManager.SceneState.INGAME;
            
            while (!operation.isDone)
            {
                yield return operation.isDone;
            }
		}
	}
}
