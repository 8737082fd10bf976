// A stand-in for Unity, not the engine: camera, physics, rendering, text, audio and attributes, as far as the scripts use them.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // A perspective ray with a vertical field of view of 60 degrees; the screen's origin is its lower left.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float height = MathF.Tan(30 * Mathf.Deg2Rad);
            var direction = new Vector3((pos.x * 2 / Screen.width - 1) * height * Screen.width / Screen.height, (pos.y * 2 / Screen.height - 1) * height, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new(1, 1, 1);
    }

    public static class Physics
    {
        // The nearest box that the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var box in Engine.objects.SelectMany(o => o.GetComponents<BoxCollider>()))
            {
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    // Boxes stay axis-aligned here and ignore rotation and scale, unlike Unity,
                    // whose box collider follows its transform. The hit holds only the collider,
                    // where Unity also fills in point and distance.
                    float low = (box.transform.position[i] - box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
                    float high = (box.transform.position[i] + box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
                    near = MathF.Max(near, MathF.Min(low, high));
                    far = MathF.Min(far, MathF.Max(low, high));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider;
        }
    }

    public class Material
    {
        public readonly Dictionary<string, float> floats = new();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new();

        // Drawn in the last frame.
        public bool isVisible { get; internal set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        // Linear between the keys, held at the ends.
        public float Evaluate(float time)
        {
            int next = Array.FindIndex(keys, k => k.time > time);
            if (next <= 0)
                return next == 0 ? keys[0].value : keys[^1].value;
            var a = keys[next - 1];
            var b = keys[next];
            // Unity instead interpolates with Hermite tangents, which a Keyframe made from time
            // and value alone sets to zero, so there the curve eases in and out where this stub
            // draws a straight line.
            return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1, time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }
    }

    public static class AudioListener
    {
        // There is no sound device: the host hands over the spectrum; silence when it hands none.
        public static float[] spectrum;

        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // Channel and window are ignored and any length is accepted here, while Unity wants a
            // power of two from 64 to 8192.
            for (int i = 0; i < samples.Length; i++)
                samples[i] = spectrum != null && i < spectrum.Length ? spectrum[i] : 0;
        }
    }

    public class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName) => menuItem = itemName;
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public enum KeyCode { Escape }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum FFTWindow { BlackmanHarris }
}

namespace UnityEditor
{
    // No asset database: nothing to refresh.
    public static class AssetDatabase
    {
        public static void Refresh() { }
    }
}

// Empty but for a type, which a namespace needs to be seen from another assembly.
namespace UnityEditor.PackageManager
{
    static class Client
    {
    }
}
