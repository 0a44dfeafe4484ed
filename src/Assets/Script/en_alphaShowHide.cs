/*
 * Fades the alpha of a target object and its descendants' SpriteRenderer, Image and Text colours,
 * changing it by _speed every 0.03 seconds. Each enable starts one sequence: an optional fade-in
 * from _mini toward _max, a pause of _showWaiting, an optional fade-out from _max toward _mini,
 * and a pause of _hideWaiting. After that it can deactivate the target, and when _loop is set it
 * starts the sequence again. _alpha is shared state: the coroutines write it and _ChangeAlpha
 * reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class en_alphaShowHide : MonoBehaviour {
    /*
    loop : will switch to enable
    ==========    
    'show' 'hide' 'showAndHide' :
        *pick one
        *set 'waiting time'

        hide : 'hide game object':
            :point to another game object to hide
    ==========
    'speed'
    'max' : max alpha
    'mini' : 
    ==========
    */
    public GameObject _gameObject;
    /// <summary>
    /// Delay between applying a fade's starting alpha and the first step of that fade.
    /// </summary>
    public float _waitingTime;
    public bool _show;
    public bool _hide;
    public bool _showAndHide;
    public bool _loop;
    /// <summary>
    /// Alpha change per 0.03 s step; for example, 0.1 needs about ten steps to go from 0 to 1.
    /// </summary>
    public float _speed = 0.1f;
    public float _showWaiting;
    public float _hideWaiting;
    /// <summary>
    /// Upper bound for the fade-in, and the starting alpha for the fade-out.
    /// </summary>
    public float _max = 1;
    /// <summary>
    /// Starting alpha for the fade-in, and the floor for the fade-out.
    /// </summary>
    public float _mini;
    public bool _hideGameObject;
    /// <summary>
    /// Current alpha, which _ChangeAlpha reads directly instead of taking it as a parameter.
    /// </summary>
    private float _alpha;

    // ==========

    void OnEnable() {
        if (_gameObject == null) {
            _gameObject = this.gameObject;
        }

        // Clears any fade left from an earlier enable, so only one sequence drives _alpha.
        StopAllCoroutines();
        StartCoroutine("_IE_showAndHide");
    }

    // ==========

    IEnumerator _IE_hide() {
        _alpha = 1;
        _ChangeAlpha(_gameObject.transform);
        yield return new WaitForSeconds(_waitingTime);
        while (_alpha > 0) {
            _alpha -= _speed;
            // A _mini of zero turns the floor off, so this fade steps down until alpha reaches
            // zero or below.
            if (_mini != 0) {
                if (_alpha < _mini)
                    break;
            }
            _ChangeAlpha(_gameObject.transform);
            yield return new WaitForSeconds(0.03f);
        }
        if (_hideGameObject) {
            _gameObject.SetActive(false);
        }
    }
    // ==========

    IEnumerator _IE_showAndHide() {
        //show
        if (_show || _showAndHide) {
            _alpha = _mini;
            _ChangeAlpha(_gameObject.transform);
            yield return new WaitForSeconds(_waitingTime);
            // The loop goes toward 1, but _max ends it earlier because the break happens before
            // the value is applied.
            while (_alpha < 1) {
                _alpha += _speed;
                // Example with _mini 0, _speed 0.3 and _max 1: the applied values are 0.3, 0.6 and
                // 0.9, then 1.2 breaks, so the last value shown is 0.9 rather than _max.
                if (_alpha > _max) {
                    break;
                }
                _ChangeAlpha(_gameObject.transform);
                yield return new WaitForSeconds(0.03f);
            }
        }

        // This pause runs even when no fade-in was selected.
        yield return new WaitForSeconds(_showWaiting);

        //hide
        if (_hide || _showAndHide) {
            _alpha = _max;
            _ChangeAlpha(_gameObject.transform);
            yield return new WaitForSeconds(_waitingTime);
            while (_alpha > 0) {
                _alpha -= _speed;
                // From 1 with _speed 0.3 and _mini 0, the shown values are 0.7, 0.4 and 0.1, then
                // -0.2 breaks without being applied.
                if (_alpha < _mini) {
                    break;
                }
                _ChangeAlpha(_gameObject.transform);
                yield return new WaitForSeconds(0.03f);
            }
        }

        yield return new WaitForSeconds(_hideWaiting);

        if (_hideGameObject) {
            _gameObject.SetActive(false);
        }

        if (_loop) {
            // Each loop pass starts a fresh coroutine, which again resets _alpha to _mini before
            // fading.
            StartCoroutine("_IE_showAndHide");
        }
    }
    // ==========

    void _ChangeAlpha(Transform _ob) {
        // Only the alpha channel changes; red, green and blue are copied from the component's
        // current colour.
        if (_ob.GetComponent<SpriteRenderer>() != null) {
            _ob.GetComponent<SpriteRenderer>().color = new Color(_ob.GetComponent<SpriteRenderer>().color.r, _ob.GetComponent<SpriteRenderer>().color.g, _ob.GetComponent<SpriteRenderer>().color.b, _alpha);
        }
        if (_ob.GetComponent<UnityEngine.UI.Image>() != null) {
            _ob.GetComponent<UnityEngine.UI.Image>().color = new Color(_ob.GetComponent<UnityEngine.UI.Image>().color.r, _ob.GetComponent<UnityEngine.UI.Image>().color.g, _ob.GetComponent<UnityEngine.UI.Image>().color.b, _alpha);
        }
        if (_ob.GetComponent<UnityEngine.UI.Text>() != null) {
            _ob.GetComponent<UnityEngine.UI.Text>().color = new Color(_ob.GetComponent<UnityEngine.UI.Text>().color.r, _ob.GetComponent<UnityEngine.UI.Text>().color.g, _ob.GetComponent<UnityEngine.UI.Text>().color.b, _alpha);
        }


        // Each child is set here and then recursed into, so its own components receive the same
        // alpha twice per step.
        foreach (Transform _child in _ob) {
            if (_child.GetComponent<SpriteRenderer>() != null) {
                _child.GetComponent<SpriteRenderer>().color = new Color(_child.GetComponent<SpriteRenderer>().color.r, _child.GetComponent<SpriteRenderer>().color.g, _child.GetComponent<SpriteRenderer>().color.b, _alpha);
            }
            if (_child.GetComponent<UnityEngine.UI.Image>() != null) {
                _child.GetComponent<UnityEngine.UI.Image>().color = new Color(_child.GetComponent<UnityEngine.UI.Image>().color.r, _child.GetComponent<UnityEngine.UI.Image>().color.g, _child.GetComponent<UnityEngine.UI.Image>().color.b, _alpha);
            }
            if (_child.GetComponent<UnityEngine.UI.Text>() != null) {
                _child.GetComponent<UnityEngine.UI.Text>().color = new Color(_child.GetComponent<UnityEngine.UI.Text>().color.r, _child.GetComponent<UnityEngine.UI.Text>().color.g, _child.GetComponent<UnityEngine.UI.Text>().color.b, _alpha);
            }
            // This checks the parent's child count, which is always nonzero inside this loop, so
            // every child is recursed into.
            if (_ob.transform.childCount > 0) {
                _ChangeAlpha(_child);
            }
        }
    }

    // ==========

    void OnDisable() {
        // Halts any running fade, so the next enable always starts a fresh sequence from OnEnable.
        StopAllCoroutines();
    }

}
