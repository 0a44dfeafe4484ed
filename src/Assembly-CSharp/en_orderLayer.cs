/*
 * On enable, sets sortingOrder to _LayerNum on every SpriteRenderer of the target and its
 * descendants. The target is _object, or the shared player when _isPlayer is set. On disable, if
 * _disChangeBack is on, the same walk writes _originalLayerNum instead.
 */
using UnityEngine;
//該物件與其子物件圖片改為sortingOrder
public class en_orderLayer : MonoBehaviour
{
    //要修改的物件
    public GameObject _object;
    public int _LayerNum;
    //是否會消失，並會顯示先前的layerNum
    public int _originalLayerNum;
    public bool _disChangeBack;
    public bool _isPlayer;
    private void OnEnable()
    {
        if (_isPlayer)
        {
            // The player is stored back into _object, so OnDisable restores the same object.
            _object = GameManager._player;
        }
        _changeLayer(_object.transform, _LayerNum);
    }
    /// <summary>
    /// Sets the given transform's own sprite, then each child's, and recurses into each child.
    /// </summary>
    void _changeLayer(Transform _object, int _num)
    {
        //自己
        if (_object.GetComponent<SpriteRenderer>() != null)
        {
            _object.GetComponent<SpriteRenderer>().sortingOrder = _num;
        }
        foreach (Transform _transform in _object)
        {
            //子物件
            if (_transform.GetComponent<SpriteRenderer>() != null)
            {
                _transform.GetComponent<SpriteRenderer>().sortingOrder = _num;
            }
            //還有孫物件
            if (_object.transform.childCount > 0)
            {
                _changeLayer(_transform, _num);
            }
        }
    }
    private void OnDisable()
    {
        if (_disChangeBack)
        {
            _changeLayer(_object.transform, _originalLayerNum);
        }
    }
}
