// A plain stand-in for the Unity engine: scene loading and the clock that coroutines run on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<Transform> roots = new List<Transform>();

        public GameObject[] GetRootGameObjects()
        {
            return roots.Select(t => t.gameObject).ToArray();
        }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<(double due, int order, IEnumerator routine)> routines = new List<(double, int, IEnumerator)>();
        private static Scene activeScene = new Scene();
        private static string sceneToLoad;
        private static double clock;
        private static int order;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>As in Unity, the scene changes once the current step ends.</summary>
        public static void LoadScene(string sceneName)
        {
            sceneToLoad = sceneName;
        }

        /// <summary>For the player: how the objects of a scene are made.</summary>
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>For the player: lets the seconds pass, resuming each coroutine that falls due in time order.</summary>
        public static void Pass(double seconds)
        {
            LoadRequestedScene();
            double end = clock + seconds;
            while (routines.Count > 0)
            {
                var next = routines.MinBy(r => (r.due, r.order));
                if (next.due > end)
                {
                    break;
                }
                routines.Remove(next);
                clock = next.due;
                Resume(next.routine);
                LoadRequestedScene();
            }
            clock = end;
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any yield other than WaitForSeconds, null included, resumes at the same clock
                // time in this stub, whereas Unity waits for the next frame.
                routines.Add((clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0), order++, routine));
            }
        }

        internal static IEnumerable<GameObject> ActiveObjects(IEnumerable<Transform> transforms = null)
        {
            foreach (Transform transform in (transforms ?? activeScene.roots).ToList().Where(t => t.gameObject.activeSelf))
            {
                yield return transform.gameObject;
                foreach (GameObject child in ActiveObjects(transform.children))
                {
                    yield return child;
                }
            }
        }

        private static void LoadRequestedScene()
        {
            if (sceneToLoad == null)
            {
                return;
            }
            activeScene = new Scene { name = sceneToLoad };
            sceneToLoad = null;
            routines.Clear();
            builders[activeScene.name]();
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (string message in new[] { "Awake", "Start" })
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    // Start runs here even on a behaviour whose enabled is false, whereas Unity
                    // calls Start only on enabled behaviours.
                    behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, null);
                }
            }
        }
    }
}
