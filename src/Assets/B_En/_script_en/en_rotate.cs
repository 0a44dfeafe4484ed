/*
 * Turns a target about its z axis by a set angle over a set time each time this is enabled, then
 * may deactivate its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_rotate : MonoBehaviour {
	public GameObject _object;
	public float _rotate;
	public float _time;
	public bool _doneHideSelf;

	void OnEnable () {
		StopAllCoroutines ();
		if (_object == null) {
			_object = gameObject;
		}
		if (_rotate != 0 && _time != 0) {
			StartCoroutine ("_IE");
		}
	}

	IEnumerator _IE()
	{
		float _f=0;
		// Steps every 0.02 seconds; 90 degrees over 1 second gives 1.8 degrees per step.
		float _speed = _rotate / (_time / 0.02f);
		while (Mathf.Abs (_f) < Mathf.Abs(_rotate)) {
			_f += _speed;
			_object.transform.rotation = Quaternion.Euler (_object.transform.rotation.eulerAngles.x, _object.transform.rotation.eulerAngles.y, _object.transform.rotation.eulerAngles.z + _speed);
			yield return new WaitForSeconds (0.02f);
		}
		if (_doneHideSelf) {
			gameObject.SetActive(false);
		}
	}

}
