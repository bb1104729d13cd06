// Stand-in for Unity's built-in components and assets (UnityEngine), plain: they keep the state the scripts set
// and read. There is no physics (trigger messages are delivered by the host), no sound and no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
        }
    }

    // Keeps its parameters and reads them back; it plays no clip, so animation events come from the host.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        public float speed = 1f;

        public void SetTrigger(string name)
        {
            m_Parameters[name] = true;
        }

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return m_Parameters.TryGetValue(name, out object value) && value is bool b && b;
        }

        public void SetInteger(string name, int value)
        {
            m_Parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            return m_Parameters.TryGetValue(name, out object value) && value is int i ? i : 0;
        }

        public void SetFloat(string name, float value)
        {
            m_Parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return m_Parameters.TryGetValue(name, out object value) && value is float f ? f : 0f;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;

        // Moves the object by the velocity times deltaTime on the ground plane.
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material m_Material;

        // Each renderer has a material of its own, as Renderer.material gives in Unity.
        public Material material
        {
            get { return m_Material ?? (m_Material = new Material()); }
            set { m_Material = value; }
        }
    }

    public class Camera : Behaviour
    {
        // The first active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.AllObjects())
                {
                    if (go.CompareTag("MainCamera") && go.activeInHierarchy && go.GetComponent<Camera>() != null)
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }
}
