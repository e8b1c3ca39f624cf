// Stand-in for Unity, written for this project: vectores, tiempo, entrada, azar, animacion y lo demas que piden los scripts.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && v == this;

        public override int GetHashCode() => (x, y, z).GetHashCode();

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    // el giro se guarda como angulos de Euler
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { C }

    public static class Input
    {
        // lo que el host pone para el frame siguiente: ejes, y botones y teclas pulsados
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static HashSet<string> held = new HashSet<string>();

        private static HashSet<string> m_lastFrame = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !m_lastFrame.Contains(buttonName);

        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && m_lastFrame.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());

        internal static void NextFrame() => m_lastFrame = new HashSet<string>(held);
    }

    public static class Random
    {
        private static System.Random m_random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => m_random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)m_random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class Animator : Component
    {
        private Dictionary<string, bool> m_parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => m_parameters[name] = value;

        public bool GetBool(string name) => m_parameters.TryGetValue(name, out var value) && value;

        public void SetTrigger(string name) => m_parameters[name] = true;
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
    }

    // Gizmos solo dibujan en el editor: aqui no hacen nada
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
