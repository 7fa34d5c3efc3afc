// Stand-in for the Unity engine's components that the game's scripts read or set (Transform,
// physics, camera, renderers, animation, audio, particles): only the called members, doing the
// engine's part that the scripts rely on. Raycasts hit the box of a collider's object: its world
// position and scale. A camera maps screen point (x, y) to the point (x, y) of its own plane and
// casts along its forward: a plain orthographic mapping.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                if (value == parentT) return;
                Vector3 p = position; Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = p; rotation = r;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        internal Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition);
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale, p = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d);
        }
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class RectTransform : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }

    /// <summary>What the engine hands OnCollisionEnter and OnCollisionExit.</summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public Transform transform => collider.transform;
    }

    /// <summary>What the engine hands OnControllerColliderHit.</summary>
    public class ControllerColliderHit
    {
        public ControllerColliderHit(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
            Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        /// <summary>
        /// The nearest enabled collider of an active object along the ray; as in the engine, a
        /// collider that holds the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
            foreach (Collider c in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
            {
                if (!c.enabled) continue;
                Vector3 p = c.transform.position, s = c.transform.lossyScale;
                float[] mid = { p.x, p.y, p.z }, half = { System.Math.Abs(s.x) / 2, System.Math.Abs(s.y) / 2, System.Math.Abs(s.z) / 2 };
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float lo = mid[i] - half[i], hi = mid[i] + half[i];
                    if (v[i] == 0) { if (o[i] < lo || o[i] > hi) far = -1; continue; }
                    float t1 = (lo - o[i]) / v[i], t2 = (hi - o[i]) / v[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near > 0 && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            Host.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.forward);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material : Object { }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class MeshRenderer : Renderer
    {
        public Material material;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AnimationState
    {
        public float length;
    }

    /// <summary>Clips are named by the host, with the length it gives them through anim["clip"].</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        string playing;
        public AnimationState this[string name] => clips.TryGetValue(name, out AnimationState s) ? s : clips[name] = new AnimationState();
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) => playing = animation;
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }
    public class AudioListener : Behaviour { }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class Button : Behaviour { }
    public class Slider : Behaviour
    {
        public float value;
    }
}
