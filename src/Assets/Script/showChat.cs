/*
 * Shows one localized chat bubble. On Start it instantiates the chat prefab under this object,
 * finds the prefab's Text and bg children, and looks up entry _chatNum in the current language's
 * chat table. Each enable moves the bubble into place, replays its animation, and shortly
 * afterwards fills the TextMesh. The text is wrapped into at most five lines, and the background
 * height is sized to the line count. Closing by gamepad button 0 or the left mouse button is
 * allowed only when _clickClose is set and one second has passed since the enable.
 */
using UnityEngine;

public class showChat : MonoBehaviour {
    public int _chatNum;
    public GameObject _position;
    public bool _onPlayer;
    public bool _clickClose = true;
    /// <summary>
    /// Set to false on each enable and to true one second later; Update ignores close input while
    /// it is false.
    /// </summary>
    bool _canClose;

    private string _text;
    private GameObject _chatPrefab;
    private GameObject _textObject;
    private GameObject _textBg;

    /// <summary>
    /// Characters per line, set by _showText to 15 for language 0 or 32 for language 1.
    /// </summary>
    int _1lineTextNum;

    private void Start() {
        if (GameManager._gameManager != null) {
            // Runs only when GameManager exists; otherwise the bubble fields stay null and
            // OnEnable skips moving the bubble.
            _chatPrefab = Instantiate(Resources.Load<GameObject>("UI/chat"));
            _chatPrefab.transform.parent = this.transform;
            _chatPrefab.transform.position = this.transform.position;
            _textObject = _chatPrefab.transform.GetChild(0).Find("Text").gameObject;
            _textBg = _chatPrefab.transform.GetChild(0).Find("bg").gameObject;

            if (_position != null) {
                _chatPrefab.transform.position = _position.transform.position;
            }
            if (_onPlayer) {
                // Applied after _position, so _onPlayer takes precedence when both are set.
                _chatPrefab.transform.position = GameManager._player.transform.Find("other").Find("chatPosition").position;
            }

            // The table key is "chat" followed by the language number; language 1, for example,
            // reads "chat1".
            _text = GameManager._Text["chat" + GameManager._gameManager.GetComponent<GameManager>()._language][_chatNum];
        }
    }

	// ==========
	private void OnEnable() {
        if (_chatPrefab != null) {

            if (_position != null) {
                _chatPrefab.transform.position = _position.transform.position;
            }
            if (_onPlayer) {
                _chatPrefab.transform.position = GameManager._player.transform.Find("other").Find("chatPosition").position;
            }

            // Restarts the animator at the state named "0". This only happens on enables after the
            // first, because _chatPrefab is still null on the first one.
            _chatPrefab.GetComponent<Animator>().Play("0");
        }
        // On the first enable, Start has not run yet, so this short delay lets Start create the
        // bubble and load _text before they are used.
        Invoke("_showText", 0.01f);

        _canClose = false;
        // Resetting before scheduling means every reopening starts locked for a full second.
        Invoke("_v_canClose", 1.0f);
    }

	// ==========
	void _v_canClose() {
        _canClose = true;
    }

	// ==========
	void _showText() {

        int _language = GameManager._gameManager.GetComponent<GameManager>()._language;

        string _line1 = "";
        string _line2 = "";
        string _line3 = "";
        string _line4 = "";
        string _line5 = "";

        //CHI
        if (_language == 0) {
            // Language 0 cuts at fixed 15-character positions with no word search. A 40-character
            // text falls in the 45-character case, giving lines of 15, 15 and 10 characters and a
            // background 1.2 high.
            _1lineTextNum = 15;

            if (_text.Length <= _1lineTextNum) {
                _textObject.GetComponent<TextMesh>().text = _text;
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.65f);
            } else if (_text.Length <= _1lineTextNum * 2) {
                _line1 = _text.Substring(0, _1lineTextNum);
                _line2 = _text.Substring(_1lineTextNum, _text.Length - _1lineTextNum);
                _textObject.GetComponent<TextMesh>().text = _line1 + "\n" + _line2;
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.9f);
            } else if (_text.Length <= _1lineTextNum * 3) {
                _line1 = _text.Substring(0, _1lineTextNum);
                _line2 = _text.Substring(_1lineTextNum, _1lineTextNum);
                _line3 = _text.Substring(_1lineTextNum * 2, _text.Length - _1lineTextNum * 2);
                _textObject.GetComponent<TextMesh>().text = _line1 + "\n" + _line2 + "\n" + _line3;
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.2f);
            } else if (_text.Length <= _1lineTextNum * 4) {
                _line1 = _text.Substring(0, _1lineTextNum);
                _line2 = _text.Substring(_1lineTextNum, _1lineTextNum);
                _line3 = _text.Substring(_1lineTextNum * 2, _1lineTextNum);
                _line4 = _text.Substring(_1lineTextNum * 3, _text.Length - _1lineTextNum * 3);
                _textObject.GetComponent<TextMesh>().text = _line1 + "\n" + _line2 + "\n" + _line3 + "\n" + _line4;
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.45f);
            } else {
                // Above 60 characters, the fifth line takes everything that remains, so it can be
                // longer than 15 characters.
                _line1 = _text.Substring(0, _1lineTextNum);
                _line2 = _text.Substring(_1lineTextNum, _1lineTextNum);
                _line3 = _text.Substring(_1lineTextNum * 2, _1lineTextNum);
                _line4 = _text.Substring(_1lineTextNum * 3, _1lineTextNum);
                _line5 = _text.Substring(_1lineTextNum * 4, _text.Length - _1lineTextNum * 4);
                _textObject.GetComponent<TextMesh>().text = _line1 + "\n" + _line2 + "\n" + _line3 + "\n" + _line4 + "\n" + _line5;
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.7f);
            }
        }

        //ENG
        else if (_language == 1) {
            // Language 1 wraps at spaces with up to 32 characters per line, and sizes the
            // background from whichever lines end up non-empty.
            _1lineTextNum = 32;
            string _n1 = "";
            string _n2 = "";
            string _n3 = "";
            string _n4 = "";

            // Each pass recomputes the lines from i, so the result is what the last pass (i =
            // Length - 1) leaves. Earlier passes matter only where a later pass assigns nothing.
            for (int i = 0 ; i < _text.Length ;i++) {
                //1
                if (i > _1lineTextNum) {
                    // Scans back from column 32 for a space; the cut keeps that space at the end
                    // of line one.
                    for (int _end = _1lineTextNum;_end > 0;_end--) {
                        if (_text.Substring(_end-1, 1) == " ") {
                            _line1 = _text.Substring(0, _end);
                            break;
                        }
                    }
                } else {
                    // Reached on the final pass only when the text is 33 characters or shorter, so
                    // line one is the whole string.
                    _line1 = _text.Substring(0, _text.Length);
                }
                //2
                if (i > _line1.Length + _1lineTextNum) {
                    // Each later line starts where the earlier lines end and scans back from 32
                    // characters past that point. Example: 28 letters, a space and 11 letters (40
                    // characters) give a 29-character line one, ending with the space, and an
                    // 11-letter line two.
                    for (int _end = _line1.Length + _1lineTextNum; _end > 0; _end--) {
                        if (_text.Substring(_end - 1, 1) == " ") {

                            _line2 = _text.Substring(_line1.Length, _end - _line1.Length);
                            break;
                        }
                    }
                } else if (_text.Length > _line1.Length) {
                    print(_line1.Length);
                    _line2 = _text.Substring(_line1.Length, _text.Length - _line1.Length);
                }
                //3
                if (i > _line1.Length + _line2.Length + _1lineTextNum) {
                    for (int _end = _line1.Length + _line2.Length + _1lineTextNum; _end > 0; _end--) {
                        if (_text.Substring(_end - 1, 1) == " ") {

                            _line3 = _text.Substring(_line1.Length + _line2.Length, _end - _line1.Length - _line2.Length);
                            break;
                        }
                    }
                } else if (_text.Length > _line1.Length + _line2.Length) {
                    _line3 = _text.Substring(_line1.Length + _line2.Length, _text.Length - _line1.Length - _line2.Length);
                }

                //4

                if (i > _line1.Length + _line2.Length + _line3.Length + _1lineTextNum) {
                    for (int _end = _line1.Length + _line2.Length + _line3.Length + _1lineTextNum; _end > 0; _end--) {
                        if (_text.Substring(_end - 1, 1) == " ") {
                            _line4 = _text.Substring(_line1.Length + _line2.Length + _line3.Length, _end - _line1.Length - _line2.Length - _line3.Length);
                            break;
                        }
                    }
                } else {
                    // Unlike the second and third lines, this branch always assigns, so the fourth
                    // line becomes empty once the earlier lines cover the whole text.
                    _line4 = _text.Substring(_line1.Length + _line2.Length + _line3.Length, _text.Length - _line1.Length - _line2.Length - _line3.Length);
                }
                //5
                if (i > _line1.Length + _line2.Length + _line3.Length + _line4.Length) {
                   // The fifth line takes whatever is left after the first four, with no length
                   // limit.
                   _line5 = _text.Substring(_line1.Length + _line2.Length + _line3.Length + _line4.Length, _text.Length - _line1.Length-_line2.Length-_line3.Length-_line4.Length);
                }
            }

            // Later checks overwrite earlier ones, so the highest non-empty line decides the
            // height: 0.65, 0.9, 1.2, 1.45 or 1.7. In the 40-character example above, the result
            // is 0.9.
            if (_text.Length <= _1lineTextNum) {
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.65f);
            }
            if (_line2.Length > 0) {
                _n1 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 0.9f);
            }
            if (_line3.Length > 0) {
                _n2 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.2f);
            }
            if (_line4.Length > 0) {
                _n3 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.45f);
            }
            if (_line5.Length > 0) {
                _n4 = "\n";
                _textBg.GetComponent<SpriteRenderer>().size = new Vector2(4, 1.7f);
            }

            // A newline is inserted only in front of each later line that is non-empty.
            _textObject.GetComponent<TextMesh>().text = _line1 + _n1 + _line2 + _n2 + _line3 + _n3 + _line4 + _n4 + _line5;


        }
    }

	// ==========
	private void Update() {
        if (_canClose && _clickClose) {
            // GetMouseButton is true for as long as the button is held, so a held button closes
            // the chat as soon as the one-second lock ends.
            if (Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetMouseButton(0)) {
                this.gameObject.SetActive(false);
            }

        }
    }
}
