// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform. A plain scene kept in memory by Host; nothing is drawn and no physics runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        /// <summary>A destroyed object converts to false, as a missing one does.</summary>
        public static implicit operator bool(Object target) => !(target is null) && !target.destroyed;

        public static void Destroy(Object target, float t = 0f) => Host.QueueDestroy(target, t);

        public static void DontDestroyOnLoad(Object target)
        {
            var owner = target as GameObject ?? ((Component) target).gameObject;
            owner.keptOnLoad = true;
        }

        /// <summary>A new active copy of a GameObject, its components' fields copied.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject) original;
            // The clone always starts active, even from an inactive original, whereas Unity gives
            // an inactive original an inactive clone.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            // Only the original's own components are rebuilt, and each gets every instance field
            // its script classes declare, private and unserialized ones included; no child objects
            // are copied. Unity clones the whole hierarchy and copies only serialized fields.
            foreach (var component in source.components.Where(c => !(c is Transform)).ToList())
            {
                var clone = (Component) Activator.CreateInstance(component.GetType());
                for (var type = component.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                copy.Attach(clone);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        internal IEnumerable<GameObject> Subtree() =>
            new[] { this }.Concat(transform.children.ToList().SelectMany(child => child.gameObject.Subtree()));

        /// <summary>Deactivating calls OnDisable and stops coroutines below; activating calls Awake (once) and OnEnable.</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            var wasActive = Subtree().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (!value)
                foreach (var g in wasActive) Host.Disable(g);
            else
                foreach (var g in Subtree().Where(g => g.activeInHierarchy).ToList()) Host.Enable(g);
        }

        public Component AddComponent(Type componentType) => Attach((Component) Activator.CreateInstance(componentType));

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.behaviours.Add(behaviour);
                if (activeInHierarchy) Host.Enable(behaviour);
            }
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Calls the method on every behaviour of an active object; an IEnumerator runs as a coroutine.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Host.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => (AudioSource) GetComponent(typeof(AudioSource));
        public GUIText guiText => (GUIText) GetComponent(typeof(GUIText));
        public GUITexture guiTexture => (GUITexture) GetComponent(typeof(GUITexture));
        public Collider collider => (Collider) GetComponent(typeof(Collider));
        public Animation animation => (Animation) GetComponent(typeof(Animation));

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so setting it runs neither OnEnable nor OnDisable, as Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.Invoke(this, methodName, time, repeatRate);

        public static void print(object message) => Console.WriteLine(message);
    }

    /// <summary>World position; children follow their parent's moves (translation only).</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 worldPosition;
        Transform parentTransform;

        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => worldPosition;
            set => Move(value - worldPosition);
        }

        void Move(Vector3 offset)
        {
            worldPosition += offset;
            foreach (var child in children) child.Move(offset);
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
