/*
 * Each frame, checks the gamepad button named by _handleName; A, B, X, Y, LB and RB map to
 * joystick 1 buttons 0 to 5. On a press, it sets a target GameObject to _showOrHide, unless an
 * enabled bag or menu flag in GameManager blocks the change. When bag blocking is on, it also
 * hides this object's SpriteRenderer for as long as the bag is open.
 */
using UnityEngine;

public class handle_showHide : MonoBehaviour {
    public GameObject _object;
    public bool _whenBagOpenCant;
    public bool _whenMenuOpenCant;
    /// <summary>
    /// Any other value, including the empty default, matches no branch, so no button triggers
    /// anything.
    /// </summary>
    public string _handleName = "";
    public bool _showOrHide = true;

    // ==========

    void _showHide() {
        // Either flag can block on its own; both are read from the GameManager component at the
        // moment of the press.
        bool _showButton = true;

        if (_whenBagOpenCant) {
            if (GameManager._gameManager.GetComponent<GameManager>()._bagOpen) {
                _showButton = false;
            }
        }
        if (_whenMenuOpenCant) {
            if (GameManager._gameManager.GetComponent<GameManager>()._menuOpen) {
                _showButton = false;
            }
        }

        if (_showButton) {
            _object.SetActive(_showOrHide);
        }
    }

    // ==========

    void Update() {
        if (_handleName == "A") {
            if (Input.GetKeyDown(KeyCode.Joystick1Button0)) {
                _showHide();
            }
        } else if (_handleName == "B") {
            if (Input.GetKeyDown(KeyCode.Joystick1Button1)) {
                _showHide();
            }
        } else if (_handleName == "X") {
            if (Input.GetKeyDown(KeyCode.Joystick1Button2)) {
                _showHide();
            }
        } else if (_handleName == "Y") {
            if (Input.GetKeyDown(KeyCode.Joystick1Button3)) {
                _showHide();
            }
        } else if (_handleName == "LB") {
            if (Input.GetKeyDown(KeyCode.Joystick1Button4)) {
                _showHide();
            }
        } else if (_handleName == "RB") {
            if (Input.GetKeyDown(KeyCode.Joystick1Button5)) {
                _showHide();
            }
        }

        // Runs every frame whether or not a button was pressed, keeping the sprite's visibility in
        // step with the bag flag.
        if (_whenBagOpenCant) {
            if (GameManager._gameManager.GetComponent<GameManager>()._bagOpen) {
                GetComponent<SpriteRenderer>().enabled = false;
            } else {
                GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
