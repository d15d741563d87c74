// Stand-in for the game engine (UnityEngine): objects, components and behaviours, with only the
// members that src/ and the host call. Not the engine itself.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned: any other Object fails this cast, where the engine
            // also clones a component along with its object.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            // Children are not cloned and the copy gets no parent; each component is a memberwise
            // copy, so arrays and other references stay shared with the source, where the engine
            // copies the whole hierarchy.
            foreach (var component in source.components)
            {
                if (component != source.transform) copy.components.Add(component.CloneFor(copy));
            }
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Engine.destroyQueue.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type componentType)
        {
            var component = (Component)System.Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

        public Component GetComponent(System.Type type) => components.Find(type.IsInstanceOfType);

        /// <summary>
        /// An undefined tag gives an empty array here, where the engine throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(gameObject, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject gameObject, List<T> found) where T : class
        {
            if (!gameObject.activeSelf) return;
            foreach (var component in gameObject.components)
            {
                if (component is T match) found.Add(match);
            }
            foreach (var child in gameObject.transform.children) Collect(child.gameObject, found);
        }

        internal Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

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
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        // A disabled script gets no more messages; its coroutines go on, as on the engine.
        public bool enabled = true;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Advance(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
