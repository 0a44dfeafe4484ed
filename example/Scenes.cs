// Stand-in for the game's Unity scene and prefab files, which are not written: builds their objects in code, as the host.
// Each tree is built inactive, its inspector fields are set, then it is shown, so Awake and OnEnable see them.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    //build settings 的場景順序與預製物件
    public static void AddAll()
    {
        // Program loads scene "0" first; Boot builds the persistent GameManager tree and a boot
        // object aimed at "start".
        SceneManager.AddScene("0", Boot);
        SceneManager.AddScene("load", () => Obj("loading").AddComponent<loading>().gameObject.SetActive(true));
        SceneManager.AddScene("start", StartMenu);
        // Room(next, nextDoor, doorX): the door of scene 1 sits at x = 6 and leads to entrance 0
        // of scene 2; the door of scene 2 at x = -6 leads back to entrance 1 of scene 1.
        SceneManager.AddScene("1", () => Room("2", 0, 6f));
        SceneManager.AddScene("2", () => Room("1", 1, -6f));
        Prefabs();
    }

    //根物件先隱藏；子物件掛在父物件下
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, bool rect = false)
    {
        // UI objects get a RectTransform, as objects under a canvas have.
        GameObject _go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null)
        {
            _go.transform.parent = parent.transform;
        }
        // A root always starts inactive, whatever active says, so the caller sets its fields and
        // then activates it; a child follows active, which lets panels start hidden.
        _go.SetActive(parent != null && active);
        return _go;
    }

    public static UI_Button Button(string name, GameObject parent, string buttonName, bool active = true)
    {
        // The object name and the button name can differ, e.g. object icon_bag carries button name
        // bagIcon.
        UI_Button _button = Obj(name, parent, active, true).AddComponent<UI_Button>();
        _button._buttonName = buttonName;
        return _button;
    }

    //UI_Canvas 下的物件(路徑)
    public static GameObject UI(string path)
    {
        // Works only once scene 0 has run GameManager.Awake; a path that Transform.Find cannot
        // resolve gives null and then a NullReferenceException on .gameObject.
        return GameManager._gameManager.transform.Find("UI_Canvas/" + path).gameObject;
    }

    //點擊 UI 按鈕
    public static void Press(GameObject button)
    {
        // Calls the handler directly with an empty PointerEventData; the object must have a
        // UI_Button, or GetComponent returns null and this line throws.
        button.GetComponent<UI_Button>().OnPointerDown(new PointerEventData());
    }

    static void Boot()
    {
        GameObject _root = Obj("GameManager");
        GameObject _player = Obj("player", _root);
        _player.AddComponent<Animator>();
        Rigidbody2D _body = _player.AddComponent<Rigidbody2D>();
        // No gravity and no spin, so the body neither falls nor turns on its own.
        _body.gravityScale = 0;
        _body.freezeRotation = true;
        _player.AddComponent<CircleCollider2D>();
        _player.AddComponent<PolyNavAgent>();
        Obj("sprite", _player).AddComponent<SpriteRenderer>();
        // The chat anchor sits 1.5 units above the player, under an "other" child.
        Obj("chatPosition", Obj("other", _player)).transform.localPosition = new Vector3(0, 1.5f, 0);

        GameObject _canvas = Obj("UI_Canvas", _root, true, true);
        Button("icon_bag", _canvas, "bagIcon").transform.localPosition = new Vector3(-8, -4, 0);
        Button("menuIcon", _canvas, "menuIcon").transform.localPosition = new Vector3(8, 4, 0);

        //背包：3x3 物件
        GameObject _bag = Obj("UI_bag", _canvas, false, true);
        UI_bag _UI_bag = _bag.AddComponent<UI_bag>();
        _UI_bag._icon = Obj("icon", _bag, true, true);
        _UI_bag._iconBG = Obj("iconBG", _bag, true, true);
        // Nine bag slots named 0 to 8: a pressable image under icon and a hidden background image
        // of the same name under iconBG.
        for (int i = 0; i < 9; i++)
        {
            Button(i.ToString(), _UI_bag._icon, "bagUIItemIcon").gameObject.AddComponent<Image>();
            Obj(i.ToString(), _UI_bag._iconBG, false, true).AddComponent<Image>();
        }
        _UI_bag._itemsDetail = Obj("itemsDetail", _bag, false, true);
        Obj("Text", Obj("bg", _UI_bag._itemsDetail, true, true), true, true).AddComponent<Text>();
        Button("confirm", _bag, "bagUIConfirm", false);
        Obj("sound1", _bag).AddComponent<AudioSource>();
        Button("right", _bag, "bagUIRight");
        Button("left", _bag, "bagUILeft");

        //選單
        GameObject _menu = Obj("UI_menu", _canvas, false, true);
        _menu.AddComponent<UI_menu>();
        _menu.AddComponent<AudioSource>();
        GameObject _buttons = Obj("button", _menu, true, true);
        foreach (string _name in new string[] { "menu_save", "menu_load", "menu_exit" })
        {
            // Each button is already a child when childCount is read, so menu_save lands at y =
            // -1, menu_load at -2 and menu_exit at -3.
            Button(_name, _buttons, _name).transform.localPosition = new Vector3(0, -_buttons.transform.childCount, 0);
        }
        Obj("buttonChoose", _menu, false, true);

        //存檔：8 格，2 排
        GameObject _save = Obj("UI_save", _canvas, false, true);
        _save.AddComponent<UI_save>();
        _save.AddComponent<AudioSource>();
        GameObject _icons = Obj("icon", _save, true, true);
        // Slots are named 1 to 8; slot 0 is the autosave that GameManager writes on each room
        // load.
        for (int i = 1; i <= 8; i++)
        {
            GameObject _icon = Button(i.ToString(), _icons, "saveIcon").gameObject;
            // Four per row, 3 units apart: i = 6 gives x = (5 % 4) * 3 = 3 and y = -3 for the
            // second row.
            _icon.transform.localPosition = new Vector3((i - 1) % 4 * 3, i > 4 ? -3 : 0, 0);
            Obj("Text", _icon, true, true).AddComponent<Text>().text = i.ToString();
            Obj("pic", _icon, true, true).AddComponent<Image>();
        }
        GameObject _confirm = Button("confirm", _save, "save_confirm", false).gameObject;
        Obj("save", _confirm, true, true);
        Obj("load", _confirm, true, true);
        Obj("choose", _save, false, true);

        GameObject _sound = Obj("UI_sound", _canvas);
        Obj("success", _sound).AddComponent<AudioSource>();
        Obj("getItems", _sound).AddComponent<AudioSource>();

        GameObject _popup = Obj("UI_popupMessage", _canvas, false, true);
        Obj("bg", _popup, true, true).AddComponent<Image>();
        _popup.AddComponent<popupMessage>()._text = Obj("Text", _popup, true, true).AddComponent<Text>().gameObject;

        // GameManager is added while the root is still inactive, so its Awake runs only at
        // SetActive below, when every child it looks up with transform.Find exists.
        _root.AddComponent<GameManager>();
        _root.AddComponent<dontDestroyOnLoad>();
        _root.SetActive(true);

        GameObject _boot = Obj("boot");
        Obj("Main Camera", _boot);
        _boot.AddComponent<en_toNextScene>()._scene = "start";
        _boot.SetActive(true);
    }

    static void StartMenu()
    {
        GameObject _start = Obj("start");
        Obj("Main Camera", _start);
        _start.AddComponent<AudioSource>();
        start_manager _manager = _start.AddComponent<start_manager>();
        _manager._buttonChoose = Obj("buttonChoose", _start, false);
        // _button[0] is newGame and _button[1] is continueGame, placed one unit below it.
        _manager._button = new GameObject[] { Button("newGame", _start, "newGame").gameObject, Button("continueGame", _start, "continueGame").gameObject };
        _manager._button[1].transform.localPosition = new Vector3(0, -1, 0);
        _start.SetActive(true);
    }

    //房間：門往 next 場景的 nextDoor 入口；入口 0 在中間，入口 1 在門旁
    static void Room(string next, int nextDoor, float doorX)
    {
        GameObject _room = Obj("room");
        _room.AddComponent<ifNoGameManagerReturn0>();
        Obj("Main Camera", _room).transform.localPosition = new Vector3(0, 0, -10);
        GameObject _mask = Obj("blackMask", _room);
        _mask.AddComponent<SpriteRenderer>();
        // GameManager finds this object by the name blackMask after each load.
        _mask.AddComponent<en_alphaShowHide>()._hide = true;
        GameObject _points = Obj("then_points", _room);
        // Entrance points are named by door number because GameManager looks up
        // _doorNum.ToString() under then_points: scene 1 entered through door 1 uses (6 * 0.8, -2)
        // = (4.8, -2), beside its door at x = 6.
        Obj("0", _points).transform.localPosition = new Vector3(0, -2, 0);
        Obj("1", _points).transform.localPosition = new Vector3(doorX * 0.8f, -2, 0);

        GameObject _door = Obj("door", _room);
        _door.transform.localPosition = new Vector3(doorX, -1, 0);
        // toNext starts hidden and carries the target scene and entrance; the door's
        // clickShowObject gets it as _object.
        en_toNextScene _toNext = Obj("toNext", _door, false).AddComponent<en_toNextScene>();
        _toNext._scene = next;
        _toNext._doorNum = nextDoor;
        _door.AddComponent<clickShowObject>()._object = _toNext.gameObject;

        // Only scene 1, whose door leads to "2", gets the key and the chest.
        if (next == "2")
        {
            //鑰匙(物件3)：點了飛到背包
            GameObject _key = Obj("key", _room);
            _key.transform.localPosition = new Vector3(-3, -1, 0);
            _key.AddComponent<SpriteRenderer>();
            // getKey starts hidden; it holds the key as the object to move, and item number 3 with
            // value 1.
            GameObject _getKey = Obj("getKey", _room, false);
            itemsMoveToUI _move = _getKey.AddComponent<itemsMoveToUI>();
            _move._object = _key;
            en_changeGm _change = _getKey.AddComponent<en_changeGm>();
            _change._number = 3;
            _change._value = 1;
            _key.AddComponent<clickShowObject>()._object = _getKey;

            //箱子：用鑰匙打開
            GameObject _chest = Obj("chest", _room);
            _chest.transform.localPosition = new Vector3(3, 1, 0);
            _chest.AddComponent<tips_button>();
            en_useItems _use = Obj("useKey", _chest, false).AddComponent<en_useItems>();
            // useKey is given item number 3, the same number getKey sets, and chestOpen as its
            // _useItemsShowObject.
            _use._itemsNum = 3;
            _use._useItemsShowObject = Obj("chestOpen", _room, false);
            _chest.AddComponent<clickShowObject>()._object = _use.gameObject;
        }
        _room.SetActive(true);
    }

    //對話框與圖片對話框
    static void Prefabs()
    {
        GameObject _chat = Obj("chat");
        _chat.AddComponent<Animator>();
        GameObject _bubble = Obj("bubble", _chat);
        Obj("Text", _bubble).AddComponent<TextMesh>();
        Obj("bg", _bubble).AddComponent<SpriteRenderer>();
        GameObject _popup = Obj("chatPopup");
        Obj("pic", _popup);
        GameObject _pic = Obj("chatPickey");
        _pic.AddComponent<SpriteRenderer>();
        foreach (GameObject _prefab in new GameObject[] { _chat, _popup, _pic })
        {
            // chat registers as UI/chat and the others as UI/chatPic/chatPopup and
            // UI/chatPic/chatPickey; AddPrefab takes each one out of the engine's roots before it
            // is activated.
            Resources.AddPrefab(_prefab == _chat ? "UI/chat" : "UI/chatPic/" + _prefab.name, _prefab);
            _prefab.SetActive(true);
        }
    }
}
