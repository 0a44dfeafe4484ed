/*
 * Builds showChat, en_showChatPic, showPopupMessage and sc6_birdTalk objects under a new parent
 * and checks the text, background height, position and closing times they produce. The helpers
 * take the bubble as the chat object's first child, with the Text mesh and bg sprite under that
 * child's first child, and every check relies on that layout. Fields are set before the parent is
 * switched on, and a short Engine.Run lets the bubbles build.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// jobs 10 to 13: chat bubbles, picture bubbles, popup messages, the birds
public class ChatTests
{
    /// <summary>
    /// Adds a showChat with the given chat line number under parent.
    /// </summary>
    static showChat Chat(GameObject parent, string name, int num)
    {
        showChat chat = Scenes.Obj(name, parent).AddComponent<showChat>();
        chat._chatNum = num;
        return chat;
    }

    static Transform Bubble(Component chat) => chat.transform.GetChild(0);

    static string Said(Component chat) => Bubble(chat).GetChild(0).Find("Text").GetComponent<TextMesh>().text;

    static float BgHeight(Component chat) => Bubble(chat).GetChild(0).Find("bg").GetComponent<SpriteRenderer>().size.y;

    [Fact]
    public void ShowChat_breaks_Chinese_every_15_characters_and_English_at_a_space_within_32_growing_the_bg()
    {
        GameManager gm = Game.NewGame();
        string[] chinese = GameManager._Text["chat0"];
        chinese[1] = "一二三四五六七八九十一二三四五六七八九十";
        chinese[2] = new string('字', 70);
        GameObject rig = Scenes.Obj("rig");
        showChat[] chats = { Chat(rig, "a", 4), Chat(rig, "b", 1), Chat(rig, "c", 2) };
        rig.SetActive(true);
        Engine.Run(0.04f);
        Assert.Equal((chinese[4], 0.65f), (Said(chats[0]), BgHeight(chats[0])));
        Assert.Equal(("一二三四五六七八九十一二三四五\n六七八九十", 0.9f), (Said(chats[1]), BgHeight(chats[1])));
        string line = new string('字', 15);
        Assert.Equal((string.Join("\n", line, line, line, line, new string('字', 10)), 1.7f), (Said(chats[2]), BgHeight(chats[2])));
        gm._language = 1;
        rig = Scenes.Obj("rig");
        showChat english = Chat(rig, "d", 9);
        rig.SetActive(true);
        Engine.Run(0.04f);
        // Five "Tweet " words make 30 characters and the next word would end at 35, past 32, so
        // the line breaks after the last space within 32.
        Assert.Equal(("Tweet Tweet Tweet Tweet Tweet \nTweet Tweet Tweet Tweet.", 0.9f), (Said(english), BgHeight(english)));
    }

    [Fact]
    public void ShowChat_stands_at_its_position_or_the_players_and_a_click_closes_it_after_1_second_unless_turned_off()
    {
        Game.NewGame();
        GameObject rig = Scenes.Obj("rig");
        showChat at = Chat(rig, "at", 1), onPlayer = Chat(rig, "onPlayer", 2), stays = Chat(rig, "stays", 3);
        // With _position set, the bubble stands at that object's position, here (2, 3).
        at._position = Scenes.Obj("spot", rig);
        at._position.transform.position = new Vector3(2, 3, 0);
        onPlayer._onPlayer = true;
        stays._clickClose = false;
        rig.SetActive(true);
        Engine.Run(0.04f);
        Game.Near(new Vector2(2, 3), Bubble(at).position);
        // The on-player bubble takes the player's position when enabled, so it is re-enabled after
        // the move; with the player at (1, -1) it stands at (1, 0.5), 1.5 above.
        GameManager._player.transform.position = new Vector3(1, -1, 0);
        onPlayer.gameObject.SetActive(false);
        onPlayer.gameObject.SetActive(true);
        Game.Near(new Vector2(1, 0.5f), Bubble(onPlayer).position);
        // With the mouse button held, the bubble that closes on click is still up at 0.9 s and
        // gone at 1 s; the one with _clickClose false stays.
        Input.SetMouseButton(0, true);
        Engine.Run(0.9f);
        Assert.True(at.gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.False(at.gameObject.activeSelf);
        Assert.True(stays.gameObject.activeSelf);
    }

    [Fact]
    public void En_showChatPic_shows_a_scaled_picture_bubble_on_the_player_or_itself_until_its_waiting_time()
    {
        Game.NewGame();
        GameManager._player.transform.position = new Vector3(1, -1, 0);
        GameObject rig = Scenes.Obj("rig");
        en_showChatPic onPlayer = Scenes.Obj("onPlayer", rig).AddComponent<en_showChatPic>();
        en_showChatPic onItself = Scenes.Obj("onItself", rig).AddComponent<en_showChatPic>();
        rig.transform.position = new Vector3(4, 0, 0);
        foreach (en_showChatPic pic in new[] { onPlayer, onItself }) (pic._picName, pic._waitingTime, pic._scale) = ("key", 1f, new Vector2(2, 2));
        onPlayer._isPlayerPosition = true;
        rig.SetActive(true);
        // With the rig at (4, 0), the picture on itself stands at its own spot and the player's at
        // (3, 0); the scale keeps z at 1, and the picture is a clone named chatPic plus the
        // picture name.
        Game.Near(new Vector2(3, 0), onPlayer.transform.GetChild(0).position);
        Game.Near(new Vector2(4, 0), onItself.transform.GetChild(0).position);
        Assert.Equal(new Vector3(2, 2, 1), onItself.transform.GetChild(0).localScale);
        Assert.Equal("chatPickey(Clone)", onItself.transform.GetChild(0).GetChild(0).GetChild(0).name);
        // At 0.98 s the pictures are still up; one more frame passes the 1-second waiting time and
        // both objects hide.
        Engine.Run(0.98f);
        Assert.True(onItself.gameObject.activeSelf);
        Engine.Step();
        Assert.False(onPlayer.gameObject.activeSelf || onItself.gameObject.activeSelf);
    }

    [Fact]
    public void The_popup_shows_a_cheekItems_line_and_hides_after_a_time_that_its_length_gives_in_each_language()
    {
        GameManager gm = Game.NewGame();
        Text text = Scenes.UI("UI_popupMessage/Text").GetComponent<Text>();
        foreach (var (language, num, seconds) in new[] { (0, 0, 0.1f + 0.8f + 0.5f), (1, 1, 0.1f + 0.6f + 0.5f) })
        {
            gm._language = language;
            GameObject rig = Game.Show<showPopupMessage>(show => show._num = num).gameObject;
            Assert.Equal(GameManager._Text["cheekItems" + language][num], text.text);
            // The bg grows 30 pixels wide per character at a fixed height of 67.
            Assert.Equal(new Vector2(text.text.Length * 30, 67), Scenes.UI("UI_popupMessage/bg").GetComponent<RectTransform>().sizeDelta);
            // 0.04 s before the end the popup is still open although the showPopupMessage object
            // has already hidden itself; 0.04 s later the flag and the popup UI are both off.
            Engine.Run(seconds - 0.04f);
            Assert.True(gm._popupMessageOpen);
            Assert.False(rig.activeSelf);
            Engine.Run(0.04f);
            Assert.False(gm._popupMessageOpen || GameManager._UI_popupMessage.activeSelf);
        }
    }

    [Fact]
    public void The_birds_call_the_digits_of_save_scene_11()
    {
        GameManager gm = Game.NewGame();
        // 472 splits into the digits 4, 7 and 2, one for each call in order, and each call then
        // says that chat0 line.
        gm._save_scene[11] = 472;
        GameObject birds = Scenes.Obj("birds");
        sc6_birdTalk talk = birds.AddComponent<sc6_birdTalk>();
        showChat[] calls = { Chat(birds, "call1", 0), Chat(birds, "call2", 0), Chat(birds, "call3", 0) };
        (talk._call1, talk._call2, talk._call3) = (calls[0].gameObject, calls[1].gameObject, calls[2].gameObject);
        birds.SetActive(true);
        Engine.Run(0.04f);
        Assert.Equal(new[] { 4, 7, 2 }, new[] { calls[0]._chatNum, calls[1]._chatNum, calls[2]._chatNum });
        Assert.Equal(new[] { GameManager._Text["chat0"][4], GameManager._Text["chat0"][7], GameManager._Text["chat0"][2] }, new[] { Said(calls[0]), Said(calls[1]), Said(calls[2]) });
    }
}
