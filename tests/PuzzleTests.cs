/*
 * Drives four puzzles through their input paths and checks their state after each step: the knob
 * machine, the three-digit safe, the page-turning book and the rail car. Each test first starts a
 * new game, because the safe and the rails read and write GameManager._save_scene. It then builds
 * the puzzle's objects by hand, with the fields and child names the component looks up, and
 * activates the root last so the component starts with everything in place. Input comes as
 * OnMouseDown messages, held axes or pressed keys. Time passes through Engine.Step and Engine.Run,
 * so each wait matches the cooldown or animation being checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// jobs 14 to 17: the gears, the safe, the book, the rails
public class PuzzleTests
{
    // 2x3 knobs named 0 to 5 under knob
    static s14_machineBig Machine()
    {
        GameObject root = Game.With<AudioSource>("machine", null);
        s14_machineBig machine = root.AddComponent<s14_machineBig>();
        machine._knob = new int[6];
        machine._successShowObject = Scenes.Obj("success", root, false);
        Scenes.Obj("chooseArrow", root, false);
        Scenes.Obj("close", root);
        GameObject knob = Scenes.Obj("knob", root);
        // Knob i sits in column i % 2 and row i / 2, two units apart: knob 3 is at (2, -2) and
        // knob 4 at (0, -4).
        for (int i = 0; i < 6; i++) Game.With<s14_machineBigClick>(i.ToString(), knob).transform.position = new Vector3(i % 2 * 2, -(i / 2) * 2, 0);
        root.SetActive(true);
        // One frame lets the machine run its start-up before any click arrives.
        Engine.Step();
        return machine;
    }

    /// <summary>
    /// Each click turns a knob a quarter clockwise, lowering the angle by 90: one click reads 270,
    /// two read 180, three read 90.
    /// </summary>
    static float Rotation(s14_machineBig machine, int knob) => machine.transform.Find("knob/" + knob).rotation.eulerAngles.z;

    [Fact]
    public void Clicked_knobs_turn_a_quarter_and_the_solution_shows_the_success_object()
    {
        Game.NewGame();
        s14_machineBig machine = Machine();
        GameObject knob0 = machine.transform.Find("knob/0").gameObject;
        // Two clicks in the same frame count as one, so _knob[0] is 1; the later clicks are spaced
        // 0.2 seconds apart for this reason.
        knob0.SendMessage("OnMouseDown");
        knob0.SendMessage("OnMouseDown");
        Assert.Equal((1, 270f), (machine._knob[0], Rotation(machine, 0)));
        int[] solution = { 3, 2, 1, 0, 3, 1 };
        for (int i = 0; i < 6; i++)
        {
            // Knob 0 already has its one click, so its loop starts at 1.
            for (int n = i == 0 ? 1 : 0; n < solution[i]; n++)
            {
                Engine.Run(0.2f);
                // The close button stays shown while the puzzle is unsolved.
                Assert.True(machine.transform.Find("close").gameObject.activeSelf);
                machine.transform.Find("knob/" + i).gameObject.SendMessage("OnMouseDown");
            }
        }
        // A count n gives an angle of -90·n wrapped into 0 to 360: 3 gives 90, 2 gives 180, 1
        // gives 270 and 0 gives 0.
        Assert.Equal(new[] { 90f, 180f, 270f, 0f, 90f, 270f }, Enumerable.Range(0, 6).Select(i => Rotation(machine, i)));
        // The solution is noticed on the next frame, not inside the click.
        Engine.Step();
        Assert.False(machine.transform.Find("close").gameObject.activeSelf);
        Assert.True(machine._successShowObject.activeSelf);
        Engine.Run(0.2f);
        // Once the puzzle is solved, clicks no longer change the counts, so knob 0 stays at 3.
        knob0.SendMessage("OnMouseDown");
        Assert.Equal(3, machine._knob[0]);
    }

    [Fact]
    public void The_gamepad_moves_the_arrow_over_the_knobs_with_wrap_and_rows_and_A_turns_the_chosen_one()
    {
        Game.NewGame();
        s14_machineBig machine = Machine();
        // The choosing arrow stays hidden until the gamepad is used.
        Assert.False(machine.transform.Find("chooseArrow").gameObject.activeSelf);
        // Left from knob 0 wraps to 5, and right from 5 wraps to 0. Down adds 2 until the bottom
        // row, where knob 4 stays 4. Up takes 2 off, and right from 2 goes to 3.
        foreach (var (axis, value, chosen) in new[] { ("Horizontal", -1, 5), ("Horizontal", 1, 0), ("Vertical", -1, 2), ("Vertical", -1, 4), ("Vertical", -1, 4), ("Vertical", 1, 2), ("Horizontal", 1, 3) })
        {
            Game.Hold(axis, value);
            Assert.Equal(chosen, machine._nowChooseKnob);
        }
        // The arrow sits 0.8 above the chosen knob: knob 3 at (2, -2) puts it at (2, -1.2).
        Assert.Equal(new Vector3(2, -1.2f, 0), machine.transform.Find("chooseArrow").position);
        // Joystick button 0 turns the chosen knob once.
        Input.PressKey(KeyCode.Joystick1Button0);
        Engine.Step();
        Assert.Equal(new[] { 0, 0, 0, 1, 0, 0 }, machine._knob);
    }

    /// <summary>
    /// Builds a safe with three digit renderers and six arrows numbered 1 to 6, each holding its
    /// number and the safe root; _num holds one sprite per digit value.
    /// </summary>
    static sc6_safeCase Safe(int lockNum, bool horizontalOrVertical = false)
    {
        GameObject root = Game.With<AudioSource>("safe", null);
        sc6_safeCase safe = root.AddComponent<sc6_safeCase>();
        (safe._lockNum, safe._HorizontalOrVertical) = (lockNum, horizontalOrVertical);
        safe._num = Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>("UI/itemsIcon/" + i)).ToArray();
        safe._codePic = Enumerable.Range(0, 3).Select(i => Game.With<SpriteRenderer>("code" + i, root)).ToArray();
        safe._arrow = Enumerable.Range(1, 6).Select(i => Game.With<SpriteRenderer>("arrow" + i, root)).ToArray();
        for (int i = 0; i < 6; i++) (safe._arrow[i].AddComponent<sc6_safeCaseArrow>()._arrowNum, safe._arrow[i].GetComponent<sc6_safeCaseArrow>()._manager) = (i + 1, root);
        safe._showObject = Scenes.Obj("open", root, false);
        root.SetActive(true);
        return safe;
    }

    [Fact]
    public void The_safes_arrows_turn_its_digits_with_wrap_and_the_code_from_save_scene_11_opens_lock_0()
    {
        GameManager gm = Game.NewGame();
        // Lock 0 is checked against the number kept in slot 11 of _save_scene, here 472.
        gm._save_scene[11] = 472;
        sc6_safeCase safe = Safe(0);
        Engine.Run(0.1f);
        Assert.True(safe._arrow.All(a => a.activeSelf));
        // Odd arrows take one off a digit and even arrows add one, wrapping within 0 to 9. Arrows
        // 1 and 2 work the first digit, 3 and 4 the second, 5 and 6 the third.
        void Click(int arrow, int times) { for (int i = 0; i < times; i++) safe._arrow[arrow - 1].SendMessage("OnMouseDown"); }
        Click(1, 1);
        Assert.Equal(9, safe._3code[0]);
        // From 9, five adds give 14, which wraps to 4. Seven adds take the second digit to 7, and
        // the take and add after them leave it there. One take wraps the third digit from 0 to 9.
        Click(2, 5);
        Click(4, 7);
        Click(3, 1);
        Click(4, 1);
        Click(5, 1);
        Assert.Equal(new[] { 4, 7, 9 }, safe._3code);
        // 9 plus one wraps to 0 and two more give 2, so the digits read 4, 7, 2 and match the
        // saved code.
        Click(6, 1);
        Click(6, 2);
        Engine.Run(0.1f);
        // Each renderer shows the sprite picked from _num by its digit's value.
        Assert.Equal(safe._num[4], safe._codePic[0].GetComponent<SpriteRenderer>().sprite);
        Assert.True(safe._success && safe._showObject.activeSelf);
        // Solving hides every arrow, and a later click leaves the digits as they were.
        Assert.DoesNotContain(safe._arrow, a => a.activeSelf);
        Click(6, 1);
        Assert.Equal(new[] { 4, 7, 2 }, safe._3code);
    }

    [Fact]
    public void The_gamepad_opens_lock_1_and_lock_2_in_both_layouts_and_nothing_moves_after()
    {
        Game.NewGame();
        // L and R hold Horizontal, U and D hold Vertical; L and D are negative.
        foreach (var (lockNum, layout, moves) in new[] { (1, true, "U R D L L D D"), (2, false, "R R R U L U L L L L") })
        {
            sc6_safeCase safe = Safe(lockNum, layout);
            foreach (string move in moves.Split(' '))
            {
                Assert.False(safe._success);
                Game.Hold(move == "L" || move == "R" ? "Horizontal" : "Vertical", move == "L" || move == "D" ? -1 : 1, 0.3f);
            }
            Engine.Run(0.1f);
            // Read as one three-digit number, lock 1 opens at 912 and lock 2 at 369.
            Assert.Equal(lockNum == 1 ? 912 : 369, safe._3code[0] * 100 + safe._3code[1] * 10 + safe._3code[2]);
            Assert.True(safe._success && safe._showObject.activeSelf);
            // Once the lock is open, a further move leaves the code unchanged.
            Game.Hold("Horizontal", 1, 0.3f);
            Assert.Equal(lockNum == 1 ? 912 : 369, safe._3code[0] * 100 + safe._3code[1] * 10 + safe._3code[2]);
            // An inactive object gets no updates, so this safe takes no part in the next lock's
            // moves.
            safe.gameObject.SetActive(false);
        }
    }

    [Fact]
    public void The_book_turns_right_and_left_from_the_cover_with_its_pictures_and_waits_1_second_a_turn()
    {
        Game.NewGame();
        GameObject root = Scenes.Obj("book");
        sc10_book book = root.AddComponent<sc10_book>();
        (book._bookCover, book._bookPage) = (Game.With<Animator>("cover", root), Game.With<Animator>("page", root));
        (book._pic, book._bookPageRPic) = (Game.With<SpriteRenderer>("pic", root), Game.With<SpriteRenderer>("picR", root));
        (book._pageR, book._pageL, book._close) = (Scenes.Obj("pageR", root), Scenes.Obj("pageL", root), Scenes.Obj("close", root));
        // Each page group starts with one child named 0; after one frame each group holds three.
        Scenes.Obj("0", book._pageR);
        Scenes.Obj("0", book._pageL);
        book._picGroup = Enumerable.Range(0, 3).Select(i => Resources.Load<Sprite>("UI/itemsIcon/" + i)).ToArray();
        sc10_bookClick right = Game.With<sc10_bookClick>("right", root).GetComponent<sc10_bookClick>();
        sc10_bookClick left = Game.With<sc10_bookClick>("left", root).GetComponent<sc10_bookClick>();
        (right._book, right._right, left._book, left._left) = (root, true, root, true);
        root.SetActive(true);
        Engine.Step();
        Assert.Equal((3, 3), (book._pageR.transform.childCount, book._pageL.transform.childCount));
        string State(GameObject animated) => animated.GetComponent<Animator>().currentState;
        int Shown(GameObject pages) => pages.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
        // Each row gives the clicker, then the expected page, cover state, page state, picture
        // index and number of shown left pages. Right at page 3 turns nothing, and left from page
        // 1 to the cover plays cover state 2.
        foreach (var (click, page, cover, turned, pic, leftPages) in new[] { (right, 1, "1", "0", 0, 0), (right, 2, "1", "1", 1, 1), (right, 3, "1", "1", 2, 2), (right, 3, "1", "1", 2, 2), (left, 2, "1", "2", 1, 1), (left, 1, "1", "2", 0, 0), (left, 0, "2", "2", 0, 0) })
        {
            int before = book._nowPage;
            click.gameObject.SendMessage("OnMouseDown");
            // A click that turns a page hides the close button; with no turn, close stays shown.
            Assert.Equal(before == page, book._close.activeSelf);
            // A second click at once is ignored while the turn lasts, so each turn moves one page.
            click.gameObject.SendMessage("OnMouseDown");
            Assert.Equal((page, cover, turned), (book._nowPage, State(book._bookCover), State(book._bookPage)));
            // After 1 second the turn is over and close shows again.
            Engine.Run(1f);
            Assert.True(book._close.activeSelf);
            // Page p shows picture p - 1, or picture 0 on the cover, and shows p - 1 left pages.
            Assert.Equal((book._picGroup[pic], leftPages), (book._pic.GetComponent<SpriteRenderer>().sprite, Shown(book._pageL)));
        }
        Assert.Equal(book._picGroup[0], book._bookPageRPic.GetComponent<SpriteRenderer>().sprite);
    }

    // switches 1 to 10 (save_scene 21 to 30) shown by the manager, a car with its picture as its one child, on positions 0 to 11
    static sc10_railCar Rails(params int[] switches)
    {
        GameManager gm = Game.NewGame();
        // Switch values go into _save_scene from index 21, so switch 1 is slot 21 and switch 10 is
        // slot 30.
        switches.CopyTo(gm._save_scene, 21);
        GameObject root = Scenes.Obj("rails");
        GameObject manager = Scenes.Obj("manager", root);
        for (int i = 0; i < 10; i++)
        {
            // Manager child i holds state objects 0 to 3 for switch i + 1.
            GameObject states = Scenes.Obj(i.ToString(), manager);
            for (int k = 0; k < 4; k++) Scenes.Obj(k.ToString(), states);
        }
        manager.AddComponent<sc10_railCarManager>();
        // The sc10_rail on the inactive "3/turn" object works switch 3.
        Scenes.Obj("turn", Scenes.Obj("3", root), false).AddComponent<sc10_rail>();
        GameObject car = Game.With<Animator>("car", root);
        car.AddComponent<Rigidbody2D>();
        Scenes.Obj("sprite", car);
        // The run object starts inactive; activating it starts the drive, and it turns itself off
        // when the drive ends.
        sc10_railCar rail = Scenes.Obj("run", root, false).AddComponent<sc10_railCar>();
        rail._railCar = car;
        rail._position = Enumerable.Range(0, 12).Select(i => Scenes.Obj("p" + i, root)).ToArray();
        // Position i lies at (i, i % 2), so neighbours are about 1.41 apart.
        for (int i = 0; i < 12; i++) rail._position[i].transform.position = new Vector3(i, i % 2, 0);
        (rail._trafficLight, rail._mask2, rail._successShow) = (Scenes.Obj("light", root, false), Scenes.Obj("mask2", root, false), Scenes.Obj("success", root, false));
        root.SetActive(true);
        return rail;
    }

    [Fact]
    public void A_rail_switch_turns_from_0_to_3_and_back_and_the_manager_shows_its_state()
    {
        sc10_railCar rail = Rails(new int[10]);
        GameObject turn = rail.transform.parent.Find("3/turn").gameObject;
        Transform shown = rail.transform.parent.Find("manager/2");
        foreach (int state in new[] { 1, 2, 3, 0 })
        {
            // One enable and disable of the turn object moves switch 3 on by one, wrapping from 3
            // to 0, and writes it to slot 23.
            turn.SetActive(true);
            turn.SetActive(false);
            Engine.Run(0.1f);
            Assert.Equal(state, GameManager._gameManager.GetComponent<GameManager>()._save_scene[23]);
            // Under manager child 2 only the child for the current state is shown.
            Assert.Equal(new[] { state }, Enumerable.Range(0, 4).Where(k => shown.GetChild(k).gameObject.activeSelf));
        }
    }

    // closest approach of the car to each position while the run lasts
    static float[] Drive(sc10_railCar rail)
    {
        // 99 marks a position not yet approached.
        float[] closest = Enumerable.Repeat(99f, 12).ToArray();
        rail.gameObject.SetActive(true);
        Assert.True(rail._trafficLight.activeSelf);
        // The loop ends when the run turns itself off, capped at 2000 frames; the assert below
        // fails if the cap is reached.
        for (int frame = 0; frame < 2000 && rail.gameObject.activeSelf; frame++)
        {
            Engine.Step();
            for (int i = 0; i < 12; i++) closest[i] = System.Math.Min(closest[i], ((Vector2)rail._railCar.transform.position - (Vector2)rail._position[i].transform.position).magnitude);
        }
        Assert.False(rail.gameObject.activeSelf);
        return closest;
    }

    [Fact]
    public void With_the_switches_right_the_car_drives_through_every_position_and_shows_success()
    {
        sc10_railCar rail = Rails(0, 2, 0, 3, 3, 2, 0, 1, 3, 1);
        float[] closest = Drive(rail);
        // Positions 0 to 10 are each passed within 0.15; position 11 is not checked.
        Assert.All(closest.Take(11), d => Assert.True(d < 0.15f));
        Assert.True(rail._mask2.activeSelf && rail._successShow.activeSelf);
        // On success the car is hidden and the mask and success object show.
        Assert.False(rail._railCar.activeSelf);
    }

    [Fact]
    public void With_a_switch_wrong_the_car_stops_there_and_drives_back_to_position_0()
    {
        // Only switch 5 differs from the solved layout, 1 instead of 3.
        sc10_railCar rail = Rails(0, 2, 0, 3, 1, 2, 0, 1, 3, 1);
        float[] closest = Drive(rail);
        // The car reaches positions 0 to 4 and never comes within 0.5 of the rest. It ends at
        // position 0 with its animator in state 0.
        Assert.All(closest.Take(5), d => Assert.True(d < 0.15f));
        Assert.All(closest.Skip(5), d => Assert.True(d > 0.5f));
        Game.Near(rail._position[0].transform.position, rail._railCar.transform.position);
        Assert.Equal("0", rail._railCar.GetComponent<Animator>().currentState);
        Assert.False(rail._successShow.activeSelf);
    }
}
