using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the stand-in is one static world
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // a clean world booted through scene "0" to the start menu
    public static GameManager Boot()
    {
        // Reset comes before the scenes are added and scene "0" loads, so no state from an earlier
        // test reaches this one.
        Engine.Reset();
        Scenes.AddAll();
        SceneManager.LoadScene("0");
        // 1.5 s covers the trip: scene "0" hands over to "load" within 0.2 s, and "load" to
        // "start" within a further second.
        Engine.Run(1.5f);
        return GameManager._gameManager.GetComponent<GameManager>();
    }

    // a new game: room "1", door 0
    public static GameManager NewGame()
    {
        GameManager gm = Boot();
        Scenes.Press(GameObject.Find("newGame"));
        Engine.Run(1.5f);
        return gm;
    }

    // a UI button under UI_Canvas
    public static void Press(string path) => Scenes.Press(Scenes.UI(path));

    public static void Click(string name) => GameObject.Find(name).SendMessage("OnMouseDown");

    public static string Scene => SceneManager.GetActiveScene().name;

    public static Vector2 Point(string door) => GameObject.Find("then_points").transform.Find(door).position;

    // an axis held for one frame, then released for the wait
    public static void Hold(string axis, float value, float wait = 0.2f)
    {
        Input.SetAxis(axis, value);
        // One Step only, so code that reacts to the axis sees it for a single frame.
        Engine.Step();
        Input.SetAxis(axis, 0);
        Engine.Run(wait);
    }

    public static GameObject With<T>(string name, GameObject parent) where T : Component
    {
        GameObject go = Scenes.Obj(name, parent);
        go.AddComponent<T>();
        return go;
    }

    // a root holding a T at (x, y), its fields set before it is shown
    public static T Show<T>(System.Action<T> set = null, float x = 0, float y = 0) where T : Component
    {
        GameObject go = Scenes.Obj(typeof(T).Name);
        go.transform.position = new Vector3(x, y, 0);
        T component = go.AddComponent<T>();
        set?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    public static void Near(Vector2 expected, Vector2 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
}
