/*
 * Enabling it starts a scene change. It flags GameManager as changing scene and turns the mask
 * opaque. After 0.1 s it stores _scene and _doorNum on GameManager, stops the player and loads the
 * "load" scene, which picks up those values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class en_toNextScene : MonoBehaviour
{
    //要載入的場景
    public string _scene;
    //入口序號
    public int _doorNum;
    private void OnEnable()
    {
        if (GameManager._gameManager != null)
        {
            GameManager._gameManager.GetComponent<GameManager>()._changingScene = true;
        }
        StartCoroutine("_IE");
    }
    IEnumerator _IE()
    {
        //場景間灰色遮罩，有些場景有
        if (GameManager._blackMask != null)
        {
            GameManager._blackMask.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
        yield return new WaitForSeconds(0.1f);
        //傳遞訊息給GameManager(放到load場景，讀取序號相符的then_points)
        GameManager._gameManager.GetComponent<GameManager>()._nextScene = _scene;
        GameManager._gameManager.GetComponent<GameManager>()._doorNum = _doorNum;
        //停止移動防卡牆
        GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        SceneManager.LoadScene("load");
    }
}
