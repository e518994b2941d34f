// A stand-in for the Unity engine: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        internal virtual bool Gone => destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.Gone;

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => id;

        /// <summary>
        /// Only a GameObject can be copied here; a component throws InvalidCastException, unlike
        /// Unity, which copies the component's object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
        /// <summary>
        /// A component passed here throws, unlike Unity's Destroy, which removes just that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Doomed.Add((GameObject)obj);
        /// <summary>
        /// A component passed here throws, unlike Unity, which keeps the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>The components of type T on objects active in the hierarchy.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool activeSelfField = true, kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is Behaviour behaviour && !Engine.Building && activeInHierarchy)
                Engine.Wake(behaviour);
            return component;
        }

        /// <summary>This object and all below it, parents first.</summary>
        internal List<GameObject> Tree()
        {
            var tree = new List<GameObject> { this };
            foreach (Transform child in transform.children)
                tree.AddRange(child.gameObject.Tree());
            return tree;
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value)
                return;
            List<GameObject> wasActive = Tree().Where(o => o.activeInHierarchy).ToList();
            activeSelfField = value;
            if (Engine.Building)
                return;
            if (value)
                foreach (GameObject o in Tree())
                    if (o.activeInHierarchy) Engine.Wake(o);
            foreach (GameObject o in wasActive)
                if (!o.activeInHierarchy) Engine.Sleep(o);
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Gone => gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public Renderer renderer => GetComponent<Renderer>();
        public GUIText guiText => GetComponent<GUIText>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Searches inactive children too, unlike Unity, which by default returns a component only
        /// from an active object.
        /// </summary>
        public T GetComponentInChildren<T>() =>
            gameObject.Tree().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true, awoken, started;

        /// <summary>Switching it calls OnEnable or OnDisable on an active object.</summary>
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObject.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => enabledField && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; the rest runs in later frames.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Relative to the parent, which has no rotation or scale here.</summary>
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField == null ? value : value - parentField.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentField;
            set
            {
                Vector3 keep = position;
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        /// <summary>
        /// These are fixed world axes, unlike Unity, where up and right turn with the rotation.
        /// </summary>
        public Vector3 up => new Vector3(0, 1, 0);
        public Vector3 right => new Vector3(1, 0, 0);
        public int childCount => children.Count;
        public Transform root => parentField == null ? this : parentField.root;

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Moves along world axes, unlike Unity's default, which moves along the object's own
        /// rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
    }
}
