/*
 * On Start, reads the local date and activates _object only when the year equals _yearLimit and
 * the date falls before _monthLimit/_dayLimit. Otherwise it prints "!" and leaves _object alone.
 */
using UnityEngine;

//調整遊戲使用期限
public class timeLimit : MonoBehaviour
{
    public int _yearLimit;
    public int _monthLimit;
    public int _dayLimit;

    public int _year;
    public int _month;
    public int _day;

    public bool _canPlayGame;

    public GameObject _object;
    private void Start()
    {
        //讀取系統時間
        _year = System.DateTime.Now.Year;
        _month = System.DateTime.Now.Month;
        _day = System.DateTime.Now.Day;
        //期限年等於系統時間年
        if (_year == _yearLimit)
        {
            //系統時間月小於期限月，可以玩
            if (_month < _monthLimit)
            {
                _canPlayGame = true;
            }
            //系統時間月等於期限月，系統時間日小於期限日，可以玩
            else if (_month == _monthLimit)
            {
                // The limit day itself is not playable, while any day in an earlier month is.
                if (_day < _dayLimit)
                {
                    _canPlayGame = true;
                }
            }
        }
        if (_canPlayGame)
        {
            _object.gameObject.SetActive(true);
        }
        else
        {
            print("!");
        }
    }
}
