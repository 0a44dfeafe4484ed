/*
 * Toggles GameManager's _playerInAction flag for scripted scenes. With _enInAction, enabling also
 * stops the player, sets animator "int" to 0 and disables its PolyNavAgent, which nothing here
 * turns back on. _enOutAction, or _disOutAction on disable, clears the flag. If both enable flags
 * are set, the flag ends false.
 */
using UnityEngine;
//演出時使用，停止移動或開始移動

public class playerInAction : MonoBehaviour
{
    public bool _enInAction;
    public bool _enOutAction;
    public bool _disOutAction;
    void OnEnable()
    {
        //避免場景編輯時報錯
        if (GameManager._gameManager != null)
        {
            //演出中
            if (_enInAction)
            {
                GameManager._gameManager.GetComponent<GameManager>()._playerInAction = true;
                GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GameManager._playerAnimator.SetInteger("int", 0);
                GameManager._player.GetComponent<PolyNavAgent>().enabled = false;
            }
            //演出結束
            if (_enOutAction)
            {
                GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
            }
        }
    }
    void OnDisable()
    {
        //關閉時演出結束
        if (_disOutAction && GameManager._gameManager != null)
        {
            GameManager._gameManager.GetComponent<GameManager>()._playerInAction = false;
        }
    }
}
