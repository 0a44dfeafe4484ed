/*
 * At Start, hides only this object's own sprite, if it has one, so children stay visible, and
 * moves the object to z = 10.
 */
using UnityEngine;
//將該物件圖片隱藏，並不影響子物件圖片顯示
public class en_hidePic : MonoBehaviour
{
    void Start()
    {
        if (GetComponent<SpriteRenderer>() != null)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        //無限遠地板使用
        transform.position = new Vector3(transform.position.x, transform.position.y, 10);
    }
}
