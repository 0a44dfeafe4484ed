/*
 * Runs a six-knob rotation puzzle. Each _knob value cycles 0 to 3 and turns the matching child of
 * "knob" by -90 degrees per step. Clicks come from s14_machineBigClick or, when _controlType is 1,
 * from joystick button 0 after the axes move the selection. _IE_canClick plays the sound and
 * blocks input for 0.2 s. Update checks the target combination every frame. Start must find
 * "chooseArrow", "knob" and "close" before Update runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//齒輪變換游戲
public class s14_machineBig : MonoBehaviour
{
    //紀錄齒輪數值
    public int[] _knob;
    public int _nowChooseKnob;
    public GameObject _successShowObject;
    GameObject _object_chooseArrow;
    GameObject _object_knob;
    GameObject _close;
    //避免狂點
    bool _canClick;
    void Start()
    {
        _object_chooseArrow = transform.Find("chooseArrow").gameObject;
        _object_knob = transform.Find("knob").gameObject;
        _close = transform.Find("close").gameObject;
    }
    void OnEnable()
    {
        // Reset on each enable, since a throttle coroutine cut short by deactivation would leave
        // input blocked.
        _canClick = true;
    }
    public void _mouseDown(int _num)
    {
        if (_canClick)
        {
            //數值改變
            if (_knob[_num] < 3)
            {
                _knob[_num]++;
            }
            else
            {
                _knob[_num] = 0;
            }
            //轉動齒輪
            StartCoroutine("_IE_canClick");
            //依照數值選轉向
            for (int i = 0; i < _knob.Length; i++)
            {
                if (_knob[i] == 0)
                {
                    _object_knob.transform.GetChild(i).transform.rotation = Quaternion.Euler(0, 0, 0);
                }
                else if (_knob[i] == 1)
                {
                    _object_knob.transform.GetChild(i).transform.rotation = Quaternion.Euler(0, 0, -90);
                }
                else if (_knob[i] == 2)
                {
                    _object_knob.transform.GetChild(i).transform.rotation = Quaternion.Euler(0, 0, -180);
                }
                else if (_knob[i] == 3)
                {
                    _object_knob.transform.GetChild(i).transform.rotation = Quaternion.Euler(0, 0, -270);
                }
            }
        }
    }
    //間隔數值改變
    IEnumerator _IE_canClick()
    {
        _canClick = false;
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        _canClick = true;
    }
    void Update()
    {
        if (GameManager._gameManager.GetComponent<GameManager>()._controlType == 1)
        {
            if (_canClick)
            {
                if (Input.GetAxis("Horizontal") > 0.5f)
                {
                    // Horizontal input steps the selection by one and wraps, so 5 goes to 0 and 0
                    // goes to 5.
                    if (_nowChooseKnob < 5)
                    {
                        _nowChooseKnob++;
                    }
                    else
                    {
                        _nowChooseKnob = 0;
                    }
                    StartCoroutine("_IE_canClick");
                }
                else if (Input.GetAxis("Horizontal") < -0.5f)
                {
                    if (_nowChooseKnob > 0)
                    {
                        _nowChooseKnob--;
                    }
                    else
                    {
                        _nowChooseKnob = 5;
                    }
                    StartCoroutine("_IE_canClick");
                }
                // Vertical input steps by two without wrapping. Down from 3 reaches 5, but 4 and 5
                // stay put; up works only from 2 and above.
                if (Input.GetAxis("Vertical") < -0.5f)
                {
                    if (_nowChooseKnob < 4)
                    {
                        _nowChooseKnob += 2;
                        StartCoroutine("_IE_canClick");
                    }
                }
                else if (Input.GetAxis("Vertical") > 0.5f)
                {
                    if (_nowChooseKnob > 1)
                    {
                        _nowChooseKnob -= 2;
                        StartCoroutine("_IE_canClick");
                    }
                }
                if (Input.GetKeyDown(KeyCode.Joystick1Button0))
                {
                    _mouseDown(_nowChooseKnob);
                }
            }
            // The arrow sits 0.8 above the selected knob and keeps its own z.
            Vector3 _k = _object_knob.transform.GetChild(_nowChooseKnob).transform.position;
            _object_chooseArrow.SetActive(true);
            _object_chooseArrow.transform.position = new Vector3(_k.x, _k.y + 0.8f, _object_chooseArrow.transform.position.z);
        }
        else
        {
            _object_chooseArrow.SetActive(false);
        }
        // Once matched, this locks input, hides "close" and shows _successShowObject. It is
        // checked every frame, so input stays locked even after a throttle coroutine sets
        // _canClick back to true.
        if (_knob[0] == 3 && _knob[1] == 2 && _knob[2] == 1 && _knob[3] == 0 && _knob[4] == 3 && _knob[5] == 1)
        {
            _canClick = false;
            _close.SetActive(false);
            _successShowObject.SetActive(true);
        }
    }
}
