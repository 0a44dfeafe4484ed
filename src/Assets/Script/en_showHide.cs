/*
 * After _waitingTime from each enable, activates _enShow, deactivates _enHide and, if _hideSelf is
 * set, deactivates this object. Whenever this object is disabled, it activates _disShow and
 * deactivates _disHide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_showHide : MonoBehaviour {
    public float _waitingTime;
    public GameObject _enShow;
    public GameObject _enHide;
    public bool _hideSelf;

    public GameObject _disShow;
    public GameObject _disHide;
    // ==========
    void OnEnable() {
        StartCoroutine("_IE");
    }
    // ==========
    IEnumerator _IE() {
        yield return new WaitForSeconds(_waitingTime);
        if (_enShow != null) {
            _enShow.SetActive(true);
        }
        if (_enHide != null) {
            _enHide.SetActive(false);
        }

        // Hiding this object here also runs OnDisable, so the _dis targets switch right after the
        // _en targets.
        if (_hideSelf) {
            this.gameObject.SetActive(false);
        }
    }
    // ==========
    void OnDisable() {
        if (_disShow != null) {
            _disShow.SetActive(true);
        }
        if (_disHide != null) {
            _disHide.SetActive(false);
        }
    }
    // ==========
}
