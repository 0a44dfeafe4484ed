/*
 * Keeps the game's shared state on the scene-0 root and exposes it through static fields. Awake
 * caches the player and UI panels found among its own children, reads the text tables from
 * Resources, restores the item and scene arrays of autosave slot 0 and subscribes to sceneLoaded.
 * After each load it looks up the camera and mask again; in a scene with then_points it places the
 * player at entrance _doorNum, clears _changingScene and autosaves to slot 0. A slot is a set of
 * PlayerPrefs keys prefixed by its name, and _void_load reads one and goes through the "load"
 * scene with _nextScene set. Update tracks whether the pad or the mouse was used last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//遊戲管理：場景"0"的根物件，跨場景保留(dontDestroyOnLoad)
public class GameManager : MonoBehaviour
{
    public static GameObject _gameManager;
    public static GameObject _player;
    public static GameObject _mainCamera;
    public static GameObject _blackMask;
    public static GameObject _UI_bag;
    public static GameObject _icon_bag;
    public static GameObject _UI_menu;
    public static GameObject _UI_save;
    public static GameObject _UI_sound;
    public static GameObject _UI_popupMessage;
    public static Animator _playerAnimator;
    //文字表，一行一句
    public static Dictionary<string, string[]> _Text = new Dictionary<string, string[]>();
    //[語言][物件序號]
    public static string[][] _save_itemsDetail;

    public GameObject _UI_Canvas;
    //點到的提示物件，使用物件成功後隱藏
    public GameObject _chooseTips;
    public GameObject _useItemsShowObject;
    //存檔：背包物件與場景狀態
    public int[] _save_items = new int[50];
    public int[] _save_scene = new int[100];
    public string _nextScene;
    public int _doorNum;
    public int _useItemsNum;
    //0滑鼠，1手把
    public int _controlType;
    //0中文，1英文
    public int _language;
    public bool _changingScene;
    public bool _playerInAction;
    public bool _bagOpen;
    public bool _menuOpen;
    public bool _saveOpen;
    public bool _popupMessageOpen;

    void Awake()
    {
        _gameManager = gameObject;
        _player = transform.Find("player").gameObject;
        _playerAnimator = _player.GetComponent<Animator>();
        _UI_Canvas = transform.Find("UI_Canvas").gameObject;
        _UI_bag = _UI_Canvas.transform.Find("UI_bag").gameObject;
        _icon_bag = _UI_Canvas.transform.Find("icon_bag").gameObject;
        _UI_menu = _UI_Canvas.transform.Find("UI_menu").gameObject;
        _UI_save = _UI_Canvas.transform.Find("UI_save").gameObject;
        _UI_sound = _UI_Canvas.transform.Find("UI_sound").gameObject;
        _UI_popupMessage = _UI_Canvas.transform.Find("UI_popupMessage").gameObject;
        //讀取文字表
        foreach (string _name in new string[] { "chat", "system", "cheekItems" })
        {
            for (int i = 0; i < 2; i++)
            {
                _Text[_name + i] = _readText(_name + i);
            }
        }
        _save_itemsDetail = new string[][] { _readText("itemsDetail0"), _readText("itemsDetail1") };
        //讀取自動存檔的數值
        if (PlayerPrefs.GetString("0sceneName", "") != "")
        {
            _readSave("0");
        }
        SceneManager.sceneLoaded += _sceneLoaded;
    }

    string[] _readText(string _name)
    {
        // Drops \r and trailing newlines before splitting, so "a\r\nb\r\n" gives ["a", "b"]; a
        // missing file makes Load return null and this line throw.
        return Resources.Load<TextAsset>("Text/" + _name).text.Replace("\r", "").TrimEnd('\n').Split('\n');
    }

    void _sceneLoaded(Scene _scene, LoadSceneMode _mode)
    {
        _mainCamera = GameObject.Find("Main Camera");
        _blackMask = GameObject.Find("blackMask");
        //房間：玩家到入口序號的位置，自動存檔
        GameObject _points = GameObject.Find("then_points");
        if (_points != null)
        {
            // Door 1 puts the player on the then_points child named "1"; a door number with no
            // such child leaves Find returning null and this line throws.
            _player.transform.position = _points.transform.Find(_doorNum.ToString()).position;
            _changingScene = false;
            _void_save("0");
        }
    }

    public bool _playerCanMove()
    {
        // An open popup on its own does not block movement.
        return !_playerInAction && !_changingScene && !_bagOpen && !_menuOpen && !_saveOpen;
    }

    public void _void_save(string _num)
    {
        PlayerPrefs.SetString(_num + "sceneName", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt(_num + "doorNum", _doorNum);
        // For example, holding only the key saves as 50 values, "0,0,0,1,0,...".
        PlayerPrefs.SetString(_num + "items", string.Join(",", _save_items));
        PlayerPrefs.SetString(_num + "scene", string.Join(",", _save_scene));
        PlayerPrefs.Save();
    }

    public void _void_load(string _num)
    {
        _readSave(_num);
        _nextScene = PlayerPrefs.GetString(_num + "sceneName", "");
        _doorNum = PlayerPrefs.GetInt(_num + "doorNum", 0);
        SceneManager.LoadScene("load");
    }

    void _readSave(string _num)
    {
        // A slot with no items key splits "" into one empty string, and int.Parse throws a
        // FormatException.
        _save_items = System.Array.ConvertAll(PlayerPrefs.GetString(_num + "items", "").Split(','), int.Parse);
        _save_scene = System.Array.ConvertAll(PlayerPrefs.GetString(_num + "scene", "").Split(','), int.Parse);
    }

    public void _resetSave()
    {
        _save_items = new int[50];
        _save_scene = new int[100];
    }

    void Update()
    {
        //手把或滑鼠
        if (Mathf.Abs(Input.GetAxis("Horizontal")) > 0.5f || Mathf.Abs(Input.GetAxis("Vertical")) > 0.5f || Input.GetKeyDown(KeyCode.Joystick1Button0))
        {
            _controlType = 1;
        }
        // Checked after the pad, so a mouse press in the same frame wins and leaves 0.
        if (Input.GetMouseButton(0))
        {
            _controlType = 0;
        }
    }
}
