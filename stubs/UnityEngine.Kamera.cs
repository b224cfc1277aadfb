// Stand-in for the Unity engine (UnityEngine) camera, physics and input: orthographic Camera, Physics.Raycast on BoxColliders, Input, Screen, Time; not Unity's code, written from the scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Orthographic, looks along +z from its transform position; rotation is not used.
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Starts true here, while a newly added Unity camera is in perspective mode.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public float nearClipPlane { get; set; } = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (var o in Domacin.objekti)
                    if (o.tag == "MainCamera" && o.activeInHierarchy)
                        foreach (var c in o.komponente) if (c is Camera k && !k.unisten && k.enabled) return k;
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                var kamere = new System.Collections.Generic.List<Camera>();
                foreach (var o in Domacin.objekti)
                    if (o.activeInHierarchy)
                        foreach (var c in o.komponente) if (c is Camera k && !k.unisten && k.enabled) kamere.Add(k);
                return kamere.ToArray();
            }
        }

        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public float aspect { get { var p = pixelRect; return p.width / p.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var p = pixelRect; var c = transform.position;
            return new Vector3(c.x + ((s.x - p.x) / p.width * 2 - 1) * orthographicSize * aspect,
                               c.y + ((s.y - p.y) / p.height * 2 - 1) * orthographicSize,
                               c.z + s.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var p = pixelRect; var c = transform.position;
            return new Vector3(p.x + ((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * p.width,
                               p.y + ((w.y - c.y) / orthographicSize + 1) / 2 * p.height,
                               w.z - c.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v)
        {
            var p = pixelRect;
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }
        public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), Vector3.forward);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity);

        // Each enabled BoxCollider on an active object: the ray in the box's local space, slab test, nearest by world distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float najblize = float.PositiveInfinity;
            foreach (var o in Domacin.objekti)
            {
                if (!o.activeInHierarchy) continue;
                foreach (var c in o.komponente)
                {
                    if (!(c is BoxCollider b) || b.unisten || !b.enabled) continue;
                    var t = o.transform;
                    var p = t.InverseTransformPoint(ray.origin);
                    var d = t.InverseTransformVector(ray.direction);
                    var min = b.center - b.size / 2; var max = b.center + b.size / 2;
                    double od = double.NegativeInfinity, doo = double.PositiveInfinity;
                    if (!Ploca(p.x, d.x, min.x, max.x, ref od, ref doo) || !Ploca(p.y, d.y, min.y, max.y, ref od, ref doo)
                        || !Ploca(p.z, d.z, min.z, max.z, ref od, ref doo)) continue;
                    if (od < 0 || od > maxDistance || od >= najblize) continue;
                    najblize = (float)od;
                    // Only the collider is recorded; unlike Unity, the hit carries no point,
                    // normal or distance.
                    hitInfo = new RaycastHit { collider = b };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Ploca(double p, double d, double min, double max, ref double od, ref double doo)
        {
            if (Math.Abs(d) < 1e-12) return p >= min - 1e-6 && p <= max + 1e-6;
            double t1 = (min - p) / d, t2 = (max - p) / d;
            od = Math.Max(od, Math.Min(t1, t2));
            doo = Math.Min(doo, Math.Max(t1, t2));
            return od <= doo + 1e-6;
        }
    }

    /// <summary>
    /// Only three phases here; Unity also has Stationary and Canceled.
    /// </summary>
    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    // The host sets the frame's touches and keys (Domacin.Dodiri, Domacin.Taster); the mouse follows touch 0.
    public static class Input
    {
        internal static Touch[] dodiri = new Touch[0];
        internal static readonly HashSet<KeyCode> tasteri = new HashSet<KeyCode>();
        internal static Vector3 mis;
        internal static void Ocisti() { dodiri = new Touch[0]; tasteri.Clear(); }

        public static Vector3 mousePosition => mis;
        public static bool GetMouseButtonDown(int button) => Faza(button, TouchPhase.Began);
        public static bool GetMouseButtonUp(int button) => Faza(button, TouchPhase.Ended);
        static bool Faza(int button, TouchPhase f) => button == 0 && dodiri.Length > 0 && dodiri[0].phase == f;

        public static int touchCount => dodiri.Length;
        public static Touch GetTouch(int index) => dodiri[index];

        public static bool GetKey(KeyCode key) => tasteri.Contains(key);
        /// <summary>
        /// Same test as GetKey here, so it is true on every frame the host reports the key; Unity's
        /// GetKeyUp is true only on the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => tasteri.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here with fixed defaults; Unity's Screen.width and Screen.height are read-only
        /// and report the actual window.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Time
    {
        public static float time => (float)Domacin.vreme;
        public static float deltaTime => Domacin.Korak * timeScale;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => Domacin.frejm;
    }
}
