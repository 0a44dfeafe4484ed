/*
 * When enabled, gives the target's Rigidbody2D the set velocity, using this object when no target
 * is set.
 */
using UnityEngine;

public class en_speed : MonoBehaviour {
	public GameObject _object;
	public Vector2 _speed;

	void OnEnable () {
		if (_object == null) {
			_object = gameObject;
		}
		_object.GetComponent<Rigidbody2D> ().velocity = _speed;
	}
}
