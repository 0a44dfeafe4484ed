/*
 * On each enable, hides every child of the target (this object by default), then reveals them one
 * at a time in hierarchy order, waiting _waitingTime before each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class showAllChild : MonoBehaviour {
    public GameObject _object;
    public float _waitingTime;

    // ==========

    public void OnEnable() {
        if (_object == null) {
            _object = this.gameObject;
        }

        foreach (Transform _child in _object.transform) {
            _child.gameObject.SetActive(false);
        }
        StartCoroutine("_IE");
    }

    // ==========

    IEnumerator _IE() {
        // With _waitingTime 0.5 and three children, the children appear at 0.5, 1 and 1.5 seconds
        // after enable.
        for (int i = 0; i < _object.transform.childCount; i++) {
            yield return new WaitForSeconds(_waitingTime);
            _object.transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
