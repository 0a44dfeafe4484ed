/*
 * Keeps a popup visible for a time based on its text length, then hides it, with _popupMessageOpen
 * tracking whether it is showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class popupMessage : MonoBehaviour
{
	public GameObject _text;

    void OnEnable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._popupMessageOpen = true;
		StartCoroutine("_IE");
    }

	IEnumerator _IE()
	{
		yield return new WaitForSeconds(0.1f);
		int _charsPerSecond;
		if(GameManager._gameManager.GetComponent<GameManager>()._language==0)
		{
			_charsPerSecond = 10;
		}
		else
		{
			_charsPerSecond = 20;
		}
		// Language 0 reads at 10 characters per second, so a 20-character text stays 2.5 s after
		// the first 0.1 s wait.
		yield return new WaitForSeconds(((float)_text.GetComponent<Text>().text.Length)/_charsPerSecond+0.5f);
		this.gameObject.SetActive(false);
	}

    void OnDisable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._popupMessageOpen = false;
    }
}
