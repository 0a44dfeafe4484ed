/*
 * On enable sets the player's first child x scale: 1 by default or with _left, -1 if _right is
 * set, even when _left is too.
 */
using UnityEngine;

public class playerScale : MonoBehaviour
{
    //改變玩家方向
    public bool _left;
    public bool _right;
    private void OnEnable()
    {
        int _d = 1;
        if (_left)
        {
            _d = 1;
        }
        if (_right)
        {
            _d = -1;
        }
        GameManager._player.transform.GetChild(0).localScale = new Vector3(_d, 1, 1);
    }
}
