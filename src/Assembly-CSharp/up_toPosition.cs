/*
 * Every frame, snaps each listed object's x and y to this object's position and keeps its own z.
 * Null entries are skipped.
 */
using UnityEngine;

public class up_toPosition : MonoBehaviour
{
    //選擇要移動的物件
    public GameObject[] _object;
    void Update()
    {
        for (int i = 0; i < _object.Length; i++)
        {
            if (_object[i] != null)
            {
                _object[i].transform.position = new Vector3(transform.position.x, transform.position.y, _object[i].transform.position.z);
            }
        }
    }
}
