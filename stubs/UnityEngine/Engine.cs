// Stand-in for the engine's player loop, for the host (the example program): the running scene, the scenes that
// the host builds by name, and the one call that runs a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string pendingLevel;

        // The host's scene builders, matched by name ignoring case, as the engine does.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

        public static string SceneName { get; private set; }

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Objects { get { return scene; } }

        internal static void Add(GameObject gameObject)
        {
            scene.Add(gameObject);
        }

        internal static void Destroy(GameObject gameObject)
        {
            doomed.Add(gameObject);
        }

        // A prefab: a GameObject that the scene refers to but does not place; only its copies run.
        public static GameObject Prefab(GameObject gameObject)
        {
            scene.Remove(gameObject);
            return gameObject;
        }

        // The scene's objects go and the host builds the named scene.
        public static void Load(string level)
        {
            KeyValuePair<string, Action> builder = Scenes.First(s => Scenes.Comparer.Equals(s.Key, level));
            scene.Clear();
            SceneName = builder.Key;
            builder.Value();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<GameObject> objects = scene.ToList();
            foreach (MonoBehaviour script in Scripts(objects))
            {
                if (!script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (string step in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour script in Scripts(objects))
                {
                    if (script.started)
                    {
                        script.Call(step);
                    }
                }
            }
            scene.RemoveAll(doomed.Contains);
            doomed.Clear();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        // The enabled scripts of the active objects, checked as each one's turn comes.
        static IEnumerable<MonoBehaviour> Scripts(List<GameObject> objects)
        {
            foreach (GameObject gameObject in objects)
            {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (gameObject.activeSelf && script.enabled)
                    {
                        yield return script;
                    }
                }
            }
        }
    }
}
