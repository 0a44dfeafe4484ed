/*
 * On each enable, restarts the shared popup and fills its Text with entry _num of the current
 * language's "cheekItems" table. It sizes the popup's first child at 30 units of width per
 * character and 67 of height, then deactivates this object after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class showPopupMessage : MonoBehaviour
{
    public int _num;

    //note:can add more message 

    void OnEnable()
    {
        // Switching off and then on makes the popup's own enable handlers run again, even if it
        // was already showing.
        GameManager._UI_popupMessage.SetActive(false);
        GameManager._UI_popupMessage.SetActive(true);

        string _language = GameManager._gameManager.GetComponent<GameManager>()._language.ToString();
        string _text = GameManager._Text["cheekItems" + _language][_num];

        GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text = _text;
        // A 10-character message gives a width of 300.
        GameManager._UI_popupMessage.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(_text.Length * 30, 67);
        Invoke("_hideSelf", 1.0f);
    }
    void _hideSelf()
    {
        this.gameObject.SetActive(false);
    }
}
