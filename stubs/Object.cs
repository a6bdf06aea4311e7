// Stand-in for Unity's object model (Unity is not on these machines): scene objects, their
// components and the game's scripts, with the members that the scripts call. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal static bool Alive(Object o) => o is not null && !o.destroyed;

        // A removed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        // Reading a removed object is an error, as Unity's MissingReferenceException.
        internal T Checked<T>(T value) =>
            destroyed ? throw new InvalidOperationException($"The {GetType().Name} '{name}' has been destroyed but is still read.") : value;

        /// <summary>
        /// This is a shallow copy, so a list or array field of a copied script stays the same
        /// object in the original and the copy. Unity's Instantiate gives the copy its own
        /// serialized lists and arrays.
        /// </summary>
        internal virtual Object Copy() => (Object)MemberwiseClone();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Host.Instantiate(original, position, rotation);

        public static void Destroy(Object obj) => Host.Destroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag here, unlike Unity, which throws for a tag not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        readonly Transform ownTransform;
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => Checked(ownTransform);
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && !destroyed && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes, with no OnEnable or OnDisable sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = Checked(value);

        public T GetComponent<T>() => Checked(components).OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject { get => Checked(owner); internal set => owner = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so switching it sends no OnEnable or OnDisable, unlike Unity's
        /// enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Host.Message(GetType(), methodName).Invoke(this, null));

        internal override Object Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    // A child follows its parent's position, rotation and scale.
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                Vector3 scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
    }
}
