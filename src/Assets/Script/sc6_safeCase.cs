/*
 * Runs a three-digit combination lock. OnEnable zeroes the digits and picks the target code from
 * _lockNum. _IE then polls every 0.1 seconds to draw the digit sprites and arrows and to test for
 * a match, which sets _success and shows _showObject. Under control type 1, Update lets a
 * controller move the selected digit and change its value, and _IE_canHandle spaces out repeated
 * input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sc6_safeCase : MonoBehaviour
{
    public int _rightCode;
    public int _lockNum;
    public bool _HorizontalOrVertical;
    public int[] _3code;
    public GameObject[] _codePic;
    public GameObject[] _arrow;
    public Sprite[] _num;
    public int _nowChooseCode;
    public GameObject _showObject;
    bool _canHandle;
    public bool _success;
    void OnEnable()
    {
        _3code = new int[3];
        _nowChooseCode = 0;
        _canHandle = true;
        // Lock 0 uses the value in _save_scene[11]; any _lockNum other than 0, 1 or 2 keeps the
        // inspector value of _rightCode.
        if (_lockNum == 0) _rightCode = GameManager._gameManager.GetComponent<GameManager>()._save_scene[11];
        else if (_lockNum == 1) _rightCode = 912;
        else if (_lockNum == 2) _rightCode = 369;
        for (int i = 0; i < _arrow.Length; i++) _arrow[i].SetActive(false);
        StartCoroutine("_IE");
    }
    IEnumerator _IE()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            _codePic[0].GetComponent<SpriteRenderer>().sprite = _num[_3code[0]];
            _codePic[1].GetComponent<SpriteRenderer>().sprite = _num[_3code[1]];
            _codePic[2].GetComponent<SpriteRenderer>().sprite = _num[_3code[2]];
            if (GameManager._gameManager.GetComponent<GameManager>()._controlType == 1)
            {
                for (int i = 0; i < _arrow.Length; i++) _arrow[i].SetActive(false);
                _arrow[_nowChooseCode].SetActive(true);
            }
            else
            {
                for (int i = 0; i < _arrow.Length; i++) _arrow[i].SetActive(true);
            }
            // The digits are joined as text and parsed, so leading zeros drop: 0, 1 and 2 give
            // "012", parsed as 12, which matches a _rightCode of 12.
            if (int.Parse("" + _3code[0] + _3code[1] + _3code[2]) == _rightCode)
            {
                for (int i = 0; i < _arrow.Length; i++) _arrow[i].SetActive(false);
                _success = true;
                _showObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Plays the click and blocks controller input for 0.3 seconds. It runs synchronously up to its
    /// yield, so _canHandle is already false when Update continues, and a held stick repeats only
    /// every 0.3 seconds.
    /// </summary>
    IEnumerator _IE_canHandle()
    {
        _canHandle = false;
        transform.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.3f);
        _canHandle = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (GameManager._gameManager.GetComponent<GameManager>()._controlType == 1 && _canHandle && !_success)
        {
            // Horizontal-select layout: left and right move the selection, wrapping over 0-2. Up
            // lowers the digit and down raises it, wrapping between 0 and 9.
            if (_HorizontalOrVertical)
            {
                if (Input.GetAxis("Horizontal") > 0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChooseCode == 2) _nowChooseCode = 0;
                    else _nowChooseCode++;
                }
                else if (Input.GetAxis("Horizontal") < -0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChooseCode == 0) _nowChooseCode = 2;
                    else _nowChooseCode--;
                }
                else if (Input.GetAxis("Vertical") > 0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_3code[_nowChooseCode] == 0) _3code[_nowChooseCode] = 9;
                    else _3code[_nowChooseCode]--;
                }
                else if (Input.GetAxis("Vertical") < -0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_3code[_nowChooseCode] == 9) _3code[_nowChooseCode] = 0;
                    else _3code[_nowChooseCode]++;
                }
            }
            // Vertical-select layout: left and right change the digit, wrapping over the range of
            // _num sprites. Up and down move the selection, also with wrap.
            if (!_HorizontalOrVertical)
            {
                if (Input.GetAxis("Horizontal") > 0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_3code[_nowChooseCode] == _num.Length - 1) _3code[_nowChooseCode] = 0;
                    else _3code[_nowChooseCode]++;
                }
                else if (Input.GetAxis("Horizontal") < -0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_3code[_nowChooseCode] == 0) _3code[_nowChooseCode] = _num.Length - 1;
                    else _3code[_nowChooseCode]--;
                }
                else if (Input.GetAxis("Vertical") > 0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChooseCode == 0) _nowChooseCode = 2;
                    else _nowChooseCode--;
                }
                else if (Input.GetAxis("Vertical") < -0.5)
                {
                    StartCoroutine("_IE_canHandle");
                    if (_nowChooseCode == 2) _nowChooseCode = 0;
                    else _nowChooseCode++;
                }
            }
        }
    }
}
