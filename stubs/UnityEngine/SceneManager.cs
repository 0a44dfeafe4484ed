// Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: scenes of the build settings, built by the host.
// Host call: SceneManager.AddScene(name, build).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> _scenes = new List<(string, Action)>();
        static Scene _active;
        static int _next = -1;
        static AsyncOperation _async;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // a scene of the build settings: its build index is its order of adding; build creates its objects
        public static void AddScene(string name, Action build) => _scenes.Add((name, build));

        public static Scene GetActiveScene() => _active;

        // takes effect at the end of the frame
        public static void LoadScene(string sceneName) => LoadScene(Index(sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (Known(sceneBuildIndex)) _next = sceneBuildIndex;
        }

        // loads on a later frame
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int index = Index(sceneName);
            return Known(index) ? _async = new AsyncOperation { _scene = index, _frame = Engine._frame } : null;
        }

        static int Index(string sceneName) => _scenes.FindIndex(s => s.name == sceneName);

        static bool Known(int index)
        {
            if (index >= 0 && index < _scenes.Count) return true;
            Console.Error.WriteLine("Scene couldn't be loaded because it has not been added to the build settings");
            return false;
        }

        // drops every object that is not under a DontDestroyOnLoad root, builds the scene, then raises sceneLoaded
        internal static void EndOfFrame()
        {
            if (_async != null && _async._frame < Engine._frame)
            {
                _next = _async._scene;
                _async.isDone = true;
                _async = null;
            }
            if (_next < 0) return;
            int index = _next;
            _next = -1;
            foreach (GameObject root in Engine._roots.ToArray())
            {
                if (root._keep) continue;
                Engine.SetRoot(root, false);
                Engine.Refresh(root);
            }
            _active = new Scene { name = _scenes[index].name, buildIndex = index };
            _scenes[index].build();
            sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            _scenes.Clear();
            _active = default;
            _next = -1;
            _async = null;
            sceneLoaded = null;
        }
    }
}
