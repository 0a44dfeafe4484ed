/*
 * Scales an AudioSource's volume and stereo pan by where the player is. OnEnable mutes the source
 * and, 0.05 s later, sets volume and pan once. If _updateSound is on, a coroutine then repeats the
 * same calculation every _updateTime seconds. _originalVolume, read in Awake, is the ceiling for
 * every later volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class autoSound : MonoBehaviour
{
    public float _updateTime = 0.1f;
    public bool _updateSound;
    float _originalVolume;
    //記下原始聲音
    private void Awake()
    {
        _originalVolume = GetComponent<AudioSource>().volume;
    }
    private void OnEnable()
    {
        GetComponent<AudioSource>().volume = 0f;
        // Muted first so nothing plays at the stored volume before the distance is known.
        Invoke("_onEn", 0.05f);

    }
    void _onEn()
    {
        //播放和音量
        if (GameManager._player != null)
        {
            // Example: a player 6 units away gives half of _originalVolume and 12 units gives
            // zero. A source 2.5 units right of the player pans 0.5.
            GetComponent<AudioSource>().volume = _originalVolume * (1f - (GameManager._player.transform.position - transform.position).magnitude / 12f);
            //離自己範圍12內0~1之間，離自己越遠數值越小,
            GetComponent<AudioSource>().panStereo = (transform.position.x - GameManager._player.transform.position.x) / 5f;
            //快速反應左右
        }
        //要不要隨時調整
        if (_updateSound)
        {
            StartCoroutine("_IEupdateSound");
        }
    }
    //隨時間調整自己音效
    IEnumerator _IEupdateSound()
    {
        while (true)
        {
            if (GameManager._player != null)
            {
                GetComponent<AudioSource>().volume = _originalVolume * (1f - (GameManager._player.transform.position - transform.position).magnitude / 12f);
                GetComponent<AudioSource>().panStereo = (transform.position.x - GameManager._player.transform.position.x) / 5f;
            }
            yield return new WaitForSeconds(_updateTime);
        }
    }
}
