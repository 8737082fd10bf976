// A stand-in for Unity, not the engine: objects, components and transforms, as far as the scripts use them.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only null is false here; in Unity, an object that has been destroyed also converts to
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            foreach (var script in GetComponents<MonoBehaviour>())
                received |= Engine.Call(script, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        /// <summary>
        /// A tag that no object carries gives null here, as an unused tag does in Unity, but Unity
        /// throws for a tag that is not defined, which this stub never checks.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() =>
            Engine.objects.Where(o => o.transform.IsBelow(transform)).SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

        public Vector3 position
        {
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = parent ? parent.rotation.Inverse() * (value - parent.position) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? parent.rotation.Inverse() * value : value;
        }

        public Vector3 right => rotation * Vector3.right;

        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformVector(Vector3 vector) => rotation * vector;

        public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AxisAngle(axis, angle) * rotation;

        internal bool IsBelow(Transform other) => this == other || parent && parent.IsBelow(other);
    }
}
