/*
 * Forwards a knob click to the s14_machineBig two levels up. The knob index is this object's name
 * parsed as an integer, so a non-numeric name throws.
 */
using UnityEngine;
//齒輪變換游戲中齒輪點擊
public class s14_machineBigClick : MonoBehaviour
{
    int _num;
    GameObject _manager;
    void OnEnable()
    {
        _num = int.Parse(gameObject.name);
        _manager = transform.parent.parent.gameObject;
    }
    void OnMouseDown()
    {
        _mouseDown();
    }
    public void _mouseDown()
    {
        _manager.GetComponent<s14_machineBig>()._mouseDown(_num);
    }
}
