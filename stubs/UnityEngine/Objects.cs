// Stand-in for Unity's scene objects and components: Object, GameObject, Component, Transform, renderers,
// meshes, colliders, rigidbody, particle system, camera, audio. No drawing and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, dying;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) => Engine.Destroy(o);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool active = true;
        public int layer;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // An object lives while it and all its parents are active.
        public bool activeInHierarchy => !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
        /// <summary>
        /// Here any string is compared as it stands, whereas Unity reports an error when the tag is
        /// not defined in the project.
        /// </summary>
        public bool CompareTag(string t) => tag == t;
        public void SendMessage(string method, object value) => Engine.Send(this, method, value);

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (var child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);

        // Self included; like the engine's default, inactive objects are left out.
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            void Walk(Transform t)
            {
                if (!t.gameObject.activeInHierarchy) return;
                found.AddRange(t.gameObject.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
                foreach (var child in t.children) Walk(child);
            }
            Walk(transform);
            return found.ToArray();
        }

        // Built-in components copy their own state; MonoBehaviour overrides this.
        internal virtual Component CloneTo(GameObject target)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = target;
            c.dying = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int startedFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        // A fresh instance keeps what its constructor gives; only public serialized fields are copied.
        internal override Component CloneTo(GameObject target)
        {
            // Apart from enabled, the copy keeps what its type's constructor gives, whereas
            // Unity's Instantiate copies the original's serialized field values.
            var c = (MonoBehaviour)Activator.CreateInstance(GetType());
            c.gameObject = target;
            c.enabled = enabled;
            return c;
        }
    }

    public class Transform : Component
    {
        Vector3 localPos, localScl = Vector3.one;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);

        // Setting the parent keeps the world position, rotation and scale.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                localScl = value is null ? s : Div(s, value.lossyScale);
            }
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentTransform is null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

        public Quaternion rotation
        {
            get => parentTransform is null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPos : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPos);
            set => localPos = parentTransform is null ? value : Div(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public void Rotate(float x, float y, float z) => localRot = localRot * Quaternion.Euler(x, y, z);

        internal override Component CloneTo(GameObject target)
        {
            var t = target.transform;
            t.localPos = localPos;
            t.localRot = localRot;
            t.localScl = localScl;
            return t;
        }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : Color.white;
        public void SetColor(string property, Color c) => colors[property] = c;
        internal Material Copy()
        {
            var m = new Material { color = color, mainTexture = mainTexture, mainTextureOffset = mainTextureOffset };
            foreach (var kv in colors) m.colors[kv.Key] = kv.Value;
            return m;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal bool visible;
        Material mat;
        /// <summary>
        /// The first read creates a plain white Material, and later reads return that same object.
        /// Unity's renderer.material instead copies the shared material into an instance for this
        /// renderer.
        /// </summary>
        public Material material { get => mat ??= new Material(); set => mat = value; }

        internal override Component CloneTo(GameObject target)
        {
            var r = (Renderer)base.CloneTo(target);
            r.visible = false;
            r.mat = mat?.Copy();
            return r;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time;
    }

    public class Mesh
    {
        Vector3[] verts = new Vector3[0];
        Vector2[] uvs = new Vector2[0];
        int[] tris = new int[0];
        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])uvs.Clone(); set => uvs = (Vector2[])value.Clone(); }
        public int[] triangles { get => (int[])tris.Clone(); set => tris = (int[])value.Clone(); }
        public void Clear() { verts = new Vector3[0]; uvs = new Vector2[0]; tris = new int[0]; }
        internal Mesh Copy() => new Mesh { verts = verts, uvs = uvs, tris = tris };
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;

        internal override Component CloneTo(GameObject target)
        {
            var f = (MeshFilter)base.CloneTo(target);
            f.mesh = mesh?.Copy();
            return f;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal virtual (Vector3 min, Vector3 max) Bounds()
        {
            var c = transform.position + Vector3.Scale(transform.lossyScale, center);
            return (c, c);
        }

        internal bool Usable => enabled && !destroyed && !dying && gameObject.activeInHierarchy;

        /// <summary>
        /// The ray is tested only against the axis-aligned box from Bounds: a sphere counts as its
        /// enclosing cube and rotation is ignored. Unity tests the collider's real shape.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!Usable) return false;
            var (min, max) = Bounds();
            float tMin = 0, tMax = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
                float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                if (Math.Abs(d) < 1e-7f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
                if (tMin > tMax) return false;
            }
            hitInfo = new RaycastHit { collider = this, distance = tMin, point = ray.origin + ray.direction * tMin };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            var s = transform.lossyScale;
            var c = transform.position + Vector3.Scale(s, center);
            var e = Vector3.Scale(s, size) * 0.5f;
            e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            return (c - e, c + e);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            var s = transform.lossyScale;
            var c = transform.position + Vector3.Scale(s, center);
            var r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            var e = new Vector3(r, r, r);
            return (c - e, c + e);
        }
    }

    public enum ForceMode { Force }
    public enum CollisionDetectionMode { Discrete }

    // Keeps the values the scripts give it; nothing is simulated.
    public class Rigidbody : Component
    {
        public bool detectCollisions = true, isKinematic, useGravity, sleeping;
        public CollisionDetectionMode collisionDetectionMode;
        public Vector3 force, torque;
        public void WakeUp() => sleeping = false;
        public void Sleep() => sleeping = true;
        /// <summary>
        /// The mode is ignored and the force is only summed into the public force field. Unity
        /// applies it to the body's motion in its physics step.
        /// </summary>
        public void AddRelativeForce(Vector3 f, ForceMode mode) => force += f;
        public void AddRelativeTorque(Vector3 t, ForceMode mode) => torque += t;
    }

    // Alive for its duration after it starts.
    public class ParticleSystem : Component
    {
        public float duration = 1;
        public Color startColor = Color.white;
        internal float startTime = Time.time;
        public bool IsAlive() => Time.time - startTime < duration;

        internal override Component CloneTo(GameObject target)
        {
            var p = (ParticleSystem)base.CloneTo(target);
            p.startTime = Time.time;
            return p;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;
        public float aspect => Screen.width / (float)Screen.height;
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// Both conversions assume an orthographic view along the world z axis. Camera rotation is
        /// ignored and z is only offset, whereas Unity uses the camera's full projection and
        /// rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) * Screen.width / 2, ((p.y - c.y) / orthographicSize + 1) * Screen.height / 2, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// These methods only set isPlaying and print a line, where Unity plays the clip. The tests
        /// search the output for these printed lines.
        /// </summary>
        public void Play() { isPlaying = true; Console.WriteLine("[music] play " + clip?.name); }
        public void Pause() { isPlaying = false; Console.WriteLine("[music] pause " + clip?.name); }
        public void Stop() { isPlaying = false; Console.WriteLine("[music] stop " + clip?.name); }
        public void PlayOneShot(AudioClip sound) { if (sound != null) Console.WriteLine("[sound] " + sound.name); }
    }
}
