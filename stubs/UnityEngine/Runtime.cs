// Stand-in for the Unity engine's runtime services (the host, not rebuilt): time, input, log, resources,
// application, scene loading and physics, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static KeyCode[] sKeysDown = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return Array.IndexOf(sKeysDown, key) >= 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class TextAsset : Object
    {
        private string mText;

        public TextAsset(string text)
        {
            mText = text;
        }

        public string text
        {
            get { return mText; }
        }
    }

    public class WaitForSeconds
    {
        internal float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Resources
    {
        private static Dictionary<string, GameObject> sLoaded = new Dictionary<string, GameObject>();

        /// <summary>
        /// The art is missing: a blank placeholder prefab, an inactive GameObject named after the path's last part, the same one for the same path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            GameObject prefab;
            if (!sLoaded.TryGetValue(path, out prefab))
            {
                prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                prefab.SetActive(false);
                sLoaded[path] = prefab;
            }
            return prefab as T;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        static Application()
        {
            loadedLevelName = "";
        }

        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The running program's folder.
        /// </summary>
        public static string dataPath
        {
            get { return AppContext.BaseDirectory; }
        }

        /// <summary>
        /// The stand-in's own folder: "persistent" in the running program's folder.
        /// </summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "persistent")).FullName; }
        }

        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public class AsyncOperation
    {
        private string mSceneName;

        internal AsyncOperation(string sceneName)
        {
            mSceneName = sceneName;
        }

        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; }

        /// <summary>
        /// One frame of loading: the progress rises to 0.9 and waits there until allowSceneActivation; then the scene is loaded.
        /// </summary>
        internal void Step()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(progress + 0.1f, 0.9f);
            }
            else if (allowSceneActivation)
            {
                progress = 1;
                Application.loadedLevelName = mSceneName;
                Engine.sLoads.Remove(this);
            }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        /// <summary>
        /// The stand-in world has no colliders: nothing is hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneCount
        {
            get { return 1; }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation load = new AsyncOperation(sceneName);
            Engine.sLoads.Add(load);
            return load;
        }
    }
}
