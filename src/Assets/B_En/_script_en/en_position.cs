/*
 * When enabled, moves the target object to this object's x and y, keeping the target's own z.
 */
using UnityEngine;

public class en_position : MonoBehaviour {
	public GameObject _object;

	void OnEnable () {
		if (_object != null) {
			_object.transform.position = new Vector3 (transform.position.x, transform.position.y,_object.transform.position.z );
		}
	}

}
