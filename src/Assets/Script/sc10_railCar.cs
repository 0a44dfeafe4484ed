/*
 * Moves a rail car from _position[0] toward _position[10] while the track slots in _save_scene
 * allow it, and backs it out if they do not. _IE shows the traffic light for 2 seconds. Then, for
 * each step n, it checks slot 20 + n against the values that let the car pass and steers the
 * Rigidbody2D toward _position[n] until the car is within 0.1 units, setting the animation and
 * facing for each leg. Reaching 10 sends the car toward _position[11], shows _successShow and
 * hides the car and this object. A failed check stops the car and walks _nowRailNum back to 0,
 * where the car is reset and this object disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sc10_railCar : MonoBehaviour
{
    public GameObject _railCar;
    public GameObject[] _position;
    Vector2 _v2;
    Coroutine _coroutine;
    public int _nowRailNum;
    float _speed;
    public GameObject _trafficLight;
    public GameObject _mask2;
    public GameObject _successShow;
    /// <summary>
    /// OnEnable does not move the car; only the reverse path puts it back at _position[0].
    /// </summary>
    void OnEnable()
    {
        _speed = 1.5f;
        _nowRailNum = 0;
        StartCoroutine("_IE");
    }
    IEnumerator _IE()
    {
        _trafficLight.SetActive(true);
        yield return new WaitForSeconds(2f);
        _trafficLight.SetActive(false);
        _railCar.GetComponent<Animator>().Play("1");


        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // Slot 21 gates the first move and passes on 0 or 2. Each later slot 20 + n is read
            // only once the car sits at _position[n - 1], and it gates the move to _position[n].
            // If the loop breaks here, _nowRailNum stays 0.
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[21] != 0 && GameManager._gameManager.GetComponent<GameManager>()._save_scene[21] != 2) break;
            _nowRailNum = 1;
            _railCar.GetComponent<Animator>().Play("1");
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);

            // Assigning the Vector3 difference to the Vector2 _v2 drops z, so arrival is measured
            // in x and y only.
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            // Velocity is refreshed only every 0.05 seconds. At speed 1.5 the car covers about
            // 0.075 units between refreshes, less than the 0.2-unit width of the arrival circle,
            // so it normally enters the circle rather than stepping across it. Velocity is not
            // cleared on arrival: the car keeps its last heading until the next leg steers it or a
            // break zeroes it.
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[22] != 0 && GameManager._gameManager.GetComponent<GameManager>()._save_scene[22] != 2) break;

            _nowRailNum = 2;
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[23] != 0) break;

            _nowRailNum = 3;
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[24] != 1 && GameManager._gameManager.GetComponent<GameManager>()._save_scene[24] != 3) break;

            _nowRailNum = 4;
            _railCar.GetComponent<Animator>().Play("2");
            // The animator state and the sign of child 0's x scale set the car's look for each
            // leg; a scale of -1 mirrors the sprite.
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[25] != 3) break;

            _nowRailNum = 5;
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[26] != 2) break;

            _nowRailNum = 6;
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[27] != 0) break;

            _nowRailNum = 7;
            _railCar.GetComponent<Animator>().Play("1");
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[28] != 1) break;

            _nowRailNum = 8;
            _railCar.GetComponent<Animator>().Play("2");
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[29] != 3) break;

            _nowRailNum = 9;
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[30] != 1) break;

            _nowRailNum = 10;
            _railCar.GetComponent<Animator>().Play("2");
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
            _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
            while (_v2.magnitude > 0.1f)
            {
                yield return new WaitForSeconds(0.05f);
                _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
            }
            // The final leg has no arrival check: the car is pushed toward _position[11] for 0.5
            // seconds before it and this object are hidden.
            _mask2.SetActive(true);
            _railCar.GetComponent<Rigidbody2D>().velocity = ((Vector2)_position[11].transform.position - (Vector2)_railCar.transform.position).normalized * _speed;
            _railCar.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
            yield return new WaitForSeconds(0.5f);
            _successShow.SetActive(true);
            _railCar.SetActive(false);
            // Disabling this object ends the coroutine at its next yield, so the outer loop does
            // not run a second pass.
            gameObject.SetActive(false);
        }

        // Reached only by a break: the car halts and heads back after 0.5 seconds. _nowRailNum is
        // then the last position reached, at most 9, so the test below always holds.
        _railCar.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        yield return new WaitForSeconds(0.5f);
        if (_nowRailNum < 10)
        {
            while (true)
            {
                yield return new WaitForSeconds(0.1f);
                // The counter i only caps how many legs run before the outer loop restarts the for
                // from the current _nowRailNum; progress is carried by _nowRailNum alone. The
                // first leg targets the position the car already holds.
                for (int i = _nowRailNum; i < 10; i++)
                {
                    _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                    while (_v2.magnitude > 0.1f)
                    {
                        yield return new WaitForSeconds(0.05f);
                        _v2 = _position[_nowRailNum].transform.position - _railCar.transform.position;
                        _railCar.GetComponent<Rigidbody2D>().velocity = _v2.normalized * _speed;
                    }
                    // Example: stopped at 3, the car returns toward 3, then 2, 1 and 0. At 0 it is
                    // placed on _position[0] with its z kept, set to state "0", and this object is
                    // disabled.
                    if (_nowRailNum > 0) _nowRailNum--;
                    else
                    {
                        _railCar.GetComponent<Animator>().Play("0");
                        _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
                        _railCar.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                        _railCar.transform.position = new Vector3(_position[0].transform.position.x, _position[0].transform.position.y, _railCar.transform.position.z);
                        gameObject.SetActive(false);
                    }
                    // Picks the animation and facing for the leg toward the new _nowRailNum; no
                    // branch covers 0 or 9, which keep the previous settings.
                    if (_nowRailNum == 1 || _nowRailNum == 2)
                    {
                        _railCar.GetComponent<Animator>().Play("2");
                        _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
                    }
                    else if (_nowRailNum == 3 || _nowRailNum == 4 || _nowRailNum == 8)
                    {
                        _railCar.GetComponent<Animator>().Play("1");
                        _railCar.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else if (_nowRailNum == 5 || _nowRailNum == 7)
                    {
                        _railCar.GetComponent<Animator>().Play("1");
                        _railCar.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
                    }
                    else if (_nowRailNum == 6)
                    {
                        _railCar.GetComponent<Animator>().Play("2");
                        _railCar.transform.GetChild(0).transform.localScale = new Vector3(-1, 1, 1);
                    }
                }
            }
        }
    }
}
