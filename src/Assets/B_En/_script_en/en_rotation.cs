/*
 * When enabled, sets the target's z rotation to the given angle in degrees and keeps its x and y
 * angles.
 */
using UnityEngine;

public class en_rotation : MonoBehaviour {
	public GameObject _object;
	public int _rotation;

	void OnEnable () {
		if (_object != null) {
			_object.transform.rotation = Quaternion.Euler (_object.transform.rotation.eulerAngles.x, _object.transform.rotation.eulerAngles.y,_rotation);
		}
	}

}
