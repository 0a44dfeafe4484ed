/*
 * Once the GameManager exists, each enable shows a chat popup loaded from Resources. On first use
 * the popup is built and parented under this object, a picture prefab chosen by _picName is placed
 * inside the popup's first child, and the popup is scaled by _scale. Later enables reuse the same
 * popup and reactivate it. When _isPlayerPosition is set, the popup is moved next to the player.
 * After _waitingTime, this object deactivates itself, which also hides the popup parented under
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_showChatPic : MonoBehaviour
{

    public string _picName;
    public bool _isPlayerPosition;
    public float _waitingTime;
    public Vector2 _scale = new Vector2(1,1);

    GameObject _chatPicbg;
    GameObject _chatPic;

    void Start()
    {

    }

	// ==========
	void OnEnable() {
        if (GameManager._gameManager != null) {
            // Built once and cached in the two fields, so repeated enables do not instantiate new
            // copies.
            if (_chatPicbg == null) {
                // ==========
                _chatPicbg = Instantiate(Resources.Load<GameObject>("UI/chatPic/chatPopup"));
                _chatPicbg.transform.parent = this.transform;
                if (_isPlayerPosition) {
                    _chatPicbg.transform.position = GameManager._player.transform.position;
                } else {
                    _chatPicbg.transform.position = this.transform.position;
                }

                _chatPic = Instantiate(Resources.Load<GameObject>("UI/chatPic/chatPic" + _picName));
                _chatPic.transform.position = _chatPicbg.transform.position;
                _chatPic.transform.parent = _chatPicbg.transform.GetChild(0).transform;
                _chatPicbg.transform.localScale = new Vector3(_scale.x, _scale.y , _chatPicbg.transform.localScale.z);

            }

            _chatPicbg.SetActive(true);

            if (_isPlayerPosition) {
                // The x offset equals _scale.x: scale (2,1) puts the popup 2 units right of and 1
                // unit above the player, replacing the position set on first use.
                _chatPicbg.transform.position = (GameManager._player.transform.position + new Vector3(_scale.x,1.0f,0.0f));
            }
            StartCoroutine("_IE");
        }
    }

    // ==========
    IEnumerator _IE() {
        yield return new WaitForSeconds(_waitingTime);
        this.gameObject.SetActive(false);
    }
}
