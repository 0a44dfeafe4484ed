/*
 * Shakes the main camera when enabled by stepping it through four diagonal offsets and back to x =
 * y = 0, 0.03 seconds each, _count times, keeping its z.
 */
using System.Collections;
using UnityEngine;

public class screenShock : MonoBehaviour
{
    public float _shockPower;
    public int _count;
	void OnEnable ()
    {
        StartCoroutine("_IE");
	}
    IEnumerator _IE()
    {
        int _i = _count;
        Vector3 _cameraPosition = GameManager._mainCamera.transform.position;
        while (_i>0)
        {
            _i--;
            // Positions are absolute, not offsets from the camera's starting x and y. Example:
            // _count 3 gives 15 moves over about 0.45 seconds; 0 moves nothing.
            GameManager._mainCamera.transform.position = new Vector3(-_shockPower, _shockPower, _cameraPosition.z);
            yield return new WaitForSeconds(0.03f);
            GameManager._mainCamera.transform.position = new Vector3(_shockPower, _shockPower, _cameraPosition.z);
            yield return new WaitForSeconds(0.03f);
            GameManager._mainCamera.transform.position = new Vector3(-_shockPower, -_shockPower, _cameraPosition.z);
            yield return new WaitForSeconds(0.03f);
            GameManager._mainCamera.transform.position = new Vector3(_shockPower, -_shockPower, _cameraPosition.z);
            yield return new WaitForSeconds(0.03f);
            GameManager._mainCamera.transform.position = new Vector3(0, 0, _cameraPosition.z);
            yield return new WaitForSeconds(0.03f);
        }
    }
}
