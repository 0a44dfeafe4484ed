/*
 * Moves the player's CircleCollider2D through its offset rather than disabling it. On enable,
 * _enHideCollider shifts it 100 units up and _enShowCollider resets it to zero; the reset wins
 * when both are set. _disShowCollider resets it on disable.
 */
using UnityEngine;

public class playerHideCollider : MonoBehaviour
{
    public bool _enHideCollider;
    public bool _enShowCollider;
    public bool _disShowCollider;
    private void OnEnable()
    {
        //將collider隱藏(y=100，因凍結y)
        if (_enHideCollider)
        {
            GameManager._player.GetComponent<CircleCollider2D>().offset = new Vector2(0, 100f);
        }
        //將collider重現
        if (_enShowCollider)
        {
            GameManager._player.GetComponent<CircleCollider2D>().offset = new Vector2(0, 0f);
        }
    }
    private void OnDisable()
    {
        if (_disShowCollider)
        {
            GameManager._player.GetComponent<CircleCollider2D>().offset = new Vector2(0, 0f);
        }
    }
}
