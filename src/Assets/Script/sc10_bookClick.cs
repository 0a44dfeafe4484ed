/*
 * Passes a mouse press on this collider to the book's right and/or left page turn.
 */
using UnityEngine;

public class sc10_bookClick : MonoBehaviour
{
    public bool _right;
    public bool _left;
    public GameObject _book;
    void OnMouseDown()
    {
        if (_right) _book.GetComponent<sc10_book>()._void_pageR();
        if (_left) _book.GetComponent<sc10_book>()._void_pageL();
    }
}
