// Stand-in for the engine (UnityEngine): time, scenes, keys, the camera, the animator and saved
// preferences, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Scaled time since the run began.
        /// </summary>
        public static float time { get; internal set; }

        public static float deltaTime { get { return timeScale / 60; } }

        public static float smoothDeltaTime { get { return deltaTime; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Engine.Request(index.ToString());
        }

        public static void LoadLevel(string name)
        {
            Engine.Request(name);
        }

        public static void Quit()
        {
            Engine.quit = true;
            Console.WriteLine("quit");
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public enum KeyCode
    {
        Space,
        UpArrow,
        RightArrow,
        LeftArrow,
        Escape
    }

    /// <summary>
    /// A key is down or up in exactly the one frame in which the host presses or releases it.
    /// </summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.up.Contains(key);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
    }

    /// <summary>
    /// Records and prints the clip played; there is no art, so a clip is only its name.
    /// </summary>
    public class Animator : Behaviour
    {
        public string clip;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void Play(string stateName, int layer, float normalizedTime)
        {
            clip = stateName;
            Engine.Print(name + " plays " + stateName);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0;
        }
    }

    /// <summary>
    /// Kept for the run only.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Application.LoadLevel(sceneBuildIndex);
        }
    }
}
