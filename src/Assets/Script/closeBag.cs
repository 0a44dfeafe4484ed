/*
 * When this component is disabled with _disClose set, the shared bag UI object is deactivated as
 * well.
 */
using UnityEngine;

public class closeBag : MonoBehaviour
{

    public bool _disClose;

    private void OnDisable()
    {
        if (_disClose) {
            GameManager._UI_bag.SetActive(false);
        }
    }
}
