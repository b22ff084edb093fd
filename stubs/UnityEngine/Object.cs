// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the hierarchy, active state, component lookup and Instantiate the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Only a null reference converts to false in this stub; in Unity an object that has been
        /// destroyed converts to false as well.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }

        /// <summary>
        /// Clones the whole GameObject of a prefab, children and field values included, into the
        /// scene; a Component original gives back the clone's component of the same place.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = source.CloneTree(null);
            copy.name = source.name + "(Clone)";
            if (original is GameObject)
            {
                return copy;
            }
            return copy.components[source.components.IndexOf((Component)original)];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also sends OnEnable or OnDisable to the scripts
            // whose active state this switches.
            active = value;
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            // As the editor serializes a script's public strings: empty, never null.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(string)))
            {
                f.SetValue(c, f.GetValue(c) ?? string.Empty);
            }
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.children)
            {
                foreach (GameObject g in child.gameObject.SelfAndDescendants(includeInactive))
                {
                    yield return g;
                }
            }
        }

        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.parent = parent;
            foreach (Component c in components.Skip(1))
            {
                Component added = copy.AddComponent(c.GetType());
                added.CopyFrom(c);
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.CloneTree(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Animation animation
        {
            get { return gameObject.animation; }
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return gameObject.components.Where(type.IsInstanceOfType).ToArray();
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentsInChildren(type).FirstOrDefault();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return InChildren(type, false).ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        private IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            return gameObject.SelfAndDescendants(includeInactive).SelectMany(g => g.components).Where(type.IsInstanceOfType);
        }

        /// <summary>
        /// What Unity serializes: every field of engine components, the public fields of scripts.
        /// Arrays are copied so a clone never shares one with its prefab.
        /// </summary>
        internal virtual void CopyFrom(Component source)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Component).Assembly;
                if (t == typeof(MonoBehaviour))
                {
                    continue;
                }
                // Scripts give only their public fields, of any type; Unity also copies private
                // fields marked SerializeField and leaves out public fields of types it cannot
                // serialize.
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (engineType ? BindingFlags.NonPublic : 0);
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    object value = f.GetValue(source);
                    Array array = value as Array;
                    // A reference to an object inside the prefab still points there in the clone,
                    // where Unity remaps it to the clone's own object; and only arrays are cloned,
                    // so a List stays shared with the source, which Unity would copy.
                    f.SetValue(this, array != null ? array.Clone() : value);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine to its first yield at once; the engine steps it on later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            if (routine.MoveNext())
            {
                coroutines.Add(c);
            }
            return c;
        }
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }

    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            // The local position and rotation are kept, so the world position follows the new
            // parent; Unity's parent setter keeps the world position and changes the local values
            // instead.
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>
        /// Self moves along the object's own rotated axes, World along the scene's.
        /// </summary>
        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Vector3 move = new Vector3(x, y, z);
            position = position + (relativeTo == Space.Self ? rotation * move : move);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        internal override void CopyFrom(Component source)
        {
        }
    }
}
