// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform,
// MonoBehaviour, CharacterController): not the engine, only what the game's scripts call and what
// the example's host needs to run them. The scene is a plain list of live objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its components and active state, at the given place.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.copyTo(copy));
                }
            }
            copy.SetActive(source.active);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            GameObject.scene.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Every object not yet destroyed, in the order it was made.
        /// </summary>
        public static List<GameObject> scene = new List<GameObject>();

        public List<Component> components = new List<Component>();
        public Transform transform;
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// As in the engine, inactive objects are not found.
        /// </summary>
        public static GameObject Find(string name)
        {
            return scene.Find(go => go.active && go.name == name);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// Calls the named method, with the value when it takes one, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Component copyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public bool active
        {
            get { return gameObject.active; }
            set { gameObject.SetActive(value); }
        }
    }

    public class CharacterController : Component
    {
        public float radius;
    }

    public class MonoBehaviour : Component
    {
        class Repeat
        {
            public MonoBehaviour behaviour;
            public string methodName;
            public double next;
            public double rate;
        }

        static List<Repeat> repeats = new List<Repeat>();

        static double now = 0;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeats.Add(new Repeat { behaviour = this, methodName = methodName, next = now + time, rate = repeatRate });
        }

        /// <summary>
        /// Lets game time pass, calling each repeating method of a live object as often as its rate
        /// falls due.
        /// </summary>
        public static void passTime(float seconds)
        {
            now += seconds;
            repeats.RemoveAll(r => !GameObject.scene.Contains(r.behaviour.gameObject));
            foreach (Repeat repeat in repeats.ToArray())
            {
                var method = repeat.behaviour.GetType().GetMethod(repeat.methodName);
                for (; repeat.next <= now; repeat.next += repeat.rate)
                {
                    method.Invoke(repeat.behaviour, null);
                }
            }
        }
    }
}
