// Stand-in for Unity's player loop, scene loading and physics, with Application, Time, Input and
// Debug. Not part of Unity's API: Engine is what the start (example/) and the tests drive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static long stamps;
        internal static bool mouseDown;
        internal static KeyCode? keyDown;
        internal static bool quit;
        private static bool building;
        private static bool inFrame;
        private static string pending;

        internal static void Register(string scene, Action build)
        {
            scenes[scene] = build;
        }

        internal static void Add(GameObject gameObject)
        {
            gameObject.inScene = true;
            gameObject.stamp = ++stamps;
            objects.Add(gameObject);
        }

        // Takes an object and its children out of the scene: lookups never find a prefab.
        internal static GameObject Prefab(GameObject gameObject)
        {
            foreach (GameObject g in gameObject.Tree(true))
            {
                g.inScene = false;
                objects.Remove(g);
            }
            return gameObject;
        }

        internal static List<GameObject> Active()
        {
            return objects.Where(g => g.Alive && g.activeInHierarchy).ToList();
        }

        // Awake (once) and OnEnable, or OnDisable, for the behaviours of an object that turns active
        // or inactive in the scene.
        internal static void Activated(GameObject gameObject, bool active)
        {
            if (building || !gameObject.inScene)
                return;
            foreach (GameObject g in gameObject.Tree(false))
            {
                foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!active)
                    {
                        if (behaviour.awoken && behaviour.enabled)
                            behaviour.Call("OnDisable");
                        continue;
                    }
                    if (!g.Alive || !g.activeInHierarchy)
                        break;
                    if (!behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        behaviour.Call("Awake");
                    }
                    if (behaviour.enabled && g.Alive)
                        behaviour.Call("OnEnable");
                }
            }
        }

        internal static void Load(string scene)
        {
            if (inFrame)
            {
                pending = scene;
                return;
            }
            foreach (GameObject g in objects.Where(g => !g.Root.kept))
                g.destroyed = true;
            objects.RemoveAll(g => g.destroyed);
            List<GameObject> before = objects.ToList();
            building = true;
            try
            {
                scenes[scene]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject g in objects.Except(before).Where(g => g.parent == null).ToList())
                Activated(g, true);
            // Start comes as the scene loads, before anything can be clicked.
            Starts();
        }

        // One frame: the ad on screen is closed, Start where due, FixedUpdate and a physics step while the
        // time scale is above 0, then Update; a scene asked for during the frame loads at its end.
        internal static void Frame()
        {
            inFrame = true;
            try
            {
                GoogleMobileAds.Api.InterstitialAd.CloseOnScreen();
                Starts();
                if (Time.timeScale > 0)
                {
                    Each("FixedUpdate");
                    Step(Time.deltaTime);
                }
                Starts();
                Each("Update");
            }
            finally
            {
                inFrame = false;
                keyDown = null;
            }
            if (pending != null)
            {
                string scene = pending;
                pending = null;
                Load(scene);
            }
        }

        // A new start of the program: ends every object, the kept ones too, and reads PlayerPrefs again.
        internal static void Reset()
        {
            GooglePlayGames.PlayGamesPlatform.Instance = null;
            GoogleMobileAds.Api.InterstitialAd.onScreen = null;
            foreach (GameObject g in objects)
                g.destroyed = true;
            objects.Clear();
            pending = null;
            quit = mouseDown = false;
            keyDown = null;
            Time.timeScale = 1;
            PlayerPrefs.Reload();
        }

        private static IEnumerable<MonoBehaviour> Running()
        {
            foreach (MonoBehaviour behaviour in Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (behaviour.awoken && behaviour.enabled && behaviour.gameObject.Alive && behaviour.gameObject.activeInHierarchy)
                    yield return behaviour;
        }

        private static void Starts()
        {
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
        }

        private static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Running())
                if (behaviour.started)
                    behaviour.Call(method);
        }

        // Gravity, resting on the top of a solid box, and OnTriggerEnter for a trigger box that comes
        // to hold a body's position.
        private static void Step(float dt)
        {
            List<BoxCollider> boxes = Active().SelectMany(g => g.components.OfType<BoxCollider>()).ToList();
            foreach (Rigidbody body in Active().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (body.isKinematic || !body.gameObject.activeInHierarchy)
                    continue;
                Vector3 from = body.transform.position;
                body.velocity.y -= 9.81f * dt;
                Vector3 to = from + body.velocity * dt;
                foreach (BoxCollider box in boxes)
                {
                    if (!box.isTrigger && box.gameObject != body.gameObject && box.gameObject.activeInHierarchy && box.Holds(to, false) && from.y >= box.Top && to.y < box.Top)
                    {
                        to.y = box.Top;
                        body.velocity.y = 0;
                    }
                }
                body.transform.position = to;
                Collider collider = body.GetComponent<Collider>();
                foreach (BoxCollider box in boxes)
                {
                    if (box.isTrigger && box.gameObject.activeInHierarchy && box.Holds(to, true) && !box.Holds(from, true))
                        foreach (MonoBehaviour behaviour in box.gameObject.components.OfType<MonoBehaviour>().ToList())
                            if (behaviour.enabled)
                                behaviour.Call("OnTriggerEnter", collider);
                }
            }
        }
    }

    public static class Application
    {
        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static void LoadLevel(string name)
        {
            Engine.Load(name);
        }

        public static void LoadLevelAsync(string name)
        {
            Engine.Load(name);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        // Nothing is opened here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime
        {
            get { return unscaledDeltaTime * timeScale; }
        }

        public static float unscaledDeltaTime
        {
            get { return 0.02f; }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetMouseButton(int button)
        {
            return button == 0 && Engine.mouseDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
