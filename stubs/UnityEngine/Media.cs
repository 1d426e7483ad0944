// A stand-in for the Unity engine, not Unity itself: sound, animation and bodies. Clips and
// animations are named placeholders that write a line to the log when played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Log($"played {clip.name} on {gameObject.name}");
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

        public void Play(string animation) => Engine.Log($"animation {animation} played on {gameObject.name}");
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    /// <summary>
    /// A body of mass 1 under gravity, moved by Engine.Frame.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // With a mass of 1, Force acts as Acceleration does, and Impulse as VelocityChange.
            velocity = velocity + (mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Engine.FrameTime : force);
        }
    }
}
