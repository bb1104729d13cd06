// Stand-in for Unity's engine (UnityEngine), a host program that cannot be had here: Object, GameObject,
// Component, Behaviour and MonoBehaviour with the semantics the game's scripts rely on. The frame loop is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
            {
                return false;
            }
            return this == (other as Object);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // This gives only the name, unlike Unity, which adds the type in parentheses, as in
            // "Player (UnityEngine.GameObject)".
            return name;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;

        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public int layer;

        // As in Unity, a RectTransform among the types takes the place of the Transform.
        public GameObject(string name, params Type[] components)
        {
            m_Name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.m_GameObject = this;
            m_Components.Add(transform);
            Engine.Created(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            // Only activation is reported to Engine here, while Unity also calls OnDisable on the
            // object's scripts when it is deactivated.
            if (value)
            {
                Engine.Activated(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            Engine.Added(component);
            return component;
        }

        // A base type finds a subclass, as in Unity.
        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T found && !component.m_Destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component) && !component.m_Destroyed)
                {
                    return component;
                }
            }
            return null;
        }

        public Component[] GetComponents()
        {
            return m_Components.ToArray();
        }

        // Calls the method on every script of this object, whatever its access; not sent to inactive objects.
        public void SendMessage(string methodName, object value = null)
        {
            if (m_Destroyed || !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in m_Components.ToArray())
            {
                if (!(component is MonoBehaviour))
                {
                    continue;
                }
                MethodInfo method = FindMethod(component.GetType(), methodName);
                // A script without the method is skipped silently, whereas Unity's default
                // SendMessageOptions.RequireReceiver logs an error when no script receives the
                // message.
                if (method != null)
                {
                    object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                    Engine.Call(() => method.Invoke(component, args));
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && method.GetParameters().Length <= 1)
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        // A path "a/b/c" from a root object, or else the first active object of that name.
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject root in Engine.Roots())
            {
                if (root.name == parts[0])
                {
                    Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (found != null && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
            }
            if (parts.Length == 1)
            {
                foreach (GameObject go in Engine.AllObjects())
                {
                    if (go.name == name && go.activeInHierarchy)
                    {
                        return go;
                    }
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return m_GameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so assigning it runs no code, while in Unity enabled is a
        /// property whose setter calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal Action m_Update;

        // Calls the method by name after time seconds of frames.
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
