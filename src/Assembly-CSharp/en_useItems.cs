/*
 * Enabling it opens the bag UI beside the choose-tips marker and shows its confirm button. It
 * hands _itemsNum and _useItemsShowObject to GameManager, then deactivates itself 0.1 s later so
 * it can be enabled again.
 */
using UnityEngine;

public class en_useItems : MonoBehaviour
{
    //被使用的物件序號
    public int _itemsNum;
    //被使用的物件結果
    public GameObject _useItemsShowObject;
    private void OnEnable()
    {
        //打開背包
        GameManager._UI_bag.SetActive(true);
        //背包位置依據玩家位置
        Vector2 _v = GameManager._gameManager.GetComponent<GameManager>()._chooseTips.transform.position;
        Vector2 _v2 = _v - (Vector2)GameManager._icon_bag.transform.position;
        // The bag is held 3 to 6 units above the bag icon. A marker 1 unit above the icon puts the
        // bag at icon y + 3; a marker 9 units above puts it at icon y + 6.
        if (_v2.y < 3f)
        {
            _v = new Vector2(_v.x, GameManager._icon_bag.transform.position.y + 3f);
        }
        else if (_v2.y > 6f)
        {
            _v = new Vector2(_v.x, GameManager._icon_bag.transform.position.y + 6f);
        }

        // An offset below -5 shifts the bag right by 2.5 and an offset above -5 shifts it left by
        // 2.5; exactly -5 keeps x.
        if (_v2.x < -5f)
        {
            _v = new Vector2(_v.x + 2.5f, _v.y);
        }
        else if (_v2.x > -5f)
        {
            _v = new Vector2(_v.x - 2.5f, _v.y);
        }
        GameManager._UI_bag.transform.position = new Vector3(_v.x, _v.y, GameManager._UI_bag.transform.position.z);
        //背包裡有需要使用物件後，出現confirm按鈕，按後隱藏
        GameManager._UI_bag.transform.Find("confirm").gameObject.SetActive(true);
        //將結果傳遞給GameManager
        GameManager._gameManager.GetComponent<GameManager>()._useItemsNum = _itemsNum;
        GameManager._gameManager.GetComponent<GameManager>()._useItemsShowObject = null;
        GameManager._gameManager.GetComponent<GameManager>()._useItemsShowObject = _useItemsShowObject;
        Invoke("_hideSelf", 0.1f);
    }
    void _hideSelf()
    {
        gameObject.SetActive(false);
    }
}
