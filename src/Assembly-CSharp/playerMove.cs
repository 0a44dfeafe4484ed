/*
 * Walks the player to this object's position when enabled, then optionally swaps this object for
 * another. A coroutine first halts the player, then every 0.02 seconds either steers the
 * PolyNavAgent toward the target or sets the Rigidbody2D velocity directly, updating the walk
 * animation and facing, until the 2D distance is within _moveCloseRange. On arrival it zeroes
 * velocity and sets the animator integer back to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playerMove : MonoBehaviour
{
    public float _moveSpeed = 1f;
    public float _moveCloseRange = 0.1f;
    //依照移動方向出animation
    public bool _autoAnima;
    //依照移動方向轉向
    public bool _autoScale;
    //是否使用findPath移動?
    public bool _findPath;
    //移動到時哪個物件顯示
    public GameObject _doneShowObject;
    private void OnEnable()
    {
        StartCoroutine("_IE_move");
    }
    IEnumerator _IE_move()
    {
        //等待playerAction設定
        yield return new WaitForSeconds(0.02f);
        //停止移動
        GameManager._player.GetComponent<PolyNavAgent>().enabled = false;
        GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        // Only x and y are compared, so a difference in z never blocks arrival.
        while (((Vector2)transform.position - (Vector2)GameManager._player.transform.position).magnitude > _moveCloseRange)
        {
            //使用findPath時設定findPath終點
            if (_findPath)
            {
                GameManager._player.GetComponent<PolyNavAgent>().enabled = true;
                GameManager._player.GetComponent<PolyNavAgent>().SetDestination(transform.position);
            }
            else
            {
                // Example: target 3 right and 4 up with speed 2 gives direction (0.6, 0.8) and
                // velocity (1.2, 1.6).
                Vector2 _v2 = ((Vector2)transform.position - (Vector2)GameManager._player.transform.position).normalized * _moveSpeed;
                GameManager._player.GetComponent<Rigidbody2D>().velocity = _v2;
           
            }
            //依照移動方向出animation
            if (_autoAnima)
            {
                GameManager._playerAnimator.SetInteger("int", 1);
            }
            //依照移動方向轉向
            if (_autoScale)
            {
                if (transform.position.x > GameManager._player.transform.position.x)
                {
                    // A target to the right flips the first child's x scale to -1.
                    GameManager._player.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    GameManager._player.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
                }
            }
            yield return new WaitForSeconds(0.02f);
        }
        //離開code範圍速度歸零，停止移動
        GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GameManager._playerAnimator.SetInteger("int", 0);
        //是否有支持物件顯示
        if (_doneShowObject != null)
        {
            _doneShowObject.SetActive(true);
            // Without _doneShowObject this object stays active after arrival.
            gameObject.SetActive(false);
        }
    }
}
