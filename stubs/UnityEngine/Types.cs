// Stand-in for the Unity engine: the value types, statics and components that the game's scripts
// use. Nothing is rendered, simulated or played: each keeps the state it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Turns about the up axis to the direction, then tilts to its height.
        internal static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = System.Math.Atan2(forward.x, forward.z) / 2;
            double pitch = System.Math.Atan2(-forward.y, System.Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            float sy = (float)System.Math.Sin(yaw), cy = (float)System.Math.Cos(yaw);
            float sp = (float)System.Math.Sin(pitch), cp = (float)System.Math.Cos(pitch);
            return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// Never returns max here, because NextDouble stays below 1; Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing in this stub; Unity's UnloadUnusedAssets frees unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    // Held in memory for the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public class AsyncOperation
    {
        internal readonly string sceneName;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }

        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }
    }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }

        internal Collision(GameObject other) { gameObject = other; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class Animation : Behaviour
    {
        string clip;
        public void CrossFade(string animation) { clip = animation; }
        /// <summary>
        /// Stays true for the last name given to CrossFade, since no clip ever ends here; in Unity,
        /// a clip that does not loop stops playing.
        /// </summary>
        public bool IsPlaying(string animation) { return clip == animation; }
    }

    // Walks straight to its destination at its speed, and stops within stoppingDistance of it.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 target;
        bool hasPath, stopped;

        public Vector3 destination
        {
            get { return target; }
            set { target = value; hasPath = true; }
        }

        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }
        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        internal override void Tick(float deltaTime)
        {
            float distance = remainingDistance;
            if (stopped || distance <= stoppingDistance)
            {
                return;
            }
            float step = speed * deltaTime;
            transform.position = step >= distance ? target : transform.position + (target - transform.position) * (step / distance);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class BoxCollider : Behaviour { }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    // There is no sound device: the source keeps what it was last told to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying turns true even with no clip and never turns false again; in Unity it turns
        /// false when a clip that does not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }
}
