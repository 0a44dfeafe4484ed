/*
 * While enabled, repeatedly waits a random time between _randomTime.x and _randomTime.y seconds,
 * then activates the target object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class randomTimeshow : MonoBehaviour
{


    public GameObject _object;
    public Vector2 _randomTime;

	// ==========

	void OnEnable(){
		StartCoroutine("_IE");
	}

	// ==========

	IEnumerator _IE() {
		while (true){
			// The float overload can return either end of the range.
			yield return new WaitForSeconds ( Random.Range(_randomTime.x,_randomTime.y) );
			_object.SetActive (true);
		}
	}

}
