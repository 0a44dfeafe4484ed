/*
 * Clicking this object's collider sets a target GameObject active or inactive according to
 * _showOrHide, unless _whenBagOpenCant is set and GameManager reports the bag open.
 */
using UnityEngine;

public class clickShowObject : MonoBehaviour
{

    public GameObject _object;
    public bool _showOrHide = true;
    public bool _whenBagOpenCant;

    private void OnMouseDown()
    {
        _show();
    }

    // ==========
    public void _show()
    {
        // Acting is the default, and only the bag check can veto it.
        bool _showButton = true;
        if (_whenBagOpenCant)
        {
            if (GameManager._gameManager.GetComponent<GameManager>()._bagOpen)
            {
                _showButton = false;
            }
        }

        if (_showButton)
        {
            _object.SetActive(_showOrHide);
        }
    }
    // ==========
}
