/*
 * Runs the bag, item use, item pickup and the two save-editing components through the Game, Scenes
 * and Engine helpers. Each test starts with Game.NewGame and puts items in by writing
 * GameManager's _save_items and _save_scene arrays directly. Presses, clicks and held axes go
 * through Game, and Engine.Step or Engine.Run lets frames pass before the bag UI, the save arrays
 * and the scene objects are checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// jobs 6 to 9: the bag, using, getting items, game state
public class BagTests
{
    /// <summary>
    /// The UI_bag component on the bag object GameManager holds; it lets the page and the chosen
    /// item be read after each press.
    /// </summary>
    static UI_bag Bag => GameManager._UI_bag.GetComponent<UI_bag>();

    /// <summary>
    /// Sprite names of the active icons under UI_bag/icon, with "(Clone)" cut off so they compare
    /// as item numbers; hidden slots are left out, so an empty bag gives an empty array.
    /// </summary>
    static string[] Icons() => Scenes.UI("UI_bag/icon").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Image>().sprite.name.Replace("(Clone)", "")).ToArray();

    /// <summary>
    /// Marks each listed item as held by setting its save slot to 1, the only value the bag shows
    /// as held.
    /// </summary>
    static GameManager NewGameWith(params int[] items)
    {
        GameManager gm = Game.NewGame();
        foreach (int item in items) gm._save_items[item] = 1;
        return gm;
    }

    [Fact]
    public void The_bag_icon_opens_the_bag_with_the_items_held_nine_a_page_and_the_arrows_turn_pages()
    {
        GameManager gm = Game.NewGame();
        Game.Press("icon_bag");
        Assert.True(gm._bagOpen);
        // A new game holds no items, so every icon slot is hidden.
        Assert.Empty(Icons());
        Assert.Equal(new Vector3(-258, 196, 0), GameManager._UI_bag.GetComponent<RectTransform>().localPosition);
        Game.Press("icon_bag");
        Assert.False(gm._bagOpen);
        // Item 7 is set to 2 and does not appear below, so only slots holding 1 count as items in
        // the bag.
        gm._save_items[5] = gm._save_items[6] = gm._save_items[9] = 1;
        gm._save_items[7] = 2;
        Game.Press("icon_bag");
        Assert.Equal(new[] { "5", "6", "9" }, Icons());
        // Three items fit on one page, so the right arrow leaves the page at 0.
        Game.Press("UI_bag/right");
        Assert.Equal(0, Bag._nowPage);
        // The bag object is switched off before the save is reset, so the next press opens it
        // afresh with the new items.
        GameManager._UI_bag.SetActive(false);
        gm._resetSave();
        // Twelve items 0, 4, ..., 44 fill the nine slots of page 0 and three slots of page 1.
        for (int i = 0; i < 12; i++) gm._save_items[i * 4] = 1;
        Game.Press("icon_bag");
        Engine.Step();
        Assert.Equal(9, Icons().Length);
        Game.Press("UI_bag/right");
        Assert.Equal(new[] { "36", "40", "44" }, Icons());
        // Turning a page moves the choice to the first item on the new page.
        Assert.Equal(36, Bag._itemChoose);
        Game.Press("UI_bag/left");
        Assert.Equal(new[] { "0", "4", "8", "12", "16", "20", "24", "28", "32" }, Icons());
    }

    [Fact]
    public void An_icon_or_the_axes_choose_an_item_and_show_its_detail_line_in_the_language()
    {
        GameManager gm = NewGameWith(Enumerable.Range(0, 12).Select(i => i * 4).ToArray());
        Game.Press("icon_bag");
        Engine.Run(0.25f);
        // Icon 4 on page 0 is the fifth item (0, 4, 8, 12, 16), so the detail is item 16's
        // language-0 line and its iconBG highlight is on.
        Game.Press("UI_bag/icon/4");
        Text detail = Scenes.UI("UI_bag/itemsDetail/bg/Text").GetComponent<Text>();
        Assert.Equal("物品16的說明。", detail.text);
        Assert.True(Scenes.UI("UI_bag/iconBG/4").activeSelf);
        // The new language shows on the next choice: icon 2 is item 8, and its line now comes from
        // language 1.
        gm._language = 1;
        Game.Press("UI_bag/icon/2");
        Assert.Equal("Details of item 8.", detail.text);
        // Each held axis moves from the previous choice: right from slot 2 goes to page 1's first
        // item 36, left returns to slot 2 (item 8), Vertical -1 moves three slots on to 20,
        // Vertical +1 moves back to 8, and left moves one slot to 4.
        foreach (var (axis, value, page, item) in new[] { ("Horizontal", 1, 1, 36), ("Horizontal", -1, 0, 8), ("Vertical", -1, 0, 20), ("Vertical", 1, 0, 8), ("Horizontal", -1, 0, 4) })
        {
            Game.Hold(axis, value);
            Assert.Equal((page, item), (Bag._nowPage, Bag._itemChoose));
        }
        Assert.Equal("Details of item 4.", detail.text);
    }

    [Fact]
    public void X_and_closeBag_close_the_bag()
    {
        GameManager gm = Game.NewGame();
        Game.Press("icon_bag");
        Engine.Step();
        // X closes the bag once a frame has run after it opened.
        Input.PressKey(KeyCode.X);
        Engine.Step();
        Assert.False(gm._bagOpen);
        GameObject closer = Scenes.Obj("closer");
        // A closeBag with _disClose closes the bag when its object is switched off, so the bag is
        // opened between enabling and disabling the closer.
        closer.AddComponent<closeBag>()._disClose = true;
        closer.SetActive(true);
        Game.Press("icon_bag");
        closer.SetActive(false);
        Assert.False(GameManager._UI_bag.activeSelf);
    }

    [Fact]
    public void The_right_item_on_a_hotspot_shows_its_result_and_a_wrong_one_a_system_line()
    {
        // Items 3 and 8 are held; icon 0 is item 3, the one the chest accepts, and icon 1 is item
        // 8.
        GameManager gm = NewGameWith(3, 8);
        GameObject chest = GameObject.Find("chest");
        // Clicking the hotspot records it as _chooseTips and opens the bag with its confirm
        // button, while the chest's useKey child stays hidden.
        Game.Click("chest");
        Engine.Run(0.25f);
        Assert.Same(chest, gm._chooseTips);
        Assert.True(gm._bagOpen);
        Assert.True(Scenes.UI("UI_bag/confirm").activeSelf);
        Assert.False(chest.transform.Find("useKey").gameObject.activeSelf);
        // When opened from a hotspot, the bag stands near (0.5, 1).
        Game.Near(new Vector2(0.5f, 1), GameManager._UI_bag.transform.position);
        Game.Press("UI_bag/icon/1");
        Game.Press("UI_bag/confirm");
        Assert.False(gm._bagOpen);
        // A wrong item closes the bag and shows one of the first four system0 lines; the chest
        // stays.
        Assert.Contains(Scenes.UI("UI_popupMessage/Text").GetComponent<Text>().text, GameManager._Text["system0"].Take(4));
        Assert.True(chest.activeSelf);
        Game.Click("chest");
        Engine.Run(0.25f);
        Game.Press("UI_bag/icon/0");
        // Z confirms like the confirm button; the right item hides the chest, shows chestOpen and
        // plays the success sound.
        Input.PressKey(KeyCode.Z);
        Engine.Step();
        Assert.False(chest.activeSelf);
        Assert.NotNull(GameObject.Find("chestOpen"));
        Assert.True(Scenes.UI("UI_sound/success").GetComponent<AudioSource>().isPlaying);
        Assert.False(gm._bagOpen);
    }

    [Fact]
    public void ItemsMoveToUI_takes_the_item_to_the_bag_icon_from_its_right_and_its_left_then_hides_it_and_shows_the_next_object()
    {
        GameManager gm = Game.NewGame();
        GameObject key = GameObject.Find("key");
        // Within 2 seconds the pickup plays getItems, leaves the key on the UI sorting layer,
        // hides it and sets item 3 to 1.
        Game.Click("key");
        Engine.Run(2f);
        Assert.True(Scenes.UI("UI_sound/getItems").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("UI", key.GetComponent<SpriteRenderer>().sortingLayerName);
        Assert.False(key.activeSelf);
        Assert.Null(GameObject.Find("getKey"));
        Assert.Equal(1, gm._save_items[3]);

        GameObject rig = Scenes.Obj("rig");
        GameObject item = Scenes.Obj("item", rig);
        // The item starts 4 units left of the bag icon.
        item.transform.position = GameManager._icon_bag.transform.position + new Vector3(-4, 0, 0);
        itemsMoveToUI move = Scenes.Obj("move", rig).AddComponent<itemsMoveToUI>();
        move._object = item;
        move._whenOverShowObject = Scenes.Obj("next", rig, false);
        // The rig is switched on only after the fields are set; after the move the item is hidden,
        // _whenOverShowObject is shown and the mover's own object is off.
        rig.SetActive(true);
        Engine.Run(2f);
        Assert.False(item.activeSelf);
        Assert.True(move._whenOverShowObject.activeSelf);
        Assert.False(move.gameObject.activeSelf);
    }

    /// <summary>
    /// Shows a new en_changeGm that applies one operation to slot 40 of the chosen array, so the
    /// three calls below chain 5, then +3 to 8, then -2 to 6.
    /// </summary>
    static void Change(en_changeGm.saveArray what, en_changeGm.operation how, int value) =>
        Game.Show<en_changeGm>(change => (change._change, change._equalGreaterLess, change._number, change._value) = (what, how, 40, value));

    [Fact]
    public void En_changeGm_sets_adds_to_and_takes_from_items_and_scene()
    {
        GameManager gm = Game.NewGame();
        foreach (var what in new[] { en_changeGm.saveArray.items, en_changeGm.saveArray.scene })
        {
            Change(what, en_changeGm.operation.equal, 5);
            Change(what, en_changeGm.operation.plus, 3);
            Change(what, en_changeGm.operation.reduce, 2);
        }
        Assert.Equal((6, 6), (gm._save_items[40], gm._save_scene[40]));
    }

    /// <summary>
    /// The target starts in the state opposite to showOrHide, so an unchanged target means the
    /// comparison on scene slot 30 did not fire.
    /// </summary>
    static GameObject Show(en_GmShowObject.comparison how, int value, bool showOrHide, bool ifFalse, bool update = false)
    {
        GameObject target = Scenes.Obj("target");
        target.SetActive(!showOrHide);
        Game.Show<en_GmShowObject>(show =>
        {
            (show._object, show._load, show._number, show._equalGreaterLess, show._value) = (target, en_GmShowObject.saveArray.scene, 30, how, value);
            (show._showOrHide, show._ifFalseHideOrShow, show._update) = (showOrHide, ifFalse, update);
        });
        return target;
    }

    [Fact]
    public void En_GmShowObject_shows_or_hides_by_equal_greater_or_less_once_or_every_update_time()
    {
        GameManager gm = Game.NewGame();
        gm._save_scene[30] = 2;
        // With slot 30 at 2, equal 2, greater 1 and less 3 show the target; greater 2 does not,
        // since greater is strict.
        Assert.True(Show(en_GmShowObject.comparison.equal, 2, true, false).activeSelf);
        Assert.True(Show(en_GmShowObject.comparison.greater, 1, true, false).activeSelf);
        Assert.False(Show(en_GmShowObject.comparison.greater, 2, true, false).activeSelf);
        Assert.True(Show(en_GmShowObject.comparison.less, 3, true, false).activeSelf);
        Assert.False(Show(en_GmShowObject.comparison.equal, 2, false, false).activeSelf);
        // Less 2 fails, and with _ifFalseHideOrShow set the target, which starts shown here, stays
        // shown.
        Assert.True(Show(en_GmShowObject.comparison.less, 2, false, true).activeSelf);
        // With _update the check repeats: after slot 30 becomes 5 the target is still hidden at
        // 0.4 s and shown by 0.5 s.
        GameObject target = Show(en_GmShowObject.comparison.equal, 5, true, false, true);
        Assert.False(target.activeSelf);
        gm._save_scene[30] = 5;
        Engine.Run(0.4f);
        Assert.False(target.activeSelf);
        Engine.Run(0.1f);
        Assert.True(target.activeSelf);
    }
}
