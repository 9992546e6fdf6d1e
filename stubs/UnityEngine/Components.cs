// Stand-in for Unity's components and services that the game's scripts call: physics bodies and
// boxes, Animator, audio (no sound device here: playing does nothing), Canvas, CanvasGroup, Sprite,
// Resources, PlayerPrefs (kept in a file), QualitySettings and Screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        // Mass 1, so a force is a change of velocity; nothing happens beyond the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            // The mode argument is ignored: Force and Impulse both add the full change of velocity
            // at once, unlike Unity, where Force mode is scaled by the physics time step.
            float distance = (transform.position - explosionPosition).magnitude;
            if (distance > explosionRadius)
                return;
            Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            velocity = velocity + direction * (explosionForce * (1 - distance / explosionRadius));
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal float Top
        {
            get { return transform.position.y + center.y + size.y / 2; }
        }

        internal bool Holds(Vector3 point, bool height)
        {
            Vector3 c = transform.position + center;
            return Math.Abs(point.x - c.x) <= size.x / 2 && Math.Abs(point.z - c.z) <= size.z / 2 && (!height || Math.Abs(point.y - c.y) <= size.y / 2);
        }
    }

    // Keeps its parameters; there are no clips.
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object value) && (bool)value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Sprite : Object
    {
        public Rect rect { get; internal set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        // Finds a PNG of that name in the Resources folder beside the program, else null.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Only Sprite loads here, from a PNG file; any other type gives null, unlike Unity,
            // which loads assets of any type from Resources.
            if (typeof(T) != typeof(Sprite) || !File.Exists(file))
                return null;
            if (!sprites.ContainsKey(path))
            {
                byte[] png = File.ReadAllBytes(file);
                // The PNG header holds width and height, big-endian, at bytes 16 and 20.
                int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
                int height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
                sprites[path] = new Sprite { name = path, rect = new Rect(0, 0, width, height) };
            }
            return sprites[path] as T;
        }
    }

    // Keeps its values in the file that GOAT_PLAYERPREFS names (PlayerPrefs.txt in the working
    // folder by default), one "key=value" a line; each change is written at once.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("GOAT_PLAYERPREFS") ?? "PlayerPrefs.txt"; }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                return values;
            }
        }

        // Reads the file again, as a new start of the program does.
        internal static void Reload()
        {
            values = null;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out string value) && int.TryParse(value, out int result) ? result : 0;
        }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result) ? result : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
            Save();
        }

        /// <summary>
        /// Unity keeps int and float entries apart, but here both are text, so GetInt on a saved
        /// float gives 0 only because int.TryParse fails on it.
        /// </summary>
        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
        public static int antiAliasing;
        public static int shadowCascades;
        public static float shadowDistance;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }
}
