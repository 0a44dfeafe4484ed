/*
 * Checks the flow from boot to play: a GameManager that outlives scene loads, and the start
 * screen's new game and continue buttons. It also covers doors that pass through the load scene,
 * the menu, and eight save slots kept in PlayerPrefs. Each test boots a fresh world and acts
 * through button presses, clicks, held axes and keys. Engine.Step or Engine.Run then lets time
 * pass, so each scene change finishes before the next check. A slot's data sits under keys made of
 * the slot number and a field name, such as 0sceneName and 0doorNum.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// jobs 1 to 5: start, scenes, doors, menu, saves
public class StartTests
{
    [Fact]
    public void Boot_brings_up_GameManager_and_goes_through_load_to_start()
    {
        Engine.Reset();
        Scenes.AddAll();
        SceneManager.LoadScene("0");
        // After one frame, scene 0 is still active and GameManager and the player already exist.
        Engine.Step();
        Assert.Equal("0", Game.Scene);
        GameObject gameManager = GameManager._gameManager;
        Assert.NotNull(GameManager._player);
        Engine.Run(0.2f);
        // After 0.2 seconds the load scene is active, and about one second later the start scene.
        Assert.Equal("load", Game.Scene);
        Engine.Run(1f);
        Assert.Equal("start", Game.Scene);
        // The same GameManager object is found in start, so it survives both scene loads.
        Assert.Same(gameManager, GameObject.Find("GameManager"));
    }

    [Fact]
    public void A_scene_without_GameManager_goes_back_to_0()
    {
        Engine.Reset();
        Scenes.AddAll();
        // Loading a room with no GameManager returns to scene 0 on the second frame.
        SceneManager.LoadScene("1");
        Engine.Step();
        Assert.Equal("1", Game.Scene);
        Engine.Step();
        Assert.Equal("0", Game.Scene);
    }

    [Fact]
    public void New_game_resets_the_save_and_enters_room_1_at_door_0()
    {
        GameManager gm = Game.Boot();
        // Values left from earlier play; new game must clear them and enter at door 0.
        gm._save_items[5] = 1;
        gm._save_scene[11] = 472;
        gm._doorNum = 1;
        Scenes.Press(GameObject.Find("newGame"));
        Engine.Run(1.5f);
        Assert.Equal("1", Game.Scene);
        Game.Near(Game.Point("0"), GameManager._player.transform.position);
        Assert.Equal(0, gm._save_items[5]);
        Assert.Equal(0, gm._save_scene[11]);
    }

    [Fact]
    public void Continue_is_hidden_without_slot_0_and_else_goes_to_its_scene_and_door()
    {
        Game.Boot();
        // Without slot 0 in PlayerPrefs there is no continue button.
        Assert.Null(GameObject.Find("continueGame"));
        PlayerPrefs.SetString("0sceneName", "2");
        PlayerPrefs.SetInt("0doorNum", 1);
        // Reloading start shows continue now that slot 0 holds scene 2 and door 1.
        SceneManager.LoadScene("start");
        Engine.Step();
        Scenes.Press(GameObject.Find("continueGame"));
        Engine.Run(1.5f);
        Assert.Equal("2", Game.Scene);
        Game.Near(Game.Point("1"), GameManager._player.transform.position);
    }

    [Fact]
    public void Start_manager_chooses_and_presses_a_button_with_the_gamepad()
    {
        GameManager gm = Game.Boot();
        // Holding Vertical for 0.1 seconds switches to gamepad control, _controlType 1, and puts
        // the chooser on newGame.
        Input.SetAxis("Vertical", -1);
        Engine.Run(0.1f);
        Input.SetAxis("Vertical", 0);
        Engine.Run(0.2f);
        Assert.Equal(1, gm._controlType);
        Assert.Equal(GameObject.Find("newGame").transform.position, GameObject.Find("start").GetComponent<start_manager>()._buttonChoose.transform.position);
        Input.PressKey(KeyCode.Joystick1Button0);
        Engine.Run(1.5f);
        Assert.Equal("1", Game.Scene);
    }

    [Fact]
    public void A_door_darkens_the_mask_stops_the_player_and_arrives_at_its_door_number_saving_slot_0()
    {
        GameManager gm = Game.NewGame();
        // The player is set moving so the door can be seen to stop him.
        GameManager._player.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
        Game.Click("door");
        Assert.True(gm._changingScene);
        Assert.False(gm._playerCanMove());
        // The click alone blocks movement and makes the black mask fully opaque.
        Assert.Equal(1f, GameManager._blackMask.GetComponent<SpriteRenderer>().color.a);
        Engine.Run(0.12f);
        // Within 0.12 seconds the load scene is active and the player's velocity is zero.
        Assert.Equal("load", Game.Scene);
        Assert.Equal(0f, GameManager._player.GetComponent<Rigidbody2D>().velocity.magnitude);
        Engine.Run(1.5f);
        Assert.Equal("2", Game.Scene);
        Game.Near(Game.Point("0"), GameManager._player.transform.position);
        Assert.False(gm._changingScene);
        // Arriving in scene 2 writes slot 0's scene name.
        Assert.Equal("2", PlayerPrefs.GetString("0sceneName", ""));
        Game.Click("door");
        // The door back arrives at door point 1 of scene 1 and saves door number 1 into slot 0.
        Engine.Run(1.6f);
        Assert.Equal("1", Game.Scene);
        Game.Near(Game.Point("1"), GameManager._player.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("0doorNum", 0));
    }

    [Fact]
    public void The_menu_icon_opens_the_menu_only_when_the_player_can_move_and_else_closes_it()
    {
        GameManager gm = Game.NewGame();
        // While _playerInAction is set, the menu icon does nothing.
        gm._playerInAction = true;
        Game.Press("menuIcon");
        Assert.False(GameManager._UI_menu.activeSelf);
        gm._playerInAction = false;
        Game.Press("menuIcon");
        Assert.True(gm._menuOpen);
        Game.Press("menuIcon");
        Assert.False(GameManager._UI_menu.activeSelf);
        Assert.False(gm._menuOpen);
    }

    [Fact]
    public void The_menu_moves_its_choice_with_Vertical_Z_presses_it_and_X_closes()
    {
        GameManager gm = Game.NewGame();
        // Vertical held down before the menu opens puts the choice on menu_load at once.
        Input.SetAxis("Vertical", -1);
        Engine.Step();
        Game.Press("menuIcon");
        Engine.Step();
        Input.SetAxis("Vertical", 0);
        Assert.Equal(Scenes.UI("UI_menu/button/menu_load").transform.position, Scenes.UI("UI_menu/buttonChoose").transform.position);
        Assert.True(Scenes.UI("UI_menu/buttonChoose").activeSelf);
        // Z presses the chosen entry, and load opens the save screen with _SaveOrLoad false.
        Input.PressKey(KeyCode.Z);
        Engine.Step();
        Assert.True(gm._saveOpen);
        Assert.False(GameManager._UI_save.GetComponent<UI_save>()._SaveOrLoad);
        // Each X press closes one layer: first the save screen, then the menu.
        Input.PressKey(KeyCode.X);
        Engine.Step();
        Assert.False(gm._saveOpen);
        Assert.True(gm._menuOpen);
        Input.PressKey(KeyCode.X);
        Engine.Step();
        Assert.False(gm._menuOpen);
    }

    [Fact]
    public void Menu_exit_goes_back_to_start_and_the_test_buttons_load_the_next_and_previous_scene()
    {
        Game.NewGame();
        // test_nextScene and test_lastScene load the next and previous scene within one frame.
        Scenes.Press(Scenes.Button("next", null, "test_nextScene").gameObject);
        Engine.Step();
        Assert.Equal("2", Game.Scene);
        Scenes.Press(Scenes.Button("last", null, "test_lastScene").gameObject);
        Engine.Step();
        Assert.Equal("1", Game.Scene);
        Game.Press("menuIcon");
        Game.Press("UI_menu/button/menu_exit");
        Engine.Run(1.5f);
        Assert.Equal("start", Game.Scene);
        Assert.False(GameManager._UI_menu.activeSelf);
    }

    [Fact]
    public void A_save_icon_chooses_its_slot_and_confirm_saves_it_with_a_popup()
    {
        GameManager gm = Game.NewGame();
        gm._save_items[7] = 1;
        Game.Press("menuIcon");
        Game.Press("UI_menu/button/menu_save");
        Engine.Step();
        // Slot 2's icon picture changes from sprite "0" to "1" once the slot is saved.
        Assert.Equal("0", Scenes.UI("UI_save/icon/2/pic").GetComponent<Image>().sprite.name);
        Game.Press("UI_save/icon/2");
        Assert.True(Scenes.UI("UI_save/confirm/save").activeSelf);
        Assert.False(Scenes.UI("UI_save/confirm/load").activeSelf);
        // Confirm writes the current scene to slot 2, closes both screens and shows system0 text 4
        // in a popup.
        Game.Press("UI_save/confirm");
        Assert.Equal("1", PlayerPrefs.GetString("2sceneName", ""));
        Assert.False(gm._saveOpen || gm._menuOpen);
        Assert.True(gm._popupMessageOpen);
        Assert.Equal(GameManager._Text["system0"][4], Scenes.UI("UI_popupMessage/Text").GetComponent<Text>().text);
        Game.Press("menuIcon");
        Game.Press("UI_menu/button/menu_save");
        Assert.Equal("1", Scenes.UI("UI_save/icon/2/pic").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void Load_takes_only_a_used_slot_and_reads_it_back()
    {
        GameManager gm = Game.NewGame();
        gm._save_items[7] = 1;
        // Slot 3 is saved with item 7 set, then the item is cleared and the door leads to scene 2,
        // so a load shows both values coming back.
        gm._void_save("3");
        gm._save_items[7] = 0;
        Game.Click("door");
        Engine.Run(1.5f);
        Game.Press("menuIcon");
        Game.Press("UI_menu/button/menu_load");
        Engine.Step();
        // Slot 4 is empty, so choosing it hides confirm and pressing confirm changes nothing.
        Game.Press("UI_save/icon/4");
        Assert.False(Scenes.UI("UI_save/confirm").activeSelf);
        Game.Press("UI_save/confirm");
        Engine.Step();
        Assert.Equal("2", Game.Scene);
        // The gamepad step chooses a used slot and shows confirm in load mode; loading brings back
        // slot 3's scene 1 and item 7.
        Game.Hold("Horizontal", 1);
        Assert.True(Scenes.UI("UI_save/confirm/load").activeSelf);
        Game.Press("UI_save/confirm");
        Engine.Run(1.5f);
        Assert.Equal("1", Game.Scene);
        Assert.Equal(1, gm._save_items[7]);
        Assert.False(gm._saveOpen || gm._menuOpen);
    }

    [Fact]
    public void The_save_screen_moves_between_the_8_slots_with_the_axes_Z_confirms_and_X_closes()
    {
        GameManager gm = Game.NewGame();
        Game.Press("menuIcon");
        Game.Press("UI_menu/button/menu_save");
        Engine.Step();
        UI_save save = GameManager._UI_save.GetComponent<UI_save>();
        // The eight slots form two rows of four: right adds one, left takes one, down adds four
        // and up takes four. From slot 0 the moves give 1, 2, 6, 5, 1.
        foreach (var (axis, value, slot) in new[] { ("Horizontal", 1, 1), ("Horizontal", 1, 2), ("Vertical", -1, 6), ("Horizontal", -1, 5), ("Vertical", 1, 1) })
        {
            Game.Hold(axis, value);
            Assert.Equal(slot, save._choose);
        }
        // Z confirms at once in save mode and saves slot 1 with scene 1.
        Input.PressKey(KeyCode.Z);
        Engine.Step();
        Assert.Equal("1", PlayerPrefs.GetString("1sceneName", ""));
        Game.Press("menuIcon");
        Game.Press("UI_menu/button/menu_save");
        Engine.Step();
        Input.PressKey(KeyCode.X);
        Engine.Step();
        Assert.False(gm._saveOpen);
    }
}
