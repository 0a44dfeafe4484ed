/*
 * On enable, puts a target object's sprites on the UI sorting layer, gives the object a
 * zero-gravity Rigidbody2D if it has none, plays the getItems AudioSource, and starts two
 * coroutines. One coroutine multiplies the scale by 1.3 every 0.03 s until the x scale reaches 1.
 * The other steers the object toward the bag icon every 0.1 s until it is within 0.5 units. It
 * then stops the object, hides it, shows the optional follow-up object, and deactivates this
 * component's own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class itemsMoveToUI : MonoBehaviour {
    public GameObject _object;
    public GameObject _whenOverShowObject;
    // ==========

    private void OnEnable() {
        _changeLayer(_object.transform);
        if (_object.GetComponent<Rigidbody2D>() == null) {
            _object.AddComponent<Rigidbody2D>();
            _object.GetComponent<Rigidbody2D>().gravityScale = 0.0f;
        }
        GameManager._UI_sound.transform.Find("getItems").GetComponent<AudioSource>().Play();
        StartCoroutine("_IE");
        StartCoroutine("_IE_scale");
    }

    IEnumerator _IE_scale() {
        while (_object.transform.localScale.x < 1.0f) {
            yield return new WaitForSeconds(0.03f);
            if (_object.transform.localScale.x < 1.0f) {
                _object.transform.localScale *= 1.3f;
            }
        }

    }

    IEnumerator _IE() {
        // Sideways push that halves on each step (15, 7.5, 3.75 and so on), bending the path at
        // first and fading out.
        float _f = 30;
        while (((Vector2)GameManager._icon_bag.transform.position - (Vector2)_object.transform.position).magnitude > 0.5f) {
            yield return new WaitForSeconds(0.1f);

            // Also nudges the scale into the 1 to 1.2 range, alongside the faster growth
            // coroutine.
            if (_object.transform.localScale.x < 1.0f) {
                _object.transform.localScale *= 1.2f;
            } else if (_object.transform.localScale.x > 1.2f) {
                _object.transform.localScale *= 0.8f;
            }

            if (_f > 0.0f) {
                _f *= 0.5f;
            }

            Vector2 _v2 = (GameManager._icon_bag.transform.position - _object.transform.position).normalized;
            // Speed is the distance divided by 0.1, capped at 150; at 4 units away it is 40, so
            // the object slows as it nears the icon.
            _v2 *= Mathf.Min(150, ((Vector2)GameManager._icon_bag.transform.position - (Vector2)_object.transform.position).magnitude / 0.1f);

            _object.GetComponent<Rigidbody2D>().velocity = new Vector2(_v2.x + _f, _v2.y);
        }
        _object.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        _object.SetActive(false);

        if (_whenOverShowObject != null) {
            _whenOverShowObject.SetActive(true);
        }

        this.gameObject.SetActive(false);

    }

    void _changeLayer(Transform _object) {
        if (_object.GetComponent<SpriteRenderer>() != null) {
            _object.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        }
        foreach (Transform _child in _object) {

            if (_child.GetComponent<SpriteRenderer>() != null) {
                _child.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
            }
            // This checks the parent's child count, which is nonzero inside this loop, so every
            // descendant is visited.
            if (_object.transform.childCount > 0) {
                _changeLayer(_child);
            }
        }
    }
}
