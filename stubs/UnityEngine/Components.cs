// Stand-in for Unity's built-in components, which can't be had here: plain state that the scripts set
// and read (rendering, sound, particles, animation, 2D physics, the camera, UI images, the event system).
// Nothing is drawn, played or simulated; the host delivers physics and pointer events itself.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        /// <summary>A one-unit square at the object's position, stretched by its world scale.</summary>
        public Bounds bounds { get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip started, in order (Play adds clip, PlayOneShot its own).</summary>
        public readonly System.Collections.Generic.List<AudioClip> played = new System.Collections.Generic.List<AudioClip>();
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip shot) { played.Add(shot); }
    }

    public class Animator : Behaviour
    {
        public int rebinds;
        public void Rebind() { rebinds++; }
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;
        /// <summary>Forces applied since the body was made, summed; a force changes velocity as over one frame.</summary>
        public Vector2 appliedForce;
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            appliedForce += force;
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class PolygonCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class BoxCollider : Component { public bool enabled = true, isTrigger; }

    /// <summary>What OnCollisionEnter2D receives: the other side of the contact.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider2D collider { get { return gameObject.GetComponent<Collider2D>(); } }
        public Rigidbody2D rigidbody { get { return gameObject.GetComponent<Rigidbody2D>(); } }
    }

    public struct JointMotor2D
    {
        public float motorSpeed, maxMotorTorque;
    }
    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }
    public class WheelJoint2D : Joint2D
    {
        public JointMotor2D motor;
        public bool useMotor;
    }
    public class SpringJoint2D : Joint2D
    {
        public float distance = 1f, frequency;
    }

    /// <summary>
    /// An orthographic camera: orthographicSize world units from the view's centre to its top edge,
    /// with Screen.width by Screen.height pixels and (0, 0) at the bottom left. A screen point's z is
    /// its distance in front of the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.Objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera cam = go.GetComponent<Camera>();
                        if (cam && cam.enabled) return cam;
                    }
                return null;
            }
        }
        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>The host sets currentSelectedGameObject as a UI button click would.</summary>
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }
namespace EasyMobile { }
