/*
 * Keyboard-driven pause menu. Enabling it marks the game manager's menu as open and stops the
 * player; disabling it clears that mark. Each frame, unless the save panel is open, X closes the
 * menu, Z presses the highlighted button, and vertical input moves the highlight through the
 * buttons with a 0.2 second repeat delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_menu : MonoBehaviour
{
	int _choose;
	bool _canHandle;
	GameObject _buttonChoose;
	GameObject _button;

    void OnEnable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._menuOpen = true;
		GameManager._player.GetComponent<Animator>().SetInteger("int",0);
		GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0f,0f);
		_button = transform.Find("button").gameObject;
		_buttonChoose = transform.Find("buttonChoose").gameObject;
		// The marker is shown only for control type 1, but the index still resets to the first
		// button either way.
		if(GameManager._gameManager.GetComponent<GameManager>()._controlType == 1)
		{
			_buttonChoose.SetActive(true);
			_buttonChoose.transform.position = _button.transform.GetChild(0).transform.position;
		}
		else
		{
			_buttonChoose.SetActive(false);
		}
		_canHandle = true;
		_choose = 0;
    }

    void OnDisable()
    {
		GameManager._gameManager.GetComponent<GameManager>()._menuOpen = false;
    }

	/// <summary>
	/// Runs through Invoke 0.2 seconds after a step, so the next vertical step can happen.
	/// </summary>
	void _v_canHandle()
	{ _canHandle = true; }
	

    void Update()
    {
		if(!GameManager._gameManager.GetComponent<GameManager>()._saveOpen)
		{
			if(Input.GetKeyDown(KeyCode.X))
			{
				this.gameObject.SetActive(false);
			}

			if(Input.GetKeyDown(KeyCode.Z))
			{
				_button.transform.GetChild(_choose).gameObject.GetComponent<UI_Button>()._mouseDown();
			}

			if(_canHandle)
			{
				if(Input.GetAxis("Vertical")>0.5f)
				{
					_canHandle = false;
					Invoke("_v_canHandle",0.2f);
					// At the first or last button the index stays put and no sound plays, but the
					// marker is still repositioned.
					if(_choose>0)
					{
						_choose--;
						transform.GetComponent<AudioSource>().Play();
					}
					_buttonChoose.transform.position = _button.transform.GetChild(_choose).transform.position;
				}
				if(Input.GetAxis("Vertical")<-0.5f)
				{
					_canHandle = false;
					Invoke("_v_canHandle",0.2f);
					if(_choose<_button.transform.childCount-1)
					{
						_choose++;
						transform.GetComponent<AudioSource>().Play();
					}
					_buttonChoose.transform.position = _button.transform.GetChild(_choose).transform.position;
				}
			}
		}
    }
}
