/*
 * From Start on, keeps this object and its children alive across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dontDestroyOnLoad : MonoBehaviour
{
    private void Start()
    {
        //不清除物件子物件
        DontDestroyOnLoad(this.gameObject);
    }
}
