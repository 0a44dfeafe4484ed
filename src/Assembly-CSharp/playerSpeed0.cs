/*
 * While enabled, zeroes the player's velocity and disables its PolyNavAgent every frame. Disabling
 * this restores neither.
 */
using UnityEngine;

public class playerSpeed0 : MonoBehaviour
{
    //讓玩家停下，包含findpath系統
    Vector3 _position;
    private void OnEnable()
    {
        _position = GameManager._player.transform.position;
    }
    void Update()
    {
        GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GameManager._player.GetComponent<PolyNavAgent>().enabled = false;
    }
}
