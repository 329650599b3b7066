// Stand-in for the Unity engine: scene objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes, unlike Unity, where activating or deactivating runs OnEnable or
        /// OnDisable at once.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Awake comes only at the next Engine.Step, unlike Unity, which runs it inside
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the named method, private too, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method no behaviour has is skipped silently, unlike Unity, whose SendMessage by
            // default logs an error.
            foreach (var behaviour in GetComponents<MonoBehaviour>())
                Engine.Call(behaviour, methodName, value);
        }

        /// <summary>Finds only objects that are active in the hierarchy.</summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public override string ToString() => gameObject.name + " (" + GetType().FullName + ")";
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// A child's position is its parent's plus its local one; rotation and scale are not inherited.
    /// Euler angles are in degrees and turn a direction about z, then x, then y.
    /// </summary>
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Gives the local angles as set, unlike Unity, which returns world rotation wrapped to
        /// 0..360.
        /// </summary>
        public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform root => parent == null ? this : parent.root;

        public Transform GetChild(int index) => children[index];

        public Vector3 up => TransformDirection(Vector3.up);

        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;

        public Vector3 TransformDirection(Vector3 v)
        {
            double rad = Math.PI / 180;
            double cz = Math.Cos(eulerAngles.z * rad), sz = Math.Sin(eulerAngles.z * rad);
            double cx = Math.Cos(eulerAngles.x * rad), sx = Math.Sin(eulerAngles.x * rad);
            double cy = Math.Cos(eulerAngles.y * rad), sy = Math.Sin(eulerAngles.y * rad);
            double x = v.x * cz - v.y * sz, y = v.x * sz + v.y * cz, z = v.z;
            (y, z) = (y * cx - z * sx, y * sx + z * cx);
            (x, z) = (x * cy + z * sy, z * cy - x * sy);
            return new Vector3((float)x, (float)y, (float)z);
        }

        /// <summary>Turns to face the point: sets yaw and pitch, and no roll.</summary>
        public void LookAt(Vector3 point)
        {
            var d = point - position;
            double deg = 180 / Math.PI;
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0);
        }
    }
}
