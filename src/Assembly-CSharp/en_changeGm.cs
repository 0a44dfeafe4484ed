using UnityEngine;

public class en_changeGm : MonoBehaviour
{
    //"數值"用於背包
    //"代號"用於場景，門可否通過
    public enum option2
    {
        items, scene
    }
    public option2 _change;
    public int _number;
    //只有數值有equal選項，不只有數值能修改
    public enum option3
    {
        equal, plus, reduce
    }
    public option3 _equalGreaterLess;
    public int _value;
    private void OnEnable()
    {
        string _s1 = _change.ToString();
        string _s2 = _equalGreaterLess.ToString();
        if (GameManager._gameManager != null)
        {
            if (_s1 == "items")
            {
                if (_s2 == "equal")
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_items[_number] = _value;
                }
                else if (_s2 == "plus")
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_items[_number] += _value;
                }
                else if (_s2 == "reduce")
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_items[_number] -= _value;
                }
                    }
            if (_s1 == "scene")
            {
                if (_s2 == "equal")
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number] = _value;
                }
                else if (_s2 == "plus")
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number] += _value;
                }
                else if (_s2 == "reduce")
                {
                    GameManager._gameManager.GetComponent<GameManager>()._save_scene[_number] -= _value;
                }
            }
        }
    }
}
