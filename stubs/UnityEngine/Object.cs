// Stand-in for the Unity engine, not the engine itself: its object model (objects, components, the hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object compares equal to null and is false, as in the engine.
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other && this == other; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject copy = original.Copy(parent);
            if (worldPositionStays) copy.transform.position = original.transform.position;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.destroying.Add(obj); }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false)
        {
            // Results follow the order objects were created, which the engine relies on when it
            // takes the last match as the topmost. Unity promises no order.
            return Engine.scene.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        /// <summary>A new object is live in the current scene; with RectTransform among the types it is a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = Add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Sends no OnEnable or OnDisable, which Unity calls when an object's active state changes.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) Engine.StopRoutines();
        }

        /// <summary>The first component of that type, interfaces included, in the order they were added.</summary>
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new() { return Add(new T()); }

        T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            // Serialized string fields start empty, never null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
            components.Add(c);
            return c;
        }

        /// <summary>Active objects only; a name with '/' matches the end of the path through the parents.</summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.PathEndsWith(name.Split('/')));
        }

        bool PathEndsWith(string[] path)
        {
            Transform t = transform;
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                if (t is null || t.name != path[i]) return false;
            return true;
        }

        internal GameObject Copy(Transform parent)
        {
            // The copy keeps the original's name, whereas Unity's Instantiate appends "(Clone)".
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components = components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform = (Transform)copy.components[0];
            copy.transform.Detach();
            copy.transform.parent = parent;
            foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public bool enabled = true;
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.awoken = c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs to the first yield now; the rest follows frame by frame.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal void Detach()
        {
            parentTransform = null;
            children = new List<Transform>();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        internal bool Holds(Vector2 point) { return Engine.Inside(position, sizeDelta, point); }
    }
}
