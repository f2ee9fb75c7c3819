// Stand-in for the Unity engine, not Unity itself: the objects, components and messages that the
// game's scripts use, with Unity's rules where the scripts depend on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name;
        [NonSerialized] internal bool destroyed;

        // Like Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            // Two distinct destroyed objects also compare equal here; Unity compares them by
            // instance and calls them unequal.
            return (a is null || a.destroyed) && (b is null || b.destroyed);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = Host.clone((original as Component)?.gameObject ?? original as GameObject);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.activate(clone);
            // Unity returns the copy of that very component; here it is the clone's first
            // component of the same type, which differs when the object carries two of them.
            return (T)(original is Component c ? clone.components.First(x => x.GetType() == c.GetType()) : (Object)clone);
        }

        /// <summary>
        /// A Component passed here takes its whole GameObject with it, where Unity would remove
        /// only that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) { Host.destroy(obj, t); }

        public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.scene_objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active_self = true, in_scene = true, kept;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            transform.game_object = this;
            components.Add(transform);
            Host.register(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active_self == value) return;
            bool was = activeInHierarchy;
            active_self = value;
            // Deactivating sends nothing here; Unity sends OnDisable to the enabled scripts.
            if (!was && activeInHierarchy) Host.activate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.game_object = this;
            components.Add(c);
            if (in_scene && activeInHierarchy) Host.wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Host.call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components.ToArray())
                        received |= Host.call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Matches the whole name only; Unity reads a '/' in it as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Host.scene_objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// A tag that is not defined just finds nothing here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.scene_objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject game_object;
        public GameObject gameObject { get { return game_object; } }
        public Transform transform { get { return game_object.transform; } }
        public string tag { get { return game_object.tag; } set { game_object.tag = value; } }
        public T GetComponent<T>() { return game_object.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return game_object.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, SendMessageOptions options) { game_object.SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { game_object.SendMessage(methodName, value, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { game_object.SendMessageUpwards(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool enabled_value = true;
        public bool enabled
        {
            get { return enabled_value; }
            set
            {
                bool was = enabled_value;
                enabled_value = value;
                // Setting false sends no OnDisable, unlike Unity.
                if (!was && value && this is MonoBehaviour m && m.woke && gameObject.activeInHierarchy) Host.call(m, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool woke, started;

        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.timer { owner = this, method = methodName, due = Time.time + time }); }

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Host.start_routine(this, routine); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Vector3 local_position;
        [NonSerialized] internal Quaternion local_rotation = Quaternion.identity;
        [NonSerialized] internal Transform parent_value;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parent_value == null ? local_position : parent_value.position + parent_value.rotation * local_position; }
            set { local_position = parent_value == null ? value : Quaternion.Inverse(parent_value.rotation) * (value - parent_value.position); }
        }

        public Quaternion rotation
        {
            get { return parent_value == null ? local_rotation : parent_value.rotation * local_rotation; }
            set { local_rotation = parent_value == null ? value : Quaternion.Inverse(parent_value.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // Like Unity, a new parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parent_value; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parent_value != null) parent_value.children.Remove(this);
                parent_value = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform GetChild(int index) { return children[index]; }
        public int GetChildCount() { return children.Count; }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
        }

        public void Rotate(float x, float y, float z) { local_rotation = local_rotation * Quaternion.Euler(x, y, z); }
    }
}
