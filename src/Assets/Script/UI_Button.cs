/*
 * Handles button presses for the bag, menu, save panel and title screen, choosing its action by
 * comparing the _buttonName string. A press goes through OnPointerDown to _mouseDown, which reads
 * and writes the shared GameManager statics and the save panel's UI_save fields, or loads a scene.
 * Save slot buttons build PlayerPrefs keys from their own GameObject name plus "sceneName", so
 * each slot object's name must be its slot number. UI_save also calls _mouseDown directly to drive
 * the panel from the keyboard. After the named action, the optional _showObject and _hideObject
 * toggles run for every button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UI_Button : MonoBehaviour,IPointerDownHandler
{
	/// <summary>
	/// Selects which branches of OnEnable and _mouseDown run; a name that matches no branch leaves
	/// only the show/hide toggles.
	/// </summary>
	public string _buttonName;
	public GameObject _showObject;
	public GameObject _hideObject;

    /// <summary>
    /// Runs each time the button is activated, so slot pictures are refreshed whenever the save
    /// panel reopens.
    /// </summary>
    void OnEnable()
    {
		if(_buttonName == "saveIcon")
		{
			_showSaveIconPic();
		}
		if(_buttonName == "continueGame")
		{
			// With no scene stored under the "0" prefix, the continue button hides itself.
			if(PlayerPrefs.GetString("0sceneName","")=="")
			{
				gameObject.SetActive(false);
			}
		}
    }

	/// <summary>
	/// Picks the slot thumbnail from the saved scene name: slot "3" with "3sceneName" = "5" loads
	/// "UI/savePic/5", and an empty slot falls back to "UI/savePic/0"; the Image is the button's
	/// second child.
	/// </summary>
	void _showSaveIconPic()
	{
		string _sceneName = PlayerPrefs.GetString(gameObject.name + "sceneName","");
		if(_sceneName != "")
		{
			transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/savePic/" + _sceneName);
		}
		else
		{
			transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("UI/savePic/0");
		}
	}

	public void OnPointerDown(PointerEventData _eventData)
	{
		_mouseDown();
	}

	/// <summary>
	/// Each name test is a separate if rather than else-if, so only the matching branch acts, while
	/// the show/hide toggles at the end run for every button.
	/// </summary>
	public void _mouseDown()
	{
		if(_buttonName=="bagIcon")
		{
			// The bag opens only while the player may move and closes otherwise; it is placed 250
			// left and 200 up from the bag icon, with its confirm button hidden until a later step
			// shows it.
			if(GameManager._gameManager.GetComponent<GameManager>()._playerCanMove())
			{
				GameManager._UI_bag.SetActive(true);
				GameManager._UI_bag.transform.Find("confirm").gameObject.SetActive(false);
				GameManager._UI_bag.GetComponent<RectTransform>().localPosition = GameManager._icon_bag.GetComponent<RectTransform>().localPosition+new Vector3(-250,200,0);
			}
			else
			{
				GameManager._UI_bag.SetActive(false);
			}
		}
		if(_buttonName == "bagUIRight")
		{
			GameManager._UI_bag.GetComponent<UI_bag>()._rightPage();
		}
		if(_buttonName == "bagUILeft")
		{
			GameManager._UI_bag.GetComponent<UI_bag>()._leftPage();
		}
		if(_buttonName == "bagUIItemIcon")
		{
			if(gameObject.activeInHierarchy)
			{
				// The icon's GameObject name is parsed as its grid cell 0–8.
				GameManager._UI_bag.GetComponent<UI_bag>()._3x3(int.Parse(gameObject.name));
			}
		}
		if(_buttonName == "bagUIConfirm")
		{
			GameManager._UI_bag.GetComponent<UI_bag>()._useItems();
		}
		if(_buttonName=="menuIcon")
		{
			if(GameManager._gameManager.GetComponent<GameManager>()._playerCanMove())
			{
				GameManager._UI_menu.SetActive(true);
			}
			else
			{
				GameManager._UI_menu.SetActive(false);
			}
		}
		if(_buttonName=="menu_save")
		{
			GameManager._UI_save.SetActive(true);
			// True makes the panel save and false makes it load; the saveIcon and save_confirm
			// branches read this flag.
			GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad = true;
		}
		if(_buttonName=="menu_load")
		{
			GameManager._UI_save.SetActive(true);
			GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad = false;
		}
		if(_buttonName=="menu_exit")
		{
			GameManager._blackMask.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			GameManager._blackMask.GetComponent<en_alphaShowHide>().StartCoroutine("_IE_hide");
			// _nextScene is set before the "load" scene is loaded, the same order continueGame and
			// newGame use.
			GameManager._gameManager.GetComponent<GameManager>()._nextScene = "start";
			SceneManager.LoadScene("load");
		}
		if(_buttonName=="saveIcon")
		{
			// In save mode any slot can be picked, while in load mode only slots with a stored
			// scene name can be. Child 0 of confirm is shown for a save and child 1 for a load,
			// placed 1.5 world units below the slot, and the "choose" highlight moves onto the
			// slot.
			if(GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad)
			{
				GameManager._UI_save.GetComponent<UI_save>()._choose = System.Convert.ToInt32(gameObject.name);
				GameObject _confirm = GameManager._UI_save.transform.Find("confirm").gameObject;
				_confirm.SetActive(true);
				_confirm.transform.GetChild(0).gameObject.SetActive(true);
				_confirm.transform.GetChild(1).gameObject.SetActive(false);
				GameManager._UI_save.transform.Find("confirm").gameObject.GetComponent<RectTransform>().position = gameObject.GetComponent<RectTransform>().position+new Vector3(0,-1.5f,0);
				GameManager._UI_save.transform.Find("choose").gameObject.SetActive(true);
				GameManager._UI_save.transform.Find("choose").gameObject.GetComponent<RectTransform>().localPosition = gameObject.GetComponent<RectTransform>().localPosition;
			}
			else if(PlayerPrefs.GetString(gameObject.name + "sceneName","")!="")
			{
				// _choose takes the slot number from the GameObject name, the same way the save
				// branch does.
				GameManager._UI_save.GetComponent<UI_save>()._choose = System.Convert.ToInt32(gameObject.name);
				GameObject _confirm = GameManager._UI_save.transform.Find("confirm").gameObject;
				_confirm.SetActive(true);
				_confirm.transform.GetChild(0).gameObject.SetActive(false);
				_confirm.transform.GetChild(1).gameObject.SetActive(true);
				GameManager._UI_save.transform.Find("confirm").gameObject.GetComponent<RectTransform>().position = gameObject.GetComponent<RectTransform>().position+new Vector3(0,-1.5f,0);
				GameManager._UI_save.transform.Find("choose").gameObject.SetActive(true);
				GameManager._UI_save.transform.Find("choose").gameObject.GetComponent<RectTransform>().localPosition = gameObject.GetComponent<RectTransform>().localPosition;
			}
		}

		if(_buttonName=="save_confirm")
		{
			// UI_save.OnEnable resets _choose to 0, so confirm does nothing until a slot has been
			// picked.
			if(GameManager._UI_save.GetComponent<UI_save>()._choose>0)
			{
				if(GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad)
				{
					GameManager._gameManager.GetComponent<GameManager>()._void_save(GameManager._UI_save.GetComponent<UI_save>()._choose.ToString());
					GameManager._UI_save.SetActive(false);
					GameManager._UI_menu.SetActive(false);
					// Disabling and then enabling restarts popupMessage's OnEnable timer, even if
					// a popup is already showing.
					GameManager._UI_popupMessage.SetActive(false);
					GameManager._UI_popupMessage.SetActive(true);
					string _language = GameManager._gameManager.GetComponent<GameManager>()._language.ToString();
					// Entry 4 of the language's system text is shown after a save; _useItems picks
					// from entries 0–3.
					string _s = GameManager._Text["system"+_language][4];
					GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text = _s;
					// The background widens by 40 units per character, so a 10-character message
					// gets a size of 400×67.
					GameManager._UI_popupMessage.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_s.Length*40,67);
				}
				else
				{
					GameManager._gameManager.GetComponent<GameManager>()._void_load(GameManager._UI_save.GetComponent<UI_save>()._choose.ToString());
				}
			}
		}

		if(_buttonName == "continueGame")
		{
			if(PlayerPrefs.GetString("0sceneName","")!="")
			{
				// Continue reads the scene and door stored under prefix "0", the same key that
				// OnEnable checks.
				GameManager._gameManager.GetComponent<GameManager>()._nextScene = PlayerPrefs.GetString("0sceneName","");
				GameManager._gameManager.GetComponent<GameManager>()._doorNum = PlayerPrefs.GetInt("0doorNum",0);
				SceneManager.LoadScene("load");
			}
		}

		if(_buttonName == "newGame")
		{
			// Saved data is cleared through _resetSave before scene "1" is started at door 0.
			GameManager._gameManager.GetComponent<GameManager>()._resetSave();
			GameManager._gameManager.GetComponent<GameManager>()._nextScene = "1";
			GameManager._gameManager.GetComponent<GameManager>()._doorNum = 0;
			SceneManager.LoadScene("load");
		}

		if(_showObject != null)
		{
			_showObject.SetActive(true);
		}
		if(_hideObject != null)
		{
			_hideObject.SetActive(false);
		}

		if(_buttonName=="test_nextScene")
		{
			// Loads by build index relative to the current scene; a non-additive load finishes on
			// the next frame, so the door and action fields are set before the new scene runs.
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
			GameManager._gameManager.GetComponent<GameManager>()._doorNum = 0;
			GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
		}
		if(_buttonName=="test_lastScene")
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex-1);
			GameManager._gameManager.GetComponent<GameManager>()._doorNum = 0;
			GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
		}
	}
}
