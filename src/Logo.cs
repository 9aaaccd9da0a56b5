/*
 * Loads the scene named Game as soon as this component wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// logo
/// </summary>
public class Logo : MonoBehaviour {

	void Awake () {
        SceneManager.LoadScene("Game");
	}
}
