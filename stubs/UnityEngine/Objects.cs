// A stand-in for the Unity engine, not Unity itself: objects, components and scripts, with the
// members that src/ calls and what a host needs to build a level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones a template into the level: new components made through their constructors, with
        /// their public fields copied.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in original.components)
            {
                var copy = Engine.Make(component.GetType());
                foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(copy, field.GetValue(component));
                clone.Add(copy);
            }
            Engine.Log($"instantiated {clone.name} at {position}");
            Engine.Place(clone);
            return clone;
        }

        /// <summary>
        /// Removes a game object from the level at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj as GameObject);
    }

    /// <summary>
    /// An object of the level once Engine.Place puts it there; a template until then.
    /// </summary>
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)Engine.Make(typeof(T));
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        internal IEnumerable<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls the parameterless method of that name on each script of the object, enabled or not.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var script in Scripts().ToList()) received |= Engine.Call(script, methodName);
            if (!received) Engine.Log($"error: SendMessage {methodName} has no receiver on {name}");
        }

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    }

    public class Transform
    {
        Quaternion turn = new Quaternion(0, 0, 0, 1);

        public Vector3 position { get; set; }

        /// <summary>
        /// Normalized when assigned, so a rotation written component by component stays a rotation.
        /// </summary>
        public Quaternion rotation { get => turn; set => turn = value.normalized; }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
