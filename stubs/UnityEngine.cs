// A plain stand-in for the Unity engine: the members that the scripts call, and Engine, the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed && !(o is MonoBehaviour m && m.gameObject.destroyed);
        }

        /// <summary>
        /// Destroy takes effect at once in this stub, while Unity waits until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
        }

        /// <summary>
        /// Only a GameObject is accepted here, and it is just detached from its scene; Unity also
        /// takes a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).scene = null;
        }
    }

    public class GameObject : Object
    {
        internal Scene scene = SceneManager.GetActiveScene();

        public GameObject()
        {
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            // A public Awake is never called in this stub, and neither are OnEnable or Start,
            // while Unity calls Awake whatever its access.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;

        internal AsyncOperation(Action work)
        {
            Engine.pending.Add((() => allowSceneActivation, work));
        }
    }

    // The player, not a Unity type: a host starts it and plays it frame by frame.
    public static class Engine
    {
        internal static string[] build;
        internal static List<GameObject> objects = new();
        internal static List<(Func<bool> due, Action work)> pending = new();
        static float time;

        public static void Start(params string[] build)
        {
            objects.ForEach(Object.Destroy);
            pending.Clear();
            Engine.build = build;
            SceneManager.LoadScene(build[0]);
        }

        public static void Frame(float seconds)
        {
            time += seconds;
            var due = pending.FindAll(p => p.due());
            pending.RemoveAll(due.Contains);
            due.ForEach(p => p.work());
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && routine.MoveNext())
            {
                float due = time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
                pending.Add((() => time >= due, () => Run(owner, routine)));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public class Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static List<Scene> loaded = new();
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// The load happens at once in this stub, while Unity finishes it in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Scene scene = new Scene { name = sceneName, buildIndex = Array.IndexOf(Engine.build, sceneName) };
            if (mode == LoadSceneMode.Single)
            {
                loaded.ForEach(Unload);
                loaded.Clear();
                active = scene;
            }
            loaded.Add(scene);
            Console.WriteLine("Loaded " + sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return new AsyncOperation(() => LoadScene(sceneName, mode));
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return new AsyncOperation(() =>
            {
                Scene scene = loaded.Find(s => s.name == sceneName);
                if (scene != null)
                {
                    Unload(scene);
                    loaded.Remove(scene);
                    active = active == scene ? loaded.FirstOrDefault() : active;
                    Console.WriteLine("Unloaded " + sceneName);
                }
            });
        }

        static void Unload(Scene scene)
        {
            Engine.objects.ForEach(o => o.destroyed |= o.scene == scene);
        }
    }
}
