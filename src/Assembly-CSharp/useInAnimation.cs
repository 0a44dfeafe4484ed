/*
 * Two parameterless methods for animation events: one deactivates this object and the other
 * activates _object1.
 */
using UnityEngine;

//(特製)使用背包中物件
public class useInAnimation : MonoBehaviour
{
    //使用animation動畫事件隱藏自己，作出故障、拿星星聽到人聲、回顯示物件的感觸
    private void _hideSelf()
    {
        gameObject.SetActive(false);
    }
    public GameObject _object1;
    private void _showObject1()
    {
        _object1.SetActive(true);
    }
}
