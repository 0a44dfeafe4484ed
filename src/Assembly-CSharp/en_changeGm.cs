/*
 * When enabled, writes one integer into the GameManager's saved state: _change picks the item
 * array or the scene array, _number picks the slot, and _equalGreaterLess sets, adds or subtracts
 * _value. Nothing happens if no GameManager exists. The change runs on every enable, so plus or
 * reduce accumulate each time the object is re-enabled.
 */
using UnityEngine;

public class en_changeGm : MonoBehaviour
{
    //"數值"用於背包
    //"代號"用於場景，門可否通過
    public enum saveArray
    {
        items, scene
    }
    public saveArray _change;
    public int _number;
    //只有數值有equal選項，不只有數值能修改
    public enum operation
    {
        equal, plus, reduce
    }
    public operation _equalGreaterLess;
    public int _value;
    private void OnEnable()
    {
        // The static reference decides whether anything changes; the component is fetched again
        // for each write.
        if (GameManager._gameManager != null)
        {
            if (_change == saveArray.items)
            {
                if (_equalGreaterLess == operation.equal)
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_items[_number] = _value;
                }
                else if (_equalGreaterLess == operation.plus)
                {
                    // Example: the slot holds 2 and _value is 3, so plus leaves 5 and reduce would
                    // leave -1.
                    GameManager._gameManager.GetComponent<GameManager>()._save_items[_number] += _value;
                }
                else if (_equalGreaterLess == operation.reduce)
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_items[_number] -= _value;
                }
                    }
            if (_change == saveArray.scene)
            {
                if (_equalGreaterLess == operation.equal)
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number] = _value;
                }
                else if (_equalGreaterLess == operation.plus)
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number] += _value;
                }
                else if (_equalGreaterLess == operation.reduce)
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number] -= _value;
                }
            }
        }
    }
}
