// Stand-in for the Unity engine, not the engine itself: the frame loop, scenes, mouse and the host's side of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>The host's side: what the engine does around the scripts. Scripts don't call it.</summary>
    public static class Engine
    {
        public const float frameLength = 0.02f;
        /// <summary>Scene builders by scene name, registered by the host.</summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static string loading;
        static List<Routine> routines = new List<Routine>();
        static int frame;
        static bool pressing, releasing;
        static GameObject pressed;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
            public int frame;
        }

        public static void Press(Vector2 point)
        {
            Input.mousePosition = point;
            pressing = true;
        }

        public static void Release() { releasing = true; }

        /// <summary>Takes an object out of the live scene, so it only serves as an original for Instantiate.</summary>
        public static GameObject Prefab(GameObject original)
        {
            scene.Remove(original);
            return original;
        }

        /// <summary>One frame: Awake, Start, mouse, Update, coroutines, then destroys and a scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.time = frame * frameLength;
            Time.deltaTime = frameLength;
            Input.down = pressing;
            pressing = false;
            foreach (Component c in Live()) if (!c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
            foreach (Component c in Live()) if (!c.started && Running(c)) { c.started = true; Call(c, "Start"); }
            Mouse();
            foreach (Component c in Live()) if (c.started && Running(c)) Call(c, "Update");
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && Time.time >= r.wakeAt && !Step(r)) routines.Remove(r);
            foreach (Object o in destroying) Remove(o);
            destroying.Clear();
            if (loading != null)
            {
                foreach (GameObject g in scene.ToArray()) Remove(g);
                routines.Clear();
                Action build = scenes[loading];
                loading = null;
                build();
            }
        }

        static Component[] Live() { return scene.SelectMany(g => g.components).ToArray(); }

        static bool Running(Component c) { return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy; }

        static void Mouse()
        {
            if (Input.down)
            {
                pressed = Physics2D.Raycast(Input.mousePosition, Vector2.zero, float.PositiveInfinity).transform?.gameObject;
                if (pressed) foreach (Component c in pressed.components.ToArray()) Call(c, "OnMouseDown");
            }
            if (!releasing) return;
            releasing = false;
            if (pressed) foreach (Component c in pressed.components.ToArray()) Call(c, "OnMouseUp");
            // The topmost raycast target under the pointer gets the click.
            Image target = Object.FindObjectsOfType<Image>().LastOrDefault(i => i.enabled && i.raycastTarget && ((RectTransform)i.transform).Holds(Input.mousePosition));
            if (target)
                foreach (IPointerClickHandler h in target.gameObject.components.OfType<IPointerClickHandler>().ToArray())
                    if (((Component)h).enabled) Guard(() => h.OnPointerClick(new PointerEventData()));
        }

        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(Component c, string message)
        {
            (Type, string) key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) Guard(() => m.Invoke(c, null));
        }

        /// <summary>A script's exception is printed and the frame goes on, as in the engine's console.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine("Exception: " + e.GetBaseException()); }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            bool more = false;
            Guard(() => more = r.body.MoveNext());
            if (!more) return false;
            r.wakeAt = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
            r.frame = frame;
            return true;
        }

        /// <summary>Coroutines stop when their object is deactivated or destroyed.</summary>
        internal static void StopRoutines() { routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy); }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform) Remove(child.gameObject);
                foreach (Component part in g.components) part.destroyed = true;
                g.transform.parent = null;
                scene.Remove(g);
            }
            StopRoutines();
        }

        internal static bool Inside(Vector2 center, Vector2 size, Vector2 point)
        {
            return Math.Abs(center.x - point.x) * 2 <= size.x && Math.Abs(center.y - point.y) * 2 <= size.y;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Advances by exactly 0.02 each frame, while Unity's time follows the real clock.
        /// </summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can read as down, so other buttons always give false, unlike Unity, which
        /// reports every mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
    }

    public class Camera : Component
    {
        public static Camera main = new Camera();
        /// <summary>Screen and world are one to one.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
        public Transform transform { get { return collider ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        /// <summary>Only the point is used: the topmost active, enabled box that holds it.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return new RaycastHit2D { collider = Object.FindObjectsOfType<BoxCollider2D>().LastOrDefault(b => b.enabled && Engine.Inside(b.transform.position, b.size, origin)) };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>The host listens here to end.</summary>
        public static event Action quitting;
        /// <summary>
        /// Prints the address instead of opening it, where Unity hands it to the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[browser] opens " + url); }
        /// <summary>
        /// Only raises quitting and leaves the process running until the host's loop sees the flag,
        /// while Unity's built player exits.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame, the scene before is destroyed and the host's builder of that name runs.</summary>
        public static void LoadScene(string sceneName) { Engine.loading = sceneName; }
    }
}
