/*
 * Runs a picture book whose pages turn through the horizontal axis or through calls from other
 * objects. Start clones the first child of each page stack so both stacks hold one child per
 * sprite, then staggers them into a pile. Each turn plays the cover or page animation, hides one
 * pile child, steps _nowPage and sets the page sprites, then starts _IE. _IE blocks input for one
 * second and re-shows the pile children for the new page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class sc10_book : MonoBehaviour
{
    public int _nowPage;
    public GameObject _bookCover;
    public GameObject _bookPage;
    public GameObject _bookPageRPic;
    public GameObject _pageR;
    public GameObject _pageL;
    public GameObject _pic;
    public Sprite[] _picGroup;
    public GameObject _close;
    bool _canClick;
    /// <summary>
    /// Each stack ends with _picGroup.Length children. With 4 sprites, 3 clones join child 0, and
    /// child 3 is shifted by (0, -0.06, 0.03) in world space, so each sheet sits lower and further
    /// back.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < _picGroup.Length - 1; i++)
        {
            GameObject picObject = Instantiate(_pageR.transform.GetChild(0).gameObject);
            picObject.transform.parent = _pageR.transform;
            picObject.transform.localScale = new Vector3(1, 1, 1);
            picObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        for (int i = 1; i < _pageR.transform.childCount; i++)
        {
            _pageR.transform.GetChild(i).transform.position += new Vector3(0, -i * 0.02f, i * 0.01f);
        }
        for (int i = 0; i < _picGroup.Length - 1; i++)
        {
            GameObject picObject = Instantiate(_pageL.transform.GetChild(0).gameObject);
            picObject.transform.parent = _pageL.transform;
            picObject.transform.localScale = new Vector3(1, 1, 1);
            picObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        for (int i = 1; i < _pageL.transform.childCount; i++)
        {
            _pageL.transform.GetChild(i).transform.position += new Vector3(0, -i * 0.02f, i * 0.01f);
        }
    }

    /// <summary>
    /// On the first enable this runs before Start, so the clones made there copy the state set here
    /// on child 0: hidden on the left, shown on the right.
    /// </summary>
    void OnEnable()
    {
        _nowPage = 0;
        _canClick = true;
        _bookCover.GetComponent<Animator>().Play("0");
        _bookPage.GetComponent<Animator>().Play("0");
        for (int i = 0; i < _pageL.transform.childCount; i++) _pageL.transform.GetChild(i).gameObject.SetActive(false);
        for (int i = 0; i < _pageR.transform.childCount; i++) _pageR.transform.GetChild(i).gameObject.SetActive(true);
        _pic.GetComponent<SpriteRenderer>().sprite = _picGroup[0];
    }


    public void _void_pageR()
    {
        if (_canClick && _nowPage < _picGroup.Length)
        {
            if (_nowPage == 0)
            {
                _bookCover.GetComponent<Animator>().Play("1");
            }
            else
            {
                _bookPage.GetComponent<Animator>().Play("1");
            }
            // Searches the right pile from its top index down to 1 and hides the first active
            // child it meets; child 0 is never hidden here.
            if (_nowPage > 0) for (int i = _pageR.transform.childCount - 1; i > 0; i--) { if (_pageR.transform.GetChild(i).gameObject.activeInHierarchy) { _pageR.transform.GetChild(i).gameObject.SetActive(false); break; } }
            _nowPage++;
            // Example: from page 2, _nowPage becomes 3, the main picture shows sprite 2 and the
            // turning sheet shows sprite 1.
            if (_nowPage > 1)
            {
                _pic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage - 1];
                _bookPageRPic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage - 2];
            }
            StartCoroutine("_IE");
        }
    }
    public void _void_pageL()
    {
        if (_canClick && _nowPage > 0)
        {
            if (_nowPage == 1)
            {
                _bookCover.GetComponent<Animator>().Play("2");
            }
            else
            {
                _bookPage.GetComponent<Animator>().Play("2");
            }
            // Leaving page n > 1 hides left child n - 2, the topmost sheet that _IE showed for
            // page n.
            if (_nowPage > 1) _pageL.transform.GetChild(_nowPage - 2).gameObject.SetActive(false);
            _nowPage--;
            if (_nowPage > 0)
            {
                _bookPageRPic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage - 1];
            }
            StartCoroutine("_IE");
        }
    }

    /// <summary>
    /// Runs synchronously up to its first yield, so _canClick is already false when the turn method
    /// returns, and a held stick turns only one page per second. With 4 sprites and page 3, left
    /// children 0-1 and right child 0 are switched on. Nothing is switched off here, and on page 0
    /// nothing is restored.
    /// </summary>
    IEnumerator _IE()
    {
        _close.SetActive(false);
        _canClick = false;
        yield return new WaitForSeconds(1f);
        if (_nowPage > 0)
        {
            _pic.GetComponent<SpriteRenderer>().sprite = _picGroup[_nowPage - 1];
            for (int i = 0; i < _nowPage - 1; i++) _pageL.transform.GetChild(i).gameObject.SetActive(true);
            for (int i = 0; i < _picGroup.Length - _nowPage; i++) _pageR.transform.GetChild(i).gameObject.SetActive(true);
        }
        _canClick = true;
        _close.SetActive(true);
    }
    void Update()
    {
        if (_canClick)
        {
            if (Input.GetAxis("Horizontal") > 0.5f)
            {
                _void_pageR();
            }
            else if (Input.GetAxis("Horizontal") < -0.5f)
            {
                _void_pageL();
            }
        }
    }
}
