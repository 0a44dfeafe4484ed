// The start: plays the host's part (Unity's player loop, the scene files, the player's input) through a scripted walk-through,
// and prints what each step leaves.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Registers the scene builders and chat prefabs, so the scene names loaded below have something to
// build.
Scenes.AddAll();
// PlayerPrefs persist in a file between runs, so slot 0 may already hold the autosave of a
// previous run, which GameManager.Awake reads back.
Console.WriteLine("slot 0 from an earlier run: " + Slot("0"));

SceneManager.LoadScene("0");
// Run(1.5f) steps Round(1.5 / 0.02) = 75 frames of 0.02 s each.
Engine.Run(1.5f);
Show("boot: scene 0 -> load -> start");

Scenes.Press(GameObject.Find("newGame"));
Engine.Run(1.5f);
Show("new game");

// The host plays the mouse click by sending OnMouseDown itself.
GameObject.Find("door").SendMessage("OnMouseDown");
Engine.Run(1.5f);
Show("through the door");

GameObject.Find("door").SendMessage("OnMouseDown");
Engine.Run(1.5f);
Show("back through the door");

GameObject.Find("key").SendMessage("OnMouseDown");
Engine.Run(1f);
Show("pick up the key (item 3), the key hidden: " + (GameObject.Find("key") == null));

Scenes.Press(Scenes.UI("icon_bag"));
Engine.Run(0.3f);
Scenes.Press(Scenes.UI("UI_bag/icon/0"));
Engine.Step();
Show("bag: items [" + string.Join(",", Scenes.UI("UI_bag").GetComponent<UI_bag>()._list) + "], item 0 chosen: \"" + Scenes.UI("UI_bag/itemsDetail/bg/Text").GetComponent<Text>().text + "\"");

// A pressed key only counts as down from the next frame, so the Step is needed before GetKeyDown
// reports X.
Input.PressKey(KeyCode.X);
Engine.Step();
Show("X closes the bag");

Scenes.Press(Scenes.UI("menuIcon"));
Engine.Step();
Show("menu");

Scenes.Press(Scenes.UI("UI_menu/button/menu_save"));
Engine.Step();
Scenes.Press(Scenes.UI("UI_save/icon/1"));
Scenes.Press(Scenes.UI("UI_save/confirm"));
Engine.Step();
Show("save to slot 1");

GameObject.Find("door").SendMessage("OnMouseDown");
Engine.Run(1.5f);
Show("through the door");

Scenes.Press(Scenes.UI("menuIcon"));
Scenes.Press(Scenes.UI("UI_menu/button/menu_exit"));
Engine.Run(1.5f);
Show("exit to start");

// Slot 0 holds the autosave that GameManager wrote on the last room load, the one through the door
// above.
Scenes.Press(GameObject.Find("continueGame"));
Engine.Run(1.5f);
Show("continue (slot 0)");

Scenes.Press(Scenes.UI("menuIcon"));
Scenes.Press(Scenes.UI("UI_menu/button/menu_load"));
Engine.Step();
Scenes.Press(Scenes.UI("UI_save/icon/1"));
Scenes.Press(Scenes.UI("UI_save/confirm"));
Engine.Run(1.5f);
Show("load slot 1");

// An empty sceneName means the slot was never written; a saved slot prints like "scene 2, door 0".
static string Slot(string slot)
{
    string scene = PlayerPrefs.GetString(slot + "sceneName", "");
    return scene == "" ? "none" : "scene " + scene + ", door " + PlayerPrefs.GetInt(slot + "doorNum", 0);
}

static void Show(string step)
{
    GameManager gm = GameManager._gameManager.GetComponent<GameManager>();
    // Names the panels whose flags are set, e.g. bag and menu open gives "bag menu"; with none
    // open it prints "-".
    string open = string.Join(" ", new[] { ("bag", gm._bagOpen), ("menu", gm._menuOpen), ("save", gm._saveOpen), ("popup", gm._popupMessageOpen) }.Where(o => o.Item2).Select(o => o.Item1));
    Console.WriteLine("== " + step);
    // Items are the indices of _save_items that hold 1, so the picked-up key shows as [3].
    Console.WriteLine("   scene " + SceneManager.GetActiveScene().name + ", player at " + (Vector2)GameManager._player.transform.position + ", door " + gm._doorNum
        + ", items [" + string.Join(",", Enumerable.Range(0, 50).Where(i => gm._save_items[i] == 1)) + "], open: " + (open == "" ? "-" : open)
        + (gm._popupMessageOpen ? ", popup \"" + GameManager._UI_popupMessage.transform.Find("Text").GetComponent<Text>().text + "\"" : ""));
    Console.WriteLine("   slot 0: " + Slot("0") + "; slot 1: " + Slot("1"));
}
