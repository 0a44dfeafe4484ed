/*
 * On each enable, deactivates all children of the target (this object by default), then activates
 * one child picked at random.
 */
using UnityEngine;

public class randomShowChild : MonoBehaviour {
    public GameObject _object;

    // ==========

    public void OnEnable() {
        if (_object == null) {
            _object = this.gameObject;
        }

        foreach (Transform _child in _object.transform) {
            _child.gameObject.SetActive(false);
        }

        // The integer overload excludes the upper bound, so the index ranges from 0 to childCount
        // - 1.
        int _random = Random.Range(0, _object.transform.childCount);
        _object.transform.GetChild(_random).gameObject.SetActive(true);
    }
}
