/*
 * 0.02 s after enable, plays _changeAnima on the shared player Animator when it is not empty. It
 * sets the "int" parameter when _animaInt is 0 or more. On disable, "think" or "think2" sends the
 * player back to "stand".
 */
using UnityEngine;

public class playerAnima : MonoBehaviour
{
    //動畫名稱
    public string _changeAnima;
    public int _animaInt = -1;
    void OnEnable()
    {
        Invoke("_en", 0.02f);
    }
    void _en()
    {
        //animation有可能體不到，轉向且停止
        if (_changeAnima != "")
        {
            GameManager._playerAnimator.Play(_changeAnima);
        }
        //animation用int，呼叫有轉向有停止
        if (_animaInt > -1)
        {
            GameManager._playerAnimator.SetInteger("int", _animaInt);
        }        
    }
    private void OnDisable()
    {
        //發呆
        if (_changeAnima == "think" || _changeAnima == "think2")
        {
            GameManager._playerAnimator.Play("stand");
        }
    }
}
