// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): Unity is the host and is not rebuilt. Objects live in the scene that
// Engine runs; prefabs are templates that the loop never runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, (Vector3?)position);

        static T Instantiate<T>(T original, Vector3? position) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clone = source.Clone(position);
            return original is GameObject ? (T)(Object)clone : (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

        public static T FindObjectOfType<T>() where T : Object => Engine.Live<Component>().OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool activeValue = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeValue;
        public bool active => activeInHierarchy;
        public bool activeInHierarchy => activeValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeValue) return;
            activeValue = value;
            if (value) Engine.Wake(this);
            else Engine.StopCoroutines(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform) components[0] = c;
            else components.Add(c);
            Engine.Enable(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal GameObject Clone(Vector3? position)
        {
            var clone = Engine.Prefab(new GameObject(name + "(Clone)") { tag = tag, activeValue = activeValue });
            clone.components.Clear();
            clone.components.AddRange(components.Select(c => c.Copy()));
            // The clone's references to this object and its components point at the clone's own.
            foreach (var c in clone.components)
                for (var type = c.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(c);
                        if (value == this) field.SetValue(c, clone);
                        else if (value is Component own && components.IndexOf(own) is var i && i >= 0) field.SetValue(c, clone.components[i]);
                    }
            if (position != null) clone.transform.position = position.Value;
            Engine.scene.Add(clone);
            Engine.Wake(clone);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal bool done;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }

        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

        public void SetParent(Transform parent, bool worldPositionStays) => this.parent = parent;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
