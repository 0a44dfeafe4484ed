/*
 * Runs the eight-slot save/load panel from the keyboard. A directional input asks _nextSlot for
 * the next usable slot and then presses that slot's UI_Button, so a keyboard selection runs the
 * same code as a click, which sets _choose and places confirm. Z presses confirm and X closes the
 * panel. Slots are numbered 1–8 with four per row, so vertical moves step by 4, and _choose 0
 * means no slot is chosen. _IE_canHandle lets one move through every 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_save : MonoBehaviour
{
	public string _saveChoose = "";
	public bool _SaveOrLoad = false;
	public int _choose = 0;

	bool _canHandle = false;
	GameObject _8icon;
	GameObject _confirm;

    void Start()
    {
		_8icon = transform.Find("icon").gameObject;
		_confirm = transform.Find("confirm").gameObject;
    }

    void OnEnable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._saveOpen = true;
		_canHandle = true;
		_choose = 0;
		_saveChoose = "";
		transform.Find("choose").gameObject.SetActive(false);
		transform.Find("confirm").gameObject.SetActive(false);
    }

	IEnumerator _IE_canHandle()
	{
		_canHandle = false;
		yield return new WaitForSeconds(0.2f);
		_canHandle = true;
	}

    void Update()
    {
		if(Input.GetKeyDown(KeyCode.X))
		{
			this.gameObject.SetActive(false);
		}

		if(Input.GetKeyDown(KeyCode.Z))
		{
			// Z goes through confirm's UI_Button, which does nothing while _choose is 0.
			_confirm.GetComponent<UI_Button>()._mouseDown();
		}

		if(_canHandle)
		{
			if(Input.GetAxis("Horizontal")>0.5f)
			{
				StartCoroutine("_IE_canHandle");
				int _next = _nextSlot(1);
				if(_next>0)
				{
					// Slot n is child n-1 of the icon container.
					_8icon.transform.GetChild(_next-1).gameObject.GetComponent<UI_Button>()._mouseDown();
					transform.GetComponent<AudioSource>().Play();
				}
			}
			if(Input.GetAxis("Horizontal")<-0.5f)
			{
				StartCoroutine("_IE_canHandle");
				int _next = _nextSlot(-1);
				if(_next>0)
				{
					_8icon.transform.GetChild(_next-1).gameObject.GetComponent<UI_Button>()._mouseDown();
					transform.GetComponent<AudioSource>().Play();
				}
			}
			if(Input.GetAxis("Vertical")>0.5f)
			{
				StartCoroutine("_IE_canHandle");
				int _next = _nextSlot(-4);
				if(_next>0)
				{
					_8icon.transform.GetChild(_next-1).gameObject.GetComponent<UI_Button>()._mouseDown();
					transform.GetComponent<AudioSource>().Play();
				}
			}
			if(Input.GetAxis("Vertical")<-0.5f)
			{
				StartCoroutine("_IE_canHandle");
				int _next = _nextSlot(4);
				if(_next>0)
				{
					_8icon.transform.GetChild(_next-1).gameObject.GetComponent<UI_Button>()._mouseDown();
					transform.GetComponent<AudioSource>().Play();
				}
			}
		}
    }

	//往該方向找下一格，讀取時跳過沒有存檔的格子，沒有就回傳0
	int _nextSlot(int _step)
	{
		// The search stays within slots 1–8: in load mode with _choose 2 and step 4, slot 6 is
		// checked, and if it is empty the next value, 10, ends the loop and 0 is returned.
		for(int _slot = _choose+_step; _slot>0 && _slot<9; _slot += _step)
		{
			if(_SaveOrLoad || PlayerPrefs.GetString(_slot + "sceneName","")!="")
			{
				return _slot;
			}
		}
		return 0;
	}

    void OnDisable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._saveOpen = false;
    }
}
