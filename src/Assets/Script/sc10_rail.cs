/*
 * Each enable advances slot _save_scene[20 + n], with n the parent's name parsed as an integer,
 * through 0, 1, 2, 3 and back to 0.
 */
using UnityEngine;

public class sc10_rail : MonoBehaviour
{
    public int _num;
    void OnEnable()
    {
        _num = int.Parse(transform.parent.name);
        if (GameManager._gameManager.GetComponent<GameManager>()._save_scene[20 + _num] < 3)
        {
            GameManager._gameManager.GetComponent<GameManager>()._save_scene[20 + _num]++;
        }
        else GameManager._gameManager.GetComponent<GameManager>()._save_scene[20 + _num] = 0;
    }
}
