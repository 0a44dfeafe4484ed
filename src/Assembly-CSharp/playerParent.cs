/*
 * On enable, _isPlayer parents the player under _parent and makes its Rigidbody2D kinematic.
 * _changePlayerBack moves the player under the UI canvas's parent and makes its physics dynamic
 * again. With both set, the second wins.
 */
using UnityEngine;

public class playerParent : MonoBehaviour
{
    //設定玩家為該物件的子物件，玩家刷角色且圖片位置改變
    public GameObject _parent;
    public bool _isPlayer;
    //是否恢復玩家
    public bool _changePlayerBack;
    private void OnEnable()
    {
        if (_isPlayer)
        {
            GameManager._player.transform.parent = _parent.transform;
            GameManager._player.GetComponent<Rigidbody2D>().isKinematic = true;
        }
        if (_changePlayerBack)
        {
            GameManager._player.transform.parent = GameManager._gameManager.GetComponent<GameManager>()._UI_Canvas.transform.parent;
            GameManager._player.GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
}
