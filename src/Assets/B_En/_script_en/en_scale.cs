/*
 * When enabled, sets the target's x and y scale, unless the scale field is left as zero.
 */
using UnityEngine;

public class en_scale : MonoBehaviour {
	public GameObject _object;
	public Vector2 _scale;

	void OnEnable () {
		if (_object != null && _scale.magnitude != 0) {
			_object.transform.localScale = new Vector3 (_scale.x, _scale.y, _object.transform.localScale.z);
		}
	}

}
