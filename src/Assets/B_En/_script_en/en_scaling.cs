/*
 * Grows an object evenly on every axis from the moment this component is enabled, using this
 * object when no target is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_scaling : MonoBehaviour {
	public GameObject _object;
	public float _speed=0.1f;
	public float _scale;

	void OnEnable () {
		if (_object == null) {
			_object = gameObject;
		}
		StartCoroutine ("_IE");
	}

	IEnumerator _IE(){
		// The stop size is fixed once at the start: x scale 1 with _scale 0.5 stops at 1.5,
		// reached after five steps of 0.1.
		float _f = _object.transform.localScale.x+_scale;
		while (Mathf.Abs(_object.transform.localScale.x) < _f) {
			yield return new WaitForSeconds (0.02f);
			_object.transform.localScale += new Vector3 (_speed,_speed,_speed);
		}
	}
}
