// A stand-in for the Unity engine, not the engine: time, input, logging, physics, rendering and animation as the
// game's scripts use them; rendering and animation only hold what the scripts set, for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Host side: one frame, 1/60 s.</summary>
        public const float step = 1f / 60;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        /// <summary>Host side: the buttons held this frame, with their axis values.</summary>
        public static readonly Dictionary<string, float> held = new Dictionary<string, float>();
        internal static HashSet<string> last = new HashSet<string>();

        public static bool GetButton(string buttonName) => held.ContainsKey(buttonName);
        public static bool GetButtonDown(string buttonName) => held.ContainsKey(buttonName) && !last.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.ContainsKey(buttonName) && last.Contains(buttonName);
        public static float GetAxis(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        /// <summary>Host side: the box it fills around its object's position.</summary>
        public Vector2 size = new Vector2(1, 1);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host side: the clip it plays, and the state that Play set.</summary>
        public AnimationClip clip;
        public string state;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo { clip = clip } };
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
    }
}
