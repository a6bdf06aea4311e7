// Stand-in for the rest of what the game's scripts call of Unity (Unity is not on these machines):
// time, animation parameters, sound, renderers, particles, the camera and saved settings. Nothing
// is drawn or played; each part keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime => Host.frameStep * timeScale;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0f;

        internal override Object Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal bool seen;
    }

    // Plays from its first look until its duration has passed.
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        float? started;

        public bool isPlaying
        {
            get
            {
                started ??= Host.time;
                return Host.time - started < duration;
            }
        }
    }

    // Orthographic, looking along +z; its rotation is not used.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / (2f * orthographicSize * aspect) + 0.5f, d.y / (2f * orthographicSize) + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Application
    {
        public static void Quit() => Host.quitAsked = true;
    }

    // A scene load that the host completes over a few frames.
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal string scene;
    }
}
