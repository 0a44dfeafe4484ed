/*
 * Holds inspector settings only, with no methods: acting-state flags, collider hide/show flags,
 * animation name and integer, left/right turn with scale, move speed, stop range, auto-scale,
 * path-finding flag and completion object.
 */
using UnityEngine;

public class playerAction : MonoBehaviour
{
    //進退場暫時無用
    public bool _inAction;
    public bool _outAction;
    public bool _dis_outAction;
    //隱藏圓形範圍collider
    public bool _hideCollider;
    public bool _showCollider;
    public bool _disShowCollider;
    //改變角色動畫
    public string _changeAnima;
    public bool _setAnimaInt;
    public int _animaInt = -1;
    //角色穿越牆壁
    public bool _turnLeft;
    public bool _turnRight;
    public int _playerScale;
    //角色移動
    public bool _move;
    public float _moveSpeed = 1f;
    public float _moveCloseRange = 0.1f;
    public bool _moveAutoScale;
    //是否暫時關閉findpath
    public bool _findPath;
    public GameObject _doneShowObject;
}
