/*
 * Stores an editable text block and two GameObject references in the inspector, with no methods of
 * its own.
 */
using UnityEngine;

public class chatText : MonoBehaviour {
    [TextArea]
    public string _text;

    public GameObject _textObject;
    public GameObject _bg;

    int _1lineTextNum;
}
