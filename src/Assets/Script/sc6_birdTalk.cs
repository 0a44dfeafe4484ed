/*
 * Splits _save_scene[11] into hundreds, tens and ones digits and gives one digit to each chat
 * object; 357 gives 3, 5 and 7.
 */
using UnityEngine;

public class sc6_birdTalk : MonoBehaviour
{
    public GameObject _call1;
    public GameObject _call2;
    public GameObject _call3;
    // Start is called before the first frame update
    void Start()
    {
        int _num = GameManager._gameManager.GetComponent<GameManager>()._save_scene[11];
        _call1.GetComponent<showChat>()._chatNum = (_num / 100) % 10;
        _call2.GetComponent<showChat>()._chatNum = (_num / 10) % 10;
        _call3.GetComponent<showChat>()._chatNum = (_num / 1) % 10;
    }
}
