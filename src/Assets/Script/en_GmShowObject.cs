/*
 * Shows or hides a target GameObject by comparing one saved integer from GameManager against
 * _value. The integer comes from either the items or the scene save array, at index _number. The
 * check runs on each enable once the GameManager singleton exists. If _update is set, a coroutine
 * repeats the check every _updateTime seconds while this object stays enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_GmShowObject : MonoBehaviour
{

    public GameObject _object;
    public bool _showOrHide = true;
    public bool _ifFalseHideOrShow;
    public enum saveArray {
        items,
        scene
    }
    public saveArray _load;
    public int _number;
    public enum comparison {
        equal,
        greater,
        less
    }
    public comparison _equalGreaterLess;
    public int _value;
    public bool _update;
    public float _updateTime = 0.5f;

    // ==========
    void OnEnable() {
        if (GameManager._gameManager != null) {
            _v_show();
        }
        if (_update) {
			print ("updateLoad");
            // Stopping by name first keeps a repeated enable from stacking a second polling loop.
            StopCoroutine("_IE");
            StartCoroutine("_IE");
        }
    }
    // ==========
    void _v_show() {
        int _loadValue = 0;
        // Stays false when no comparison branch matches, so such a case falls into the else branch
        // below.
        bool _congruent = false;
        //setting
        if (_load == saveArray.items) {
            _loadValue = GameManager._gameManager.GetComponent<GameManager>()._save_items[_number];
        } else if (_load == saveArray.scene) {
            _loadValue = GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number];
        }
        //judge
        if (_equalGreaterLess == comparison.equal) {
            if (_loadValue == _value) {
                _congruent = true;
            }
        } else if (_equalGreaterLess == comparison.greater) {
            // The comparison is strict: with _value 2, a saved 3 passes but a saved 2 does not.
            if (_loadValue > _value) {
                _congruent = true;
            }
        } else if (_equalGreaterLess == comparison.less) {
            if (_loadValue < _value) {
                _congruent = true;
            }
        }

        //act
        if (_congruent) {
            _object.SetActive(_showOrHide);
        } else {
            // With this flag off, a failed check leaves the object as it is; with it on, the
            // opposite state is applied.
            if (_ifFalseHideOrShow) {
                _object.SetActive(!_showOrHide);
            }
        }
    }

    // ==========
    IEnumerator _IE() {
        while (true) {
            yield return new WaitForSeconds(_updateTime);
            // Null-checked on every tick, so polling can start before the GameManager singleton
            // exists.
            if (GameManager._gameManager != null) {
                _v_show();
            }
        }
    }
    // ==========
}
