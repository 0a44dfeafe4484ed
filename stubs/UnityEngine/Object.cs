// Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: objects, the hierarchy and components.
// Only the members that the game's scripts and GameManager call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity objects as plain C# instances. Each GameObject keeps its components in a list
    /// whose first entry is always its Transform, and the transforms hold the parent and child
    /// links. Scene roots and lifecycle calls are left to Engine, which hears of every change to
    /// activity, parenting, components or enabled state through Engine.Refresh.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        internal Object Copy() => (Object)MemberwiseClone();

        // clones a whole hierarchy with its components' fields (or a Sprite); the clone is a root of the scene
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Instantiating a component here copies only that component, with no new GameObject,
            // whereas Unity clones the component's whole GameObject and returns the matching
            // component of the copy.
            if (!(original is GameObject go))
            {
                Object copy = original.Copy();
                copy.name += "(Clone)";
                return (T)copy;
            }
            GameObject clone = go.Clone();
            clone.name += "(Clone)";
            clone.transform.localPosition = go.transform.position;
            Engine.SetRoot(clone, true);
            Engine.Refresh(clone);
            return clone as T;
        }

        /// <summary>
        /// Passing a component throws InvalidCastException in this stub, whereas Unity applies the
        /// call to the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target)._keep = true;
    }

    public sealed class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal bool _activeSelf = true, _root, _keep;

        // a new object is active and a root of the scene, as in Unity
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            Engine.SetRoot(this, true);
            foreach (Type type in components) if (type != typeof(RectTransform)) AddComponent(type);
        }

        public Transform transform => (Transform)_components[0];
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (transform._parent != null ? transform._parent.gameObject.activeInHierarchy : _root);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components) if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component c = Attach((Component)Activator.CreateInstance(componentType));
            Engine.Refresh(c);
            return c;
        }

        Component Attach(Component c)
        {
            c.Attach(this);
            _components.Add(c);
            return c;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in _components.ToArray()) Engine.Send(c, methodName);
        }

        // active objects only
        public static GameObject Find(string name)
        {
            // This stub compares the whole name only, whereas Unity's GameObject.Find also accepts
            // a path with '/'.
            foreach (Component c in Engine.World()) if (c is Transform t && t.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
            return null;
        }

        internal GameObject Clone()
        {
            GameObject copy = (GameObject)Copy();
            copy._root = copy._keep = false;
            copy._components = new List<Component>();
            foreach (Component c in _components) copy.Attach((Component)c.Copy());
            foreach (Transform child in transform._children)
            {
                Transform t = child.gameObject.Clone().transform;
                t._parent = copy.transform;
                copy.transform._children.Add(t);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual void Attach(GameObject owner) => gameObject = owner;
    }

    // world position = parent's position + localPosition (parent rotation and scale are not applied)
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        // keeps the world position, as in Unity
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 world = position;
                if (_parent != null) _parent._children.Remove(this); else Engine.SetRoot(gameObject, false);
                _parent = value;
                if (value != null) value._children.Add(this); else Engine.SetRoot(gameObject, true);
                position = world;
                Engine.Refresh(gameObject);
            }
        }

        public int childCount => _children.Count;
        public Transform GetChild(int index) => _children[index];

        // a name or an a/b path, inactive children too
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t._children.Find(c => c.name == part);
                if (t == null) break;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

        internal override void Attach(GameObject owner)
        {
            base.Attach(owner);
            _parent = null;
            _children = new List<Transform>();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool _awoken, _on, _started;

        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; Engine.Refresh(this); }
        }

        internal override void Attach(GameObject owner)
        {
            base.Attach(owner);
            _awoken = _on = _started = false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, null, routine);
        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
        public void StopAllCoroutines() => Engine.StopCoroutines(this, null);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public static void print(object message) => Console.WriteLine(message);
    }
}
