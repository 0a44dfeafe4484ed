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
        Engine.Reset();
        Scenes.AddAll();
        SceneManager.LoadScene("0");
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

    public static void Click(string name) => GameObject.Find(name).SendMessage("OnMouseDown");

    public static string Scene => SceneManager.GetActiveScene().name;

    public static Vector2 Point(string door) => GameObject.Find("then_points").transform.Find(door).position;

    public static void Near(Vector2 expected, Vector2 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
}
