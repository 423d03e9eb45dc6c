// Stand-in for Unity's engine: cameras (screen/world mapping), colliders, renderers, particle systems and audio sources.
// Nothing is drawn, hit, simulated or heard: these components keep the state the game sets and reads.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f;

        // Pixels per world unit at a camera-space depth.
        float Scale(float depth) => orthographic ? Screen.height / (2f * orthographicSize)
            : Screen.height / (2f * Math.Max(depth, 1e-5f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad));

        /// <summary>Pixels from the bottom left of the screen; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float s = Scale(l.z);
            return new Vector3(Screen.width * 0.5f + l.x * s, Screen.height * 0.5f + l.y * s, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float s = Scale(p.z);
            var l = new Vector3((p.x - Screen.width * 0.5f) / s, (p.y - Screen.height * 0.5f) / s, p.z);
            return transform.position + transform.rotation * l;
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1f)) - transform.position);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public class Renderer : Component
    {
        public Material material;
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Keeps whether its clip plays; Play resumes a paused source, and without a clip plays nothing, as in Unity.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
    }

    /// <summary>State only: nothing is emitted. Play and Stop also reach the systems below, as in Unity.</summary>
    public class ParticleSystem : Component
    {
        public bool loop = true, emissionEnabled = true;
        public float duration = 5f, startDelay, startLifetime = 5f, emissionRate = 10f;
        bool playing;
        public bool isPlaying => playing;
        public void Play() { foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
        public void Stop() { foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get => ps.emissionEnabled; set => ps.emissionEnabled = value; }
            public MinMaxCurve rate { get => new MinMaxCurve(ps.emissionRate); set => ps.emissionRate = value.constantMax; }
        }

        public struct MinMaxCurve
        {
            public float constantMax;
            public MinMaxCurve(float constant) { constantMax = constant; }
        }
    }
}
