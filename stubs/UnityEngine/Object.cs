// Stand-in for the engine's object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour):
// the members the scripts and the example host call, doing their real work without a renderer or physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A copy of the GameObject and its components, placed in the running scene and started before its first Update.
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.components.Clear();
            foreach (Component part in source.components)
            {
                copy.components.Add(part.CopyFor(copy));
            }
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The GameObject leaves the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.Destroy((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }

        // The running scene's active GameObjects, or the components of that type on them, disabled ones included.
        public static Object[] FindObjectsOfType(Type type)
        {
            IEnumerable<GameObject> active = Engine.Objects.Where(g => g.activeSelf);
            if (type == typeof(GameObject))
            {
                return active.ToArray<Object>();
            }
            return active.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray<Object>();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        // Joins the running scene.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }

        // Calls the named method on each script of this object, as the engine delivers a message such as a collision.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        internal virtual Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        // Only Space.World is asked for: the translation is added to the position.
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + translation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal bool started;

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.started = false;
            return copy;
        }

        // Start, Update, OnGUI and the messages are found by name, private or not.
        internal void Call(string methodName, params object[] arguments)
        {
            if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
            {
                method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(GetType(), methodName)] = method;
            }
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : arguments, null);
            }
        }
    }
}
