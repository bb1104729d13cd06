// Stand-in for the Unity engine's own part (not a Unity API): the world of objects and the frame loop, callable
// by a host and by tests. Awake when an object first becomes active, every pending Start before the first Update
// of its frame in creation order, Update on every active and enabled script, Invoke timers, then Destroy at the
// end of the frame. An exception thrown by a script is kept in Errors and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Pending
        {
            public MonoBehaviour Target;
            public string Method;
            public float Due;
        }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
        static readonly List<Object> s_ToDestroy = new List<Object>();
        static readonly List<Pending> s_Invokes = new List<Pending>();
        static bool s_Loading;
        static bool s_Cloning;
        static bool s_SceneRequested;

        // What scripts logged with Debug.Log or print, and every exception a script threw.
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<string> Errors = new List<string>();

        // What the host registered as the scene: it builds every object of it (SceneManager.LoadScene runs it again).
        public static Action Scene;

        // The file behind PlayerPrefs: the PLAYERPREFS_FILE environment variable, else PlayerPrefs.txt here.
        public static string PrefsPath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        public static IEnumerable<GameObject> AllObjects()
        {
            return s_Objects.ToArray();
        }

        public static IEnumerable<GameObject> Roots()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.transform.parent == null && !go.m_Destroyed)
                {
                    yield return go;
                }
            }
        }

        // Empties the world.
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component component in go.m_Components)
                {
                    component.m_Destroyed = true;
                }
            }
            s_Objects.Clear();
            s_Scripts.Clear();
            s_ToDestroy.Clear();
            s_Invokes.Clear();
            s_SceneRequested = false;
            // Time.time restarts at 0 on every Reset, and so on each scene load, while in Unity it
            // keeps counting from the start of the game.
            Time.time = 0;
            Input.Clear();
        }

        // Empties the world and builds the scene: every Awake once all of it stands, in creation order.
        public static void LoadScene()
        {
            Reset();
            s_Loading = true;
            try
            {
                Scene?.Invoke();
            }
            finally
            {
                s_Loading = false;
            }
            foreach (MonoBehaviour script in s_Scripts.ToArray())
            {
                if (!script.m_Awoken && !script.m_Destroyed && script.gameObject.activeInHierarchy)
                {
                    Awake(script);
                }
            }
        }

        internal static void RequestScene()
        {
            s_SceneRequested = true;
        }

        public static void PressKey(KeyCode key)
        {
            Input.Press(key);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.NextFrame();
            for (int i = 0; i < s_Scripts.Count; i++)
            {
                MonoBehaviour script = s_Scripts[i];
                if (!script.m_Started && script.m_Awoken && !script.m_Destroyed && script.isActiveAndEnabled)
                {
                    script.m_Started = true;
                    CallByName(script, "Start");
                }
            }
            foreach (MonoBehaviour script in s_Scripts.ToArray())
            {
                if (script.m_Update != null && script.m_Started && !script.m_Destroyed && script.isActiveAndEnabled)
                {
                    Call(script.m_Update);
                }
            }
            RunInvokes();
            FlushDestroy();
            if (s_SceneRequested)
            {
                LoadScene();
            }
        }

        // Runs a script's code; what it throws is kept and the frame goes on.
        public static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Errors.Add(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        static void CallByName(MonoBehaviour script, string methodName)
        {
            MethodInfo method = GameObject.FindMethod(script.GetType(), methodName);
            if (method != null && method.GetParameters().Length == 0)
            {
                Call(() => method.Invoke(script, null));
            }
        }

        internal static void Created(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static void Added(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script == null)
            {
                return;
            }
            MethodInfo update = GameObject.FindMethod(script.GetType(), "Update");
            if (update != null && update.GetParameters().Length == 0)
            {
                script.m_Update = (Action)update.CreateDelegate(typeof(Action), script);
            }
            s_Scripts.Add(script);
            if (!s_Loading && !s_Cloning && script.gameObject.activeInHierarchy)
            {
                Awake(script);
            }
        }

        internal static void Activated(GameObject go)
        {
            if (!s_Loading && !s_Cloning && go.activeInHierarchy)
            {
                AwakeTree(go);
            }
        }

        internal static void Reparented(GameObject go)
        {
            Activated(go);
        }

        static void AwakeTree(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                if (component is MonoBehaviour script && !script.m_Awoken)
                {
                    Awake(script);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    AwakeTree(child.gameObject);
                }
            }
        }

        /// <summary>
        /// Only Awake is sent here; this stub never calls OnEnable, which Unity sends right after
        /// Awake to an active, enabled script.
        /// </summary>
        static void Awake(MonoBehaviour script)
        {
            script.m_Awoken = true;
            CallByName(script, "Awake");
        }

        internal static void Invoke(MonoBehaviour script, string methodName, float time)
        {
            s_Invokes.Add(new Pending { Target = script, Method = methodName, Due = Time.time + time });
        }

        static void RunInvokes()
        {
            List<Pending> due = s_Invokes.FindAll(p => p.Due <= Time.time + 0.0001f);
            due.Sort((a, b) => a.Due.CompareTo(b.Due));
            foreach (Pending pending in due)
            {
                s_Invokes.Remove(pending);
                if (!pending.Target.m_Destroyed)
                {
                    CallByName(pending.Target, pending.Method);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !s_ToDestroy.Contains(obj))
            {
                s_ToDestroy.Add(obj);
            }
        }

        /// <summary>
        /// Neither here nor in Reset do destroyed scripts receive OnDisable or OnDestroy, which
        /// Unity sends them.
        /// </summary>
        static void FlushDestroy()
        {
            if (s_ToDestroy.Count == 0)
            {
                return;
            }
            foreach (Object obj in s_ToDestroy.ToArray())
            {
                if (obj is GameObject go)
                {
                    if (go.transform.m_Parent != null)
                    {
                        go.transform.m_Parent.m_Children.Remove(go.transform);
                    }
                    MarkDestroyed(go);
                }
                else if (obj is Component component && !(obj is Transform))
                {
                    // The branch condition leaves out Transform, so a Transform passed to Destroy
                    // is skipped silently, whereas Unity logs an error that it can't be destroyed.
                    component.m_Destroyed = true;
                    component.gameObject.m_Components.Remove(component);
                }
            }
            s_ToDestroy.Clear();
            s_Objects.RemoveAll(go => go.m_Destroyed);
            s_Scripts.RemoveAll(script => script.m_Destroyed);
            s_Invokes.RemoveAll(p => p.Target.m_Destroyed);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component component in go.m_Components)
            {
                component.m_Destroyed = true;
            }
            foreach (Transform child in go.transform.m_Children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        // Instantiate: copies the object with all its children. Each script's public fields are copied as Unity
        // copies them; a field that points into the copied hierarchy points to the copy's counterpart, and lists
        // and arrays are new. Awake runs at once on an active copy.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy;
            s_Cloning = true;
            try
            {
                copy = CopyTree(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform))
                    {
                        CopyFields(pair.Key, pair.Value, map);
                    }
                }
                copy.transform.position = position ?? source.transform.position;
                copy.transform.rotation = rotation ?? source.transform.rotation;
            }
            finally
            {
                s_Cloning = false;
            }
            Activated(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            Type[] types = source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes;
            GameObject go = new GameObject(source.name, types);
            go.tag = source.tag;
            go.layer = source.layer;
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.transform.m_LocalPosition = source.transform.m_LocalPosition;
            go.transform.m_LocalRotation = source.transform.m_LocalRotation;
            go.transform.m_LocalScale = source.transform.m_LocalScale;
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component component in source.m_Components)
            {
                if (!(component is Transform) && !component.m_Destroyed)
                {
                    map[component] = go.AddComponent(component.GetType());
                }
            }
            foreach (Transform child in source.transform.m_Children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
            {
                // Only public fields are copied; Unity also copies private fields marked
                // SerializeField.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(source);
                    if (!field.IsInitOnly && Serializable(value))
                    {
                        field.SetValue(target, Remap(value, map));
                    }
                }
            }
        }

        // What Unity serializes: values, strings, Unity objects, and arrays and lists of them.
        static bool Serializable(object value)
        {
            // An instance of a class marked Serializable fails this test and is not copied,
            // whereas Unity copies it field by field.
            return value == null || value is string || value is Object || value.GetType().IsValueType
                || value is Array || (value is IList && value.GetType().IsGenericType);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
            {
                return obj != null && map.TryGetValue(obj, out Object mapped) ? mapped : value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && !(value is string))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }
}
