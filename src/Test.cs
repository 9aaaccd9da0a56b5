/*
 * Waits one second after start and then loads the scene named Game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadGameScene());
	}

    IEnumerator LoadGameScene() {
        
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Game");
    }
	
	
}
