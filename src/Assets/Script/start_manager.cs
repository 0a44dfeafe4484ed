/*
 * Drives a start menu with a controller while a GameManager exists. Start marks the player as busy
 * and stops its body, and OnDisable clears that flag. Under control type 1, Update moves a
 * selection between _button[0] and _button[1], confirms it with joystick button 0 through
 * UI_Button._mouseDown, and moves the _buttonChoose highlight onto it. Other control types hide
 * the highlight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class start_manager : MonoBehaviour
{
    public GameObject _buttonChoose;
    public GameObject[] _button;
    public int _nowChoose;
    bool _canHandle;
    void Start()
    {
        if (GameManager._gameManager != null)
        {
            GameManager._gameManager.GetComponent<GameManager>()._playerInAction = true;
            GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            // -1 means nothing is selected, so the highlight stays hidden until the first up or
            // down input; the lock ignores input for the first 0.2 seconds.
            _nowChoose = -1;
            _canHandle = false;
            StartCoroutine("_IE_canHandle");
        }
    }
    IEnumerator _IE_canHandle()
    {
        _canHandle = false;
        yield return new WaitForSeconds(0.2f);
        _canHandle = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (GameManager._gameManager != null && GameManager._gameManager.GetComponent<GameManager>()._controlType == 1)
        {

            if (_canHandle)
            {
                // From -1, up does nothing and down selects 0. The lock restarts even when the
                // selection is already at an end, but the sound plays only when the selection
                // moves.
                if (Input.GetAxis("Vertical") > 0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChoose > 0)
                    {
                        _nowChoose--;
                        transform.GetComponent<AudioSource>().Play();
                    }
                }
                else if (Input.GetAxis("Vertical") < -0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChoose < 1)
                    {
                        _nowChoose++;
                        transform.GetComponent<AudioSource>().Play();
                    }
                }
                if (Input.GetKeyDown(KeyCode.Joystick1Button0))
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChoose >= 0) _button[_nowChoose].GetComponent<UI_Button>()._mouseDown();
                }
            }
            if (_nowChoose > -1)
            {
                _buttonChoose.SetActive(true);
                _buttonChoose.transform.position = _button[_nowChoose].transform.position;
            }

        }
        else _buttonChoose.SetActive(false);
    }
    private void OnDisable()
    {
        if (GameManager._gameManager != null)
        {
            GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
        }
    }
}
