/*
 * Each enable teleports the player to this object's position.
 */
using UnityEngine;

public class playerPosition : MonoBehaviour
{
    //玩家換到該物件位置
    private void OnEnable()
    {
        GameManager._player.transform.position = this.transform.position;
    }
}
