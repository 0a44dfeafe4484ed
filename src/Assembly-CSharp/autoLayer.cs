/*
 * Gives this object's sprite and every descendant sprite one sorting order derived from its height
 * on enable, so lower objects draw in front. With _update set, a coroutine reapplies the same
 * stored value every 0.1 seconds.
 */
using System.Collections;
using UnityEngine;
//自動調整物件子物件layer
public class autoLayer : MonoBehaviour
{
    //是否要每0.1秒做一次
    public bool _update;
    //調整後的layer
    int _layer;
    //讀取時只讀取一次
    public void OnEnable()
    {
        //讀取自己和子物件的sprite
        _layer = 100 - (int)(transform.position.y * 20f);
        // Example: y = 2.5 gives 100 - 50 = 50; y = -1 gives 120.
        _ChangeLayer(this.transform, _layer);
        if (_update)
        {
            StartCoroutine("_IE");
        }
    }
    IEnumerator _IE()
    {
        while (true)
        {
            _ChangeLayer(this.transform, _layer);
            yield return new WaitForSeconds(0.1f);
        }
    }
    //讀取子物件的sprite並修改
    void _ChangeLayer(Transform _ob, int _layer)
    {
        //自己
        if (_ob.GetComponent<SpriteRenderer>() != null)
        {
            _ob.GetComponent<SpriteRenderer>().sortingOrder = _layer;
        }
        foreach (Transform _transform in _ob)
        {
            //子物件
            if (_transform.GetComponent<SpriteRenderer>() != null)
            {
                _transform.GetComponent<SpriteRenderer>().sortingOrder = _layer;
            }
            //還有孫物件
            if (_ob.transform.childCount > 0)
            {
                // The parent always has children inside this loop, so recursion reaches every
                // descendant.
                _ChangeLayer(_transform, _layer);
            }
        }
    }
}
