/*
 * Moves a target object toward this object's position whenever this component is enabled. Enabling
 * makes sure the target has a Rigidbody2D, flips a chosen object to face the direction of travel,
 * then starts a coroutine that sets the target's velocity every 0.02 seconds. On arrival it snaps
 * the target into place, stops it and can show another object or hide this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_move : MonoBehaviour {
	public GameObject _object;
	public float _speed;
	public GameObject _arrivedShowObject;
	public GameObject _autoScaleObject;
	public bool _hideSelf;

	void OnEnable () {
		if (_object != null ) {
			// A Rigidbody2D added here has zero gravity and frozen rotation, so only the velocity
			// set below moves the target.
			if (_object.GetComponent<Rigidbody2D> () == null) {
				_object.AddComponent<Rigidbody2D> ();
				_object.GetComponent<Rigidbody2D> ().gravityScale = 0;
				_object.GetComponent<Rigidbody2D> ().freezeRotation = true;
			}
			if (_autoScaleObject != null) {
				// A negative x scale is used when this object lies to the right of the target, and
				// a positive one otherwise.
				if (transform.position.x > _object.transform.position.x) {
					_autoScaleObject.transform.localScale = new Vector3 (-Mathf.Abs (_autoScaleObject.transform.localScale.x), 
						_autoScaleObject.transform.localScale.y, _autoScaleObject.transform.localScale.z);
				} else 
				{
					_autoScaleObject.transform.localScale = new Vector3 (Mathf.Abs (_autoScaleObject.transform.localScale.x), 
						_autoScaleObject.transform.localScale.y, _autoScaleObject.transform.localScale.z);
				}
			}
			StartCoroutine ("_IE_move");
		}
	}

	IEnumerator _IE_move ()
	{
		yield return new WaitForSeconds (0.02f);
		Vector2 v2;
		// Each 0.02 s step moves speed/50, which is less than the stop distance of speed/20, so
		// the target stops before passing this point; with speed 5 it stops within 0.25 units.
		while ((new Vector2(transform.position.x, transform.position.y) - new Vector2(_object.transform.position.x, _object.transform.position.y)).magnitude > _speed / 20f) {
			v2 = (new Vector2 (transform.position.x, transform.position.y) - new Vector2 (_object.transform.position.x, _object.transform.position.y)).normalized * _speed;
			_object.GetComponent<Rigidbody2D> ().velocity = v2;
			yield return new WaitForSeconds (0.02f);
		}
		// Keeps the target's own z so its draw depth is unchanged.
		_object.transform.position = new Vector3 (transform.position.x,transform.position.y, _object.transform.position.z);
		_object.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		if (_arrivedShowObject != null) {
			_arrivedShowObject.SetActive (true);
		}
		if (_hideSelf) {
			gameObject.SetActive (false);
		}
	}


}
