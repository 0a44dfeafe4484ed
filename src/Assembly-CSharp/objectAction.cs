/*
 * Holds inspector settings only, with no methods: target object, animation name and integer,
 * position, rotation and scale changes, move speed, arrival object and self-hide.
 */
using UnityEngine;

public class objectAction : MonoBehaviour
{
    //選擇要動的物件
    public GameObject _object;
    //設置動畫與動畫數值
    public string _anima;
    public bool _setAnimaInt;
    public int _animaInt;
    //設定位置
    public bool _changePosition;
    public bool _changeRotation;
    public int _rotation;
    public Vector2 _scale;
    //選擇是否移動
    public bool _move;
    public float _speed;
    public GameObject _arrivedShowObject;
    //自己隱藏
    public bool _hideSelf;
}
