/*
 * On enable, writes _LayerName into sortingLayerName for every SpriteRenderer on the target and
 * its descendants. The target is the player or _object. On disable, with _disChangeBack on, the
 * same walk writes _originalLayerName.
 */
using UnityEngine;
//該物件與其子物件圖片改為sortingLayer
public class en_sortingLayer : MonoBehaviour
{
    //要修改的物件
    public GameObject _object;
    public string _LayerName;
    //是否會消失，並會顯示先前的layerName
    public bool _disChangeBack;
    public string _originalLayerName;
    public bool _isPlayer;
    /// <summary>
    /// The target is remembered at enable time, so OnDisable restores the same transform even if
    /// _object changes.
    /// </summary>
    Transform _t;
    private void OnEnable()
    {
        if (_isPlayer)
        {
            _t = GameManager._player.transform;
        }
        else
        {
            _t = _object.transform;
        }
        _changeLayer(_t, _LayerName);
    }
    void _changeLayer(Transform _object, string _name)
    {
        //自己
        if (_object.GetComponent<SpriteRenderer>() != null)
        {
            _object.GetComponent<SpriteRenderer>().sortingLayerName = _name;
        }
        foreach (Transform _transform in _object)
        {
            //子物件
            if (_transform.GetComponent<SpriteRenderer>() != null)
            {
                _transform.GetComponent<SpriteRenderer>().sortingLayerName = _name;
            }
            //還有孫物件
            if (_object.transform.childCount > 0)
            {
                _changeLayer(_transform, _name);
            }
        }
    }
    private void OnDisable()
    {
        // An empty _originalLayerName skips the restore and leaves the enabled layer in place.
        if (_disChangeBack && _originalLayerName != "")
        {
            _changeLayer(_t, _originalLayerName);
        }
    }
}
