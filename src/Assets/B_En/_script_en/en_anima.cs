/*
 * Drives an Animator on the target object when this component is enabled: it turns the Animator on
 * or off, plays the named state and sets its "int" parameter.
 */
using UnityEngine;

public class en_anima : MonoBehaviour {
	public GameObject _object;
	public string _anima;
	public int _animaInt=-1;
	public bool _showAnimator;
	public bool _hideAnimator;

	void OnEnable () {
		if (_object.GetComponent<Animator> () != null) {
			if (_showAnimator) {
				_object.GetComponent<Animator> ().enabled = true;
			}
			// Checked after the show flag, so disable wins when both flags are set.
			if (_hideAnimator) {
				_object.GetComponent<Animator> ().enabled = false;
			}
		}
		if (_anima != "") {
			_object.GetComponent<Animator> ().Play (_anima);
		}
		if (_animaInt > -1) {
			_object.GetComponent<Animator> ().SetInteger ("int", _animaInt);
		}
	}

	/// <summary>
	/// Repeats the play and "int" steps without changing whether the Animator is enabled.
	/// </summary>
	void _en(){
		if (_anima != "") {
			_object.GetComponent<Animator> ().Play (_anima);
		}
		if (_animaInt > -1) {
			_object.GetComponent<Animator> ().SetInteger ("int", _animaInt);
		}
	}

}
