// Stand-in for the Unity engine (no registry serves it): objects, components and the scene's
// hierarchy, only as far as src/ and its host use them, after Unity's documented behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object equals null and is false, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Removes a GameObject at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is ever scheduled here. Passing a component does nothing, unlike
            // Unity, which removes that component.
            if (obj is GameObject g)
            {
                Host.destroys.Add((g, Host.time + t));
            }
        }

        /// <summary>
        /// A component passed here throws an invalid cast, unlike Unity, which keeps the
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Host.objects)
            {
                if (g.activeInHierarchy && g.TryGetComponent(out T found))
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Copies the object, its components with their field values and its children into
        /// the scene; references inside the copied hierarchy point at the copies.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, copies);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object o in copies.Values)
            {
                if (o is MonoBehaviour b)
                {
                    Host.Awake(b);
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // Every copied child also gets "(Clone)" added to its name, unlike Unity, which adds
            // it only to the root copy.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    copies[c] = copy.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in original.transform)
            {
                Copy(child.gameObject, copies).transform.Link(copy.transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    f.SetValue(to, value is Object o && copies.TryGetValue(o, out Object copied) ? copied : value);
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        /// <summary>A new GameObject is in the scene; Host.Prefab makes one that is not.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            // A script added here gets no Awake until the next Host.Frame, unlike Unity, which
            // calls Awake at once when the object is active.
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            TryGetComponent(out T component);
            return component;
        }

        public bool TryGetComponent<T>(out T component)
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    component = found;
                    return true;
                }
            }
            component = default;
            return false;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// A tag that no object carries gives null. Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.Find(g => g.activeInHierarchy && g.CompareTag(tag));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield, then once a frame after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Step())
            {
                Host.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;

        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            resumeAt = Host.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            frame = Host.frameCount;
            return true;
        }
    }

    /// <summary>Waits in scaled game time: while Time.timeScale is 0 it never ends.</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Position and rotation, relative to the parent; scale is not kept.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Link(value);
                position = p;
                rotation = r;
            }
        }

        internal void Link(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition;
            set => localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value;
        }

        public Quaternion rotation
        {
            get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
            set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public sealed class SerializeField : Attribute { }

    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    public sealed class ExecuteInEditMode : Attribute { }

    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute does nothing here: AddComponent never adds the required component, unlike
        /// Unity.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
