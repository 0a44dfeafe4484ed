/*
 * Half a second after starting, begins loading the scene named by the game manager's next-scene
 * field in the background and hides the save and menu UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {
	GameObject _gameManager;
	AsyncOperation _async;

	void Start () {
		StartCoroutine (loadScene ());
	}

	IEnumerator loadScene()
	{
		yield return new WaitForSeconds (0.5f);
		_async = SceneManager.LoadSceneAsync (GameManager._gameManager.GetComponent<GameManager> ()._nextScene);
		GameManager._UI_save.SetActive (false);
		GameManager._UI_menu.SetActive (false);
		// Keeps the coroutine running until the scene has finished loading.
		yield return _async;
	}
}
