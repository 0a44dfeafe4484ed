/*
 * Checks the components that move, animate, lay out, show and hide the player and scene objects.
 * Each component is put on a new object through Game.Show, with a setup lambda and sometimes two
 * numbers for the goal spot. Frames are then advanced and the transforms, physics, animator state,
 * sprites or visibility are checked. Several tests show one component after another on the same
 * object, so later checks start from the state the earlier ones left, and the time-limit test
 * captures Console output to count the marks it prints.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// jobs 18 to 21: the player's and objects' components, showing and hiding, the time limit
public class ComponentTests
{
    static Transform Player => GameManager._player.transform;

    // an active root with a sprite and an Animator, and a child with a sprite
    static GameObject Thing(float x = 0, float y = 0)
    {
        // Built through Game.With so that the root and its child carry SpriteRenderers, which the
        // layer and alpha checks change on both.
        GameObject thing = Game.With<SpriteRenderer>("thing", null);
        thing.AddComponent<Animator>();
        Game.With<SpriteRenderer>("child", thing);
        thing.transform.position = new Vector3(x, y, 0);
        thing.SetActive(true);
        return thing;
    }

    /// <summary>
    /// An object a component is expected to show; the checks count on it being inactive until then.
    /// </summary>
    static GameObject Hidden() => Scenes.Obj("hidden");

    [Fact]
    public void PlayerMove_walks_the_player_straight_or_through_PolyNav_turning_and_animating_then_shows_its_object()
    {
        Game.NewGame();
        // A walk to (1, -2) with _autoAnima and _autoScale: after 0.1 s the animation int is 1,
        // the sprite child faces right with scale x -1, and the body moves at (1, 0).
        playerMove walk = Game.Show<playerMove>(move => (move._autoAnima, move._autoScale, move._doneShowObject) = (true, true, Hidden()), 1, -2);
        Engine.Run(0.1f);
        Assert.Equal((1, -1f), (GameManager._playerAnimator.GetInteger("int"), Player.GetChild(0).localScale.x));
        Assert.Equal(new Vector2(1, 0), GameManager._player.GetComponent<Rigidbody2D>().velocity);
        // By 1.1 s the player is within 0.1 of the goal, the animation int is back to 0,
        // _doneShowObject is shown and the walker has hidden itself.
        Engine.Run(1f);
        Assert.True(walk._doneShowObject.activeSelf && !walk.gameObject.activeSelf);
        Assert.True(((Vector2)Player.position - new Vector2(1, -2)).magnitude <= 0.1f);
        Assert.Equal(0, GameManager._playerAnimator.GetInteger("int"));
        // With _findPath the walk goes through the PolyNavAgent instead; moving left sets the
        // scale x back to 1.
        walk = Game.Show<playerMove>(move => (move._findPath, move._autoScale, move._doneShowObject) = (true, true, Hidden()), -1, -2);
        Engine.Run(0.1f);
        Assert.True(GameManager._player.GetComponent<PolyNavAgent>().enabled);
        Assert.Equal(1f, Player.GetChild(0).localScale.x);
        // The 2 units from (1, -2) to (-1, -2) take about 0.57 s at the agent's default maxSpeed
        // of 3.5, within the 0.7 s run.
        Engine.Run(0.6f);
        Game.Near(new Vector2(-1, -2), Player.position);
        Assert.True(walk._doneShowObject.activeSelf);
    }

    [Fact]
    public void PlayerInAction_playerSpeed0_and_playerHideCollider_hold_the_player()
    {
        GameManager gm = Game.NewGame();
        Rigidbody2D body = GameManager._player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(1, 0);
        GameManager._playerAnimator.SetInteger("int", 1);
        // Entering action sets _playerInAction and stops the player: velocity, animation int and
        // nav agent all come to rest.
        playerInAction inAction = Game.Show<playerInAction>(action => (action._enInAction, action._disOutAction) = (true, true));
        Assert.Equal((true, 0f, 0, false), (gm._playerInAction, body.velocity.magnitude, GameManager._playerAnimator.GetInteger("int"), GameManager._player.GetComponent<PolyNavAgent>().enabled));
        // With _disOutAction, switching the object off clears the flag again, and _enOutAction
        // clears it on enable.
        inAction.gameObject.SetActive(false);
        Assert.False(gm._playerInAction);
        gm._playerInAction = true;
        Game.Show<playerInAction>(action => action._enOutAction = true);
        Assert.False(gm._playerInAction);
        GameManager._player.GetComponent<PolyNavAgent>().enabled = true;
        // playerSpeed0 keeps stopping the player after it is shown: a velocity set afterwards is
        // zero one frame later, and the agent is off.
        Game.Show<playerSpeed0>();
        body.velocity = new Vector2(1, 0);
        Engine.Step();
        Assert.Equal((0f, false), (body.velocity.magnitude, GameManager._player.GetComponent<PolyNavAgent>().enabled));
        // Hiding the collider moves its offset to (0, 100); switching off with _disShowCollider
        // puts it back at the origin.
        playerHideCollider hide = Game.Show<playerHideCollider>(collider => (collider._enHideCollider, collider._disShowCollider) = (true, true));
        Assert.Equal(new Vector2(0, 100), GameManager._player.GetComponent<CircleCollider2D>().offset);
        hide.gameObject.SetActive(false);
        Assert.Equal(new Vector2(0, 0), GameManager._player.GetComponent<CircleCollider2D>().offset);
    }

    [Fact]
    public void PlayerAnima_playerPosition_playerScale_and_playerParent_set_the_player()
    {
        Game.NewGame();
        // The animator is in the named state with int 2 one frame later, and switching the object
        // off returns it to stand.
        playerAnima anima = Game.Show<playerAnima>(a => (a._changeAnima, a._animaInt) = ("think", 2));
        Engine.Step();
        Assert.Equal(("think", 2), (GameManager._playerAnimator.currentState, GameManager._playerAnimator.GetInteger("int")));
        anima.gameObject.SetActive(false);
        Assert.Equal("stand", GameManager._playerAnimator.currentState);
        Game.Show<playerPosition>(null, 3, 3);
        Game.Near(new Vector2(3, 3), Player.position);
        // _right turns the sprite child to scale x -1 and _left turns it back to 1.
        Game.Show<playerScale>(scale => scale._right = true);
        Assert.Equal(-1f, Player.GetChild(0).localScale.x);
        Game.Show<playerScale>(scale => scale._left = true);
        Assert.Equal(1f, Player.GetChild(0).localScale.x);
        GameObject holder = Thing(1, 1);
        // Parenting to the holder at (1, 1) makes the body kinematic and keeps the player's world
        // position at (3, 3).
        Game.Show<playerParent>(parent => (parent._parent, parent._isPlayer) = (holder, true));
        Assert.Equal((holder.transform, true), (Player.parent, GameManager._player.GetComponent<Rigidbody2D>().isKinematic));
        Game.Near(new Vector2(3, 3), Player.position);
        // _changePlayerBack puts the player back under the GameManager object and clears
        // kinematic.
        Game.Show<playerParent>(parent => parent._changePlayerBack = true);
        Assert.Equal((GameManager._gameManager.transform, false), (Player.parent, GameManager._player.GetComponent<Rigidbody2D>().isKinematic));
    }

    [Fact]
    public void En_anima_en_move_en_position_and_en_speed_animate_move_and_place_an_object()
    {
        Game.NewGame();
        GameObject thing = Thing();
        Animator animator = thing.GetComponent<Animator>();
        // _hideAnimator disables the Animator after setting the state to open and the int to 3; a
        // second en_anima with _showAnimator enables it again.
        Game.Show<en_anima>(a => (a._object, a._anima, a._animaInt, a._hideAnimator) = (thing, "open", 3, true));
        Assert.Equal((false, "open", 3), (animator.enabled, animator.currentState, animator.GetInteger("int")));
        Game.Show<en_anima>(a => (a._object, a._showAnimator) = (thing, true));
        Assert.True(animator.enabled);
        // The move to (2, 1) at speed 2 sets gravity to 0, freezes rotation and turns the
        // auto-scaled child to x -1 for a rightward move; about 2.24 units are covered inside the
        // 1.3 s run, and the object ends exactly on the goal.
        en_move move = Game.Show<en_move>(m => (m._object, m._speed, m._arrivedShowObject, m._autoScaleObject, m._hideSelf) = (thing, 2, Hidden(), thing.transform.GetChild(0).gameObject, true), 2, 1);
        Assert.Equal((0f, true, -1f), (thing.GetComponent<Rigidbody2D>().gravityScale, thing.GetComponent<Rigidbody2D>().freezeRotation, thing.transform.GetChild(0).localScale.x));
        Engine.Run(1.3f);
        Assert.Equal(new Vector3(2, 1, 0), thing.transform.position);
        Assert.True(move._arrivedShowObject.activeSelf && !move.gameObject.activeSelf);
        // en_position sets the spot at once; en_speed (1, 0) then drifts the object 0.5 units in
        // 0.5 s, to x 4.5.
        Game.Show<en_position>(p => p._object = thing, 4, 5);
        Assert.Equal(new Vector3(4, 5, 0), thing.transform.position);
        Game.Show<en_speed>(s => (s._object, s._speed) = (thing, new Vector2(1, 0)));
        Engine.Run(0.5f);
        Game.Near(new Vector2(4.5f, 5), thing.transform.position);
    }

    [Fact]
    public void En_rotate_en_rotation_en_scale_and_en_scaling_turn_and_size_an_object()
    {
        Game.NewGame();
        GameObject thing = Thing();
        // A 90-degree turn over 0.2 s is done by 0.3 s, and _doneHideSelf hides the rotator.
        en_rotate rotate = Game.Show<en_rotate>(r => (r._object, r._rotate, r._time, r._doneHideSelf) = (thing, 90, 0.2f, true));
        Engine.Run(0.3f);
        Assert.Equal(90f, thing.transform.rotation.eulerAngles.z, 3);
        Assert.False(rotate.gameObject.activeSelf);
        // en_rotation sets the angle directly; -45 reads back as 315 because euler angles come out
        // between 0 and 360.
        Game.Show<en_rotation>(r => (r._object, r._rotation) = (thing, -45));
        Assert.Equal(315f, thing.transform.rotation.eulerAngles.z, 3);
        // en_scaling grows the scale by 0.5, from 1 to 1.5, within 0.2 s; en_scale then sets x and
        // y outright.
        Game.Show<en_scaling>(s => (s._object, s._scale) = (thing, 0.5f));
        Engine.Run(0.2f);
        Assert.Equal(1.5f, thing.transform.localScale.x, 3);
        Game.Show<en_scale>(s => (s._object, s._scale) = (thing, new Vector2(2, 3)));
        Assert.Equal((2f, 3f), (thing.transform.localScale.x, thing.transform.localScale.y));
    }

    [Fact]
    public void En_hidePic_en_orderLayer_en_sortingLayer_and_autoLayer_set_the_pictures_and_their_children()
    {
        Game.NewGame();
        GameObject thing = Thing(0, 2);
        SpriteRenderer[] sprites = { thing.GetComponent<SpriteRenderer>(), thing.transform.GetChild(0).GetComponent<SpriteRenderer>() };
        // en_hidePic acts on its own SpriteRenderer: one frame later the renderer is off and the
        // object's z is 10.
        en_hidePic hide = Game.Show<en_hidePic>(h => h.gameObject.AddComponent<SpriteRenderer>());
        Engine.Step();
        Assert.Equal((false, 10f), (hide.GetComponent<SpriteRenderer>().enabled, hide.transform.position.z));
        // Order 7 goes to the object and every child sprite; with _disChangeBack, switching off
        // restores the original 2.
        en_orderLayer order = Game.Show<en_orderLayer>(o => (o._object, o._LayerNum, o._originalLayerNum, o._disChangeBack) = (thing, 7, 2, true));
        Assert.All(sprites, s => Assert.Equal(7, s.sortingOrder));
        order.gameObject.SetActive(false);
        Assert.All(sprites, s => Assert.Equal(2, s.sortingOrder));
        // With _isPlayer the sorting layer change goes to the player's sprite child, and switching
        // off undoes it.
        en_sortingLayer layer = Game.Show<en_sortingLayer>(o => (o._isPlayer, o._LayerName, o._originalLayerName, o._disChangeBack) = (true, "UI", "Default", true));
        Assert.Equal("UI", Player.GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName);
        layer.gameObject.SetActive(false);
        Assert.Equal("Default", Player.GetChild(0).GetComponent<SpriteRenderer>().sortingLayerName);
        // autoLayer gives order 60 to root and child for an object at y 2 when enabled; with
        // _update it reapplies, so the child's order reset to 0 is back to 60 within 0.1 s.
        thing.AddComponent<autoLayer>()._update = true;
        thing.SetActive(false);
        thing.SetActive(true);
        Assert.All(sprites, s => Assert.Equal(60, s.sortingOrder));
        sprites[1].sortingOrder = 0;
        Engine.Run(0.1f);
        Assert.Equal(60, sprites[1].sortingOrder);
    }

    [Fact]
    public void Up_toPosition_screenShock_and_autoSound_follow_their_object_the_camera_and_the_player()
    {
        Game.NewGame();
        GameObject thing = Thing();
        // One frame later each listed object stands at the shown object's spot.
        Game.Show<up_toPosition>(up => up._object = new[] { thing }, 5, 6);
        Engine.Step();
        Assert.Equal(new Vector3(5, 6, 0), thing.transform.position);
        // The shake starts at once with the camera offset by the power, to (-0.5, 0.5); it is
        // still offset at 0.34 s and back at (0, 0, -10) by 0.36 s.
        Game.Show<screenShock>(shock => (shock._shockPower, shock._count) = (0.5f, 2));
        Assert.Equal(new Vector3(-0.5f, 0.5f, -10), GameManager._mainCamera.transform.position);
        Engine.Run(0.34f);
        Assert.NotEqual(new Vector3(0, 0, -10), GameManager._mainCamera.transform.position);
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(0, 0, -10), GameManager._mainCamera.transform.position);
        // autoSound starts silent; by 0.06 s a source at (6, -2) has volume 0.4, half of the given
        // 0.8, and pan 1.2, and with the player on the source it plays at the full 0.8 with pan 0.
        autoSound sound = Game.Show<autoSound>(s => (s.gameObject.AddComponent<AudioSource>().volume, s._updateSound) = (0.8f, true), 6, -2);
        AudioSource source = sound.GetComponent<AudioSource>();
        Assert.Equal(0f, source.volume);
        Engine.Run(0.06f);
        Assert.Equal((0.4f, 1.2f), (source.volume, source.panStereo));
        Player.position = new Vector3(6, -2, 0);
        Engine.Run(0.1f);
        Assert.Equal((0.8f, 0f), (source.volume, source.panStereo));
    }

    /// <summary>
    /// Active flags of the direct children, in order.
    /// </summary>
    static bool[] Shown(GameObject parent) => parent.transform.Cast<Transform>().Select(child => child.gameObject.activeSelf).ToArray();

    [Fact]
    public void En_showHide_en_alphaShowHide_and_the_child_components_show_and_hide_objects()
    {
        Game.NewGame();
        GameObject[] objects = { Hidden(), Thing(), Hidden(), Thing() };
        // After 0.1 s the _en objects change (the first is shown, the second hidden), and
        // _hideSelf switches the component off, which applies the _dis objects: the third is shown
        // and the fourth hidden.
        en_showHide showHide = Game.Show<en_showHide>(s => (s._waitingTime, s._enShow, s._enHide, s._hideSelf, s._disShow, s._disHide) = (0.1f, objects[0], objects[1], true, objects[2], objects[3]));
        Engine.Run(0.1f);
        Assert.Equal(new[] { true, false, true, false, false }, objects.Append(showHide.gameObject).Select(o => o.activeSelf));
        GameObject[] things = { Thing(), Thing(), Thing() };
        // Three fades: in only, out only with the object hidden at the end, and a loop;
        // _hideGameObject is set only for the out-only fade.
        foreach (var (thing, show, hide, loop) in new[] { (things[0], true, false, false), (things[1], false, true, false), (things[2], true, true, true) })
            Game.Show<en_alphaShowHide>(a => (a._gameObject, a._show, a._hide, a._loop, a._hideGameObject) = (thing, show, hide, loop, hide && !loop));
        float Alpha(GameObject thing) => thing.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a;
        Assert.Equal(0f, Alpha(things[0]));
        // Records the looping alpha over 100 frames; the check skips to the first near-full value,
        // then to the first near-empty one, and expects near-full again, which proves a whole
        // cycle.
        var looped = Enumerable.Range(0, 100).Select(frame => { Engine.Step(); return Alpha(things[2]); }).ToArray();
        Assert.True(Alpha(things[0]) >= 0.9f && Alpha(things[1]) <= 0.1f && !things[1].activeSelf);
        Assert.Contains(looped.SkipWhile(a => a < 0.9f).SkipWhile(a => a > 0.1f), a => a >= 0.9f);
        Game.Show<en_hideAllChild>(h => h._object = things[0]);
        Assert.Equal(new[] { false }, Shown(things[0]));
        // Two more children are added; none of the three is shown before the waiting time, the
        // first appears at 0.1 s and all three by 0.3 s.
        foreach (int i in new[] { 1, 2 }) Game.With<SpriteRenderer>("child" + i, things[0]);
        showAllChild all = Game.Show<showAllChild>(s => (s._object, s._waitingTime) = (things[0], 0.1f));
        Assert.Equal(new[] { false, false, false }, Shown(things[0]));
        Engine.Run(0.1f);
        Assert.Equal(new[] { true, false, false }, Shown(things[0]));
        Engine.Run(0.2f);
        Assert.Equal(new[] { true, true, true }, Shown(things[0]));
        // randomShowChild leaves exactly one child active.
        Game.Show<randomShowChild>(r => r._object = things[0]);
        Assert.Single(Shown(things[0]), true);
        GameObject later = Hidden();
        // A random delay between 0.1 and 0.2 s shows the object by 0.2 s.
        Game.Show<randomTimeshow>(r => (r._object, r._randomTime) = (later, new Vector2(0.1f, 0.2f)));
        Engine.Run(0.2f);
        Assert.True(later.activeSelf);
    }

    [Fact]
    public void ClickShowObject_handle_showHide_and_useInAnimation_show_or_hide_objects_unless_the_bag_or_menu_is_open()
    {
        GameManager gm = Game.NewGame();
        GameObject target = Hidden();
        // With _whenBagOpenCant a click does nothing while the bag is open and shows the target
        // once the bag is closed.
        clickShowObject click = Game.Show<clickShowObject>(c => (c._object, c._whenBagOpenCant) = (target, true));
        gm._bagOpen = true;
        click.gameObject.SendMessage("OnMouseDown");
        Assert.False(target.activeSelf);
        gm._bagOpen = false;
        click.gameObject.SendMessage("OnMouseDown");
        Assert.True(target.activeSelf);
        // Button i is Joystick1Button0 + i, and B and RB show while the rest hide. From shown, A
        // hides, B shows, X is blocked by the open bag, Y by the open menu, LB hides and RB shows,
        // so the target is active for every i but 0 and 4. The handle's own sprite is off only
        // while the bag is open.
        string[] names = { "A", "B", "X", "Y", "LB", "RB" };
        for (int i = 0; i < 6; i++)
        {
            handle_showHide handle = Game.Show<handle_showHide>(h => (h._object, h._handleName, h._showOrHide, h._whenBagOpenCant, h._whenMenuOpenCant) = (target, names[i], i == 1 || i == 5, true, true));
            handle.gameObject.AddComponent<SpriteRenderer>();
            (gm._bagOpen, gm._menuOpen) = (i == 2, i == 3);
            Input.PressKey(KeyCode.Joystick1Button0 + i);
            Engine.Step();
            Assert.Equal(i != 0 && i != 4, target.activeSelf);
            Assert.Equal(i != 2, handle.GetComponent<SpriteRenderer>().enabled);
        }
        useInAnimation animation = Game.Show<useInAnimation>(u => u._object1 = Hidden());
        // The animation-event methods are called by name: _showObject1 shows the object and
        // _hideSelf hides the component's own object.
        animation.gameObject.SendMessage("_showObject1");
        animation.gameObject.SendMessage("_hideSelf");
        Assert.True(animation._object1.activeSelf && !animation.gameObject.activeSelf);
    }

    [Fact]
    public void TimeLimit_on_or_past_its_date_keeps_its_object_hidden_and_prints_a_mark()
    {
        Game.NewGame();
        // Console output is redirected to count the marks and is restored in finally, so a failed
        // assertion cannot leave it captured.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // Today, a month ago and a year ago all count as on or past the limit; each keeps
            // _canPlayGame false, leaves its object hidden and prints one "!" line.
            foreach (DateTime limit in new[] { DateTime.Now, DateTime.Now.AddMonths(-1), DateTime.Now.AddYears(-1) })
            {
                timeLimit check = Game.Show<timeLimit>(t => (t._yearLimit, t._monthLimit, t._dayLimit, t._object) = (limit.Year, limit.Month, limit.Day, Hidden()));
                Engine.Step();
                Assert.False(check._canPlayGame || check._object.activeSelf);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(new[] { "!", "!", "!" }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
