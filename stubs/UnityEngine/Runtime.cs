// Stand-in for the Unity engine: time, input, logging, scenes, application and resources as src/ uses them.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Scaled seconds since the last frame.</summary>
        public static float deltaTime => Host.deltaTime;

        /// <summary>Scaled seconds since the game started, as at the start of this frame.</summary>
        public static float time => (float)Host.time;

        /// <summary>0 stops time: nothing that waits on time moves and no physics step runs.</summary>
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        Escape,
        Q,
        E,
        F,
        LeftArrow,
        UpArrow,
        RightArrow,
        DownArrow,
    }

    public static class Input
    {
        /// <summary>True only in the frame the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);

        public static bool GetKeyDown(string name)
        {
            if (!Enum.TryParse(name, true, out KeyCode key)) throw new ArgumentException("Input Key named: " + name + " is unknown");
            return GetKeyDown(key);
        }

        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.QuitCalled = true;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Resources
    {
        /// <summary>A Sprite, named after the file, for each file in Resources/path beside the program, in file-name order.</summary>
        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new Object[0];
            return Directory.GetFiles(folder).OrderBy(Path.GetFileName, StringComparer.Ordinal)
                .Select(file => (Object)new Sprite { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The load takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            int index = Host.scenes.FindIndex(scene => scene.name == sceneName);
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build list");
            LoadScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Host.scenes.Count) throw new ArgumentException("Scene " + sceneBuildIndex + " is not in the build list");
            Host.pendingLoad = sceneBuildIndex;
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = Host.sceneIndex, name = Host.scenes[Host.sceneIndex].name };
    }
}
