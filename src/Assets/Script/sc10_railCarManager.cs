/*
 * While enabled, and only when a GameManager exists, every 0.1 seconds each of the first 10
 * children hides its first 4 sub-objects and shows the one indexed by _save_scene[21 + i]. For
 * example, a stored 2 for child 0 leaves its third sub-object active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sc10_railCarManager : MonoBehaviour
{
    void OnEnable()
    {
        _showRails();
        StartCoroutine("_IE");
    }

    void _showRails()
    {
        if (GameManager._gameManager != null)
        {
            for (int i = 0; i < 10; i++)
            {
                for (int k = 0; k < 4; k++)
                {
                    transform.GetChild(i).GetChild(k).gameObject.SetActive(false);
                }
                transform.GetChild(i).GetChild(GameManager._gameManager.GetComponent<GameManager>()._save_scene[21 + i]).gameObject.SetActive(true);
            }
        }
    }

    IEnumerator _IE()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            _showRails();
        }
    }
}
