/*
 * Lets a mouse press on an arrow sprite change one digit of the lock in _manager until the lock
 * reports success. Arrows 1 and 2 lower and raise digit 0, arrows 3 and 4 digit 1, and arrows 5
 * and 6 digit 2. Values wrap between 0 and the last index of the _num sprites. Any other _arrowNum
 * only tints the arrow and plays the sound.
 */
using UnityEngine;

public class sc6_safeCaseArrow : MonoBehaviour
{
    public int _arrowNum;
    public GameObject _manager;
    void OnMouseDown()
    {
        if (!_manager.GetComponent<sc6_safeCase>()._success)
        {
            // The arrow stays grey while held; OnMouseUp restores white even after success. These
            // presses do not check the lock's _canHandle delay, so every press counts.
            transform.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
            _manager.transform.GetComponent<AudioSource>().Play();
            if (_arrowNum == 1)
            {
                // Example with 10 sprites: lowering 0 gives 9, and raising 9 gives 0.
                if (_manager.GetComponent<sc6_safeCase>()._3code[0] == 0) _manager.GetComponent<sc6_safeCase>()._3code[0] = _manager.GetComponent<sc6_safeCase>()._num.Length-1;
                else _manager.GetComponent<sc6_safeCase>()._3code[0]--;
            }
            else if (_arrowNum == 2)
            {
                if (_manager.GetComponent<sc6_safeCase>()._3code[0] == _manager.GetComponent<sc6_safeCase>()._num.Length - 1) _manager.GetComponent<sc6_safeCase>()._3code[0] = 0;
                else _manager.GetComponent<sc6_safeCase>()._3code[0]++;
            }
            else if (_arrowNum == 3)
            {
                if (_manager.GetComponent<sc6_safeCase>()._3code[1] == 0) _manager.GetComponent<sc6_safeCase>()._3code[1] = _manager.GetComponent<sc6_safeCase>()._num.Length - 1;
                else _manager.GetComponent<sc6_safeCase>()._3code[1]--;
            }
            else if (_arrowNum == 4)
            {
                if (_manager.GetComponent<sc6_safeCase>()._3code[1] == _manager.GetComponent<sc6_safeCase>()._num.Length - 1) _manager.GetComponent<sc6_safeCase>()._3code[1] = 0;
                else _manager.GetComponent<sc6_safeCase>()._3code[1]++;
            }
            else if (_arrowNum == 5)
            {
                if (_manager.GetComponent<sc6_safeCase>()._3code[2] == 0) _manager.GetComponent<sc6_safeCase>()._3code[2] = _manager.GetComponent<sc6_safeCase>()._num.Length - 1;
                else _manager.GetComponent<sc6_safeCase>()._3code[2]--;
            }
            else if (_arrowNum == 6)
            {
                if (_manager.GetComponent<sc6_safeCase>()._3code[2] == _manager.GetComponent<sc6_safeCase>()._num.Length - 1) _manager.GetComponent<sc6_safeCase>()._3code[2] = 0;
                else _manager.GetComponent<sc6_safeCase>()._3code[2]++;
            }
        }
    }
    void OnMouseUp()
    {
        transform.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
    }
}
