/*
 * On Start, looks up an object named GameManager and loads scene "0" if none exists; a failed
 * lookup prints 1 and rethrows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//當該場景沒有gamemanager開頭場景，回開頭場景
public class ifNoGameManagerReturn0 : MonoBehaviour
{
    GameObject _gameManager;
    void Start()
    {

        try
        {
            _gameManager = GameObject.Find("GameManager");
        }
        catch
        {
            print(1);
            throw;
        }
        if (_gameManager == null)
        {
            SceneManager.LoadScene("0");
        }
    }
}
