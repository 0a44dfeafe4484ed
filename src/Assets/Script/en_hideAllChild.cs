/*
 * On each enable, deactivates every direct child of the target, and uses this object as the target
 * when none is assigned.
 */
using UnityEngine;

public class en_hideAllChild : MonoBehaviour
{

    public GameObject _object;

    // ==========

    void OnEnable() {
        if (_object == null) {
            _object = this.gameObject;
        }

        foreach (Transform _child in _object.transform) {
            _child.gameObject.SetActive(false);
        }
    }
}
