// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), which can't be had here. Engine.cs makes the lifecycle calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Here a destroyed object's Equals(null) is false, because only references are compared;
        /// Unity's Equals treats a destroyed object as null, as == does.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object CloneObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            MonoBehaviour mb = copy as MonoBehaviour;
            if (mb != null) mb.awoken = mb.onEnabled = mb.started = false;
            return copy;
        }

        /// <summary>
        /// The argument is cast to GameObject, so passing a component throws InvalidCastException
        /// here, while Unity copies the component's whole GameObject and returns the copied
        /// component.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original); }
        public static void Destroy(Object obj) { Engine.pendingDestroy.Add(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = obj is GameObject ? ((GameObject)obj).transform : ((Component)obj).transform;
            while (t.parentTransform) t = t.parentTransform;
            t.gameObject.kept = true;
        }
        /// <summary>
        /// Only components are searched, so asking for typeof(GameObject) gives an empty array
        /// here, whereas Unity returns the active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, asset;
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parentTransform;
                return active && (ReferenceEquals(p, null) || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activate(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            Engine.FillLists(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        /// <summary>
        /// The whole name is compared as a plain name here, so a name containing '/' is not read as
        /// a path through the hierarchy as Unity reads it.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy && g.name == name) return g;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
        public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Engine.time + time }); }
        public void CancelInvoke() { Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this)); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        // Children keep their offset, scaled by the parents' scale; rotation does not carry over.
        internal Vector3 lossyScale
        {
            get
            {
                if (ReferenceEquals(parentTransform, null)) return localScale;
                Vector3 s = parentTransform.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (ReferenceEquals(parentTransform, null)) return localPosition;
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
            }
            set
            {
                if (ReferenceEquals(parentTransform, null)) { localPosition = value; return; }
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
                parentTransform = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
                position = p;
            }
        }

        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
