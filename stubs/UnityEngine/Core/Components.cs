// Stands in for Unity's built-in components and assets (camera, renderers, lights, colliders,
// physics, animation, particles, audio, canvas group) and art assets (Sprite, Texture2D, Material).
// Nothing is drawn or heard: the components keep the state that scripts set and read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color { get => colors.TryGetValue("_Color", out var c) ? c : Color.white; set => colors["_Color"] = value; }
        public Texture mainTexture { get; set; }
        public void SetColor(string name, Color value) => colors[name] = value;
        public void EnableKeyword(string keyword) { }
    }
    public class AudioClip : Object
    {
        public float length => 0;
    }
    public class Graphics { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }
    public enum DepthTextureMode { None, Depth }

    public class Camera : Behaviour
    {
        static Camera first;
        // The first enabled camera tagged MainCamera, as in Unity.
        public static Camera main
        {
            get
            {
                if (first != null && first.isActiveAndEnabled && first.gameObject.CompareTag("MainCamera")) return first;
                return first = Player.AllObjects(false).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled && c.gameObject.CompareTag("MainCamera"));
            }
        }
        public DepthTextureMode depthTextureMode { get; set; }
        // Nothing is rendered: points keep their x and y (a flat screen at z = 0).
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, pos.y, transform.position.z), transform.forward);
    }

    public class Renderer : Component
    {
        Material mat = new Material();
        public bool enabled { get; set; } = true;
        public Material material { get => mat; set => mat = value; }

    }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        public void SetPositions(Vector3[] positions) { }
    }
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }

    // ---- physics: there is no physics scene, so overlaps and the layer-masked ray with no hit answer
    // nothing; the ray with a hit and a distance only (RayManager's) hits what shows under its screen
    // point: the nearest enabled collider within half a unit of it (one unit across), not on the UI
    // layer (5: what UI cameras draw elsewhere on the screen); the layer-masked ray with a hit (a
    // shot's) goes through the world ----
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider { }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }
    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
    }
    public static class Physics
    {
        public static bool Raycast(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => false;
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            var cam = Camera.main;
            float Off(Collider c) { var p = cam.WorldToScreenPoint(c.transform.position); return new Vector3(p.x - ray.origin.x, p.y - ray.origin.y, 0).magnitude; }
            var hit = cam == null ? null : Player.AllObjects(false).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled && c.gameObject.layer != 5 && Off(c) <= 0.5f).OrderBy(Off).FirstOrDefault();
            hitInfo = new RaycastHit { collider = hit, point = hit == null ? default : hit.transform.position };
            return hit != null;
        }
        // A ray in the world (a shot's): the nearest enabled collider in the mask within half a unit of its first maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            float Off(Collider c) { var d = c.transform.position - ray.origin; return (d - ray.direction * Math.Clamp(Vector3.Dot(d, ray.direction), 0, maxDistance)).magnitude; }
            var hit = Player.AllObjects(false).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && Off(c) <= 0.5f)
                .OrderBy(c => Vector3.Distance(c.transform.position, ray.origin)).FirstOrDefault();
            hitInfo = new RaycastHit { collider = hit, point = hit == null ? default : hit.transform.position };
            return hit != null;
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => new Collider[0];
    }

    // ---- animation: the animator keeps its parameters and the state that Play/CrossFade set;
    // normalizedTime counts one second per unit from the last trigger, Play or changed integer. What
    // a clip holds is the scene's art, so host/ declares it (Animator.Clip): the state that plays it,
    // its length and the event methods it calls; the animator plays that clip at its pace times speed
    // and calls each event as SendMessage does. No blending, no curves. ----
    public class AnimationClip : Object
    {
        public float length { get; internal set; } = 1;
        internal readonly List<(float at, string method, string arg)> events = new List<(float, string, string)>();
    }
    // The clips by the state that plays them ("" is the state an animator starts in); shared by copies.
    public class RuntimeAnimatorController : Object
    {
        internal readonly Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
        public AnimationClip[] animationClips => states.Values.ToArray();
    }
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }
    public class Animator : Behaviour
    {
        static readonly List<Animator> all = new List<Animator>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = "";
        float since, clipTime;
        int starts;
        public Animator() => all.Add(this);
        public float speed { get; set; } = 1;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        // A changed value starts a transition: the state's clock restarts, as on a trigger.
        public void SetInteger(string name, int value)
        {
            if (!(parameters.TryGetValue(name, out var v) && v is int i && i == value)) since = Time.time;
            parameters[name] = value;
        }
        public void SetFloat(string name, float value) => parameters[name] = value;
        // A trigger starts a transition: the current state restarts its one-second clock; a trigger
        // that names a declared state starts that state's clip.
        public void SetTrigger(string name)
        {
            parameters[name] = true; since = Time.time;
            if (runtimeAnimatorController.states.ContainsKey(name)) Enter(name);
        }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { Enter(stateName); since = Time.time - normalizedTime; }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1) => Play(stateName, layer);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = (Time.time - since) * speed };

        // For host/: in `state` the clip `clip`, `length` seconds long, calls `method` (with `arg` where
        // the method takes a string) at `at` seconds. Returns this, to declare more.
        public Animator Clip(string state, string clip, float length, float at, string method, string arg = null)
        {
            if (!runtimeAnimatorController.states.TryGetValue(state, out var c))
                runtimeAnimatorController.states[state] = c = new AnimationClip { name = clip, length = length };
            c.events.Add((at, method, arg));
            return this;
        }
        void Enter(string name) { state = name; clipTime = 0; starts++; }
        // Each frame after Update: the start state's clip loops, any other plays once and then the start state again.
        internal static void Tick()
        {
            all.RemoveAll(a => a.destroyed);
            foreach (var a in all.ToArray())
                if (a.isActiveAndEnabled && a.speed > 0) a.Advance(Time.deltaTime * a.speed);
        }
        void Advance(float dt)
        {
            while (dt > 0 && runtimeAnimatorController.states.TryGetValue(state, out var clip))
            {
                float from = clipTime, step = Math.Min(dt, clip.length - clipTime);
                int run = starts;
                clipTime += step; dt -= step;
                foreach (var (at, method, arg) in clip.events)
                    if (from <= at && at < clipTime && isActiveAndEnabled)
                    {
                        Player.SendMessage(gameObject, method, arg);
                        if (run != starts) return;      // the event started another state
                    }
                if (clipTime < clip.length) return;
                clipTime = 0;
                state = "";
            }
        }
    }
    public class AnimationCurve { }

    // ---- particles and audio: nothing plays ----
    public class ParticleSystem : Component
    {
        public void Play() { }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        // No sound device: a clip "plays" for its length, which is zero.
        public bool isPlaying => false;
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }
}
