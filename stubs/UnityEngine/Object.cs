// Stand-in for Unity, written for this project: los objetos de la escena, sus componentes y su transform.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // como en Unity, el objeto se va al final del frame
        public static void Destroy(Object obj) => Host.destroyed.Add(obj);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            foreach (var component in original.components)
            {
                copy.components.Add(component.Copy(copy));
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        internal List<Component> components = new List<Component>();

        // un objeto nuevo entra en la escena cargada
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        internal bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component Copy(GameObject to)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = to;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal List<Routine> routines = new List<Routine>();

        // ejecuta el metodo IEnumerator de ese nombre hasta su primer yield, y sigue en los frames siguientes
        public void StartCoroutine(string methodName)
        {
            var routine = new Routine { body = (IEnumerator)Host.Call(this, methodName) };
            routines.Add(routine);
            Host.Resume(this, routine);
        }

        internal override Component Copy(GameObject to)
        {
            var copy = (MonoBehaviour)base.Copy(to);
            copy.started = false;
            copy.routines = new List<Routine>();
            return copy;
        }
    }

    internal class Routine
    {
        public IEnumerator body;
        public float wake;
        public int frame;
    }

    public enum Space { Self }

    public class Transform : Component
    {
        public Vector3 localPosition;

        public Vector3 localScale = new Vector3(1, 1, 1);

        private Vector3 m_localEuler;

        public Transform parent { get; private set; }

        internal List<Transform> children = new List<Transform>();

        // la posicion y el giro de un hijo siguen a los de su padre
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Turn(parent.eulerAngles, localPosition, 1);
            set => localPosition = parent == null ? value : Turn(parent.eulerAngles, value - parent.position, -1);
        }

        // los giros se suman angulo a angulo: exacto para giros sobre un solo eje, los unicos que hacen los scripts
        public Vector3 eulerAngles
        {
            get
            {
                var e = parent == null ? m_localEuler : parent.eulerAngles + m_localEuler;
                return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
            }
            set => m_localEuler = parent == null ? value : value - parent.eulerAngles;
        }

        public void SetParent(Transform newParent)
        {
            var worldPosition = position;
            var worldEuler = eulerAngles;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            eulerAngles = worldEuler;
        }

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) => position = position + Turn(eulerAngles, translation, 1);

        public void Rotate(float xAngle, float yAngle, float zAngle) => m_localEuler = m_localEuler + new Vector3(xAngle, yAngle, zAngle);

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), yaw = MathF.Atan2(d.x, d.z);
            eulerAngles = new Vector3(pitch, yaw, 0) * (180 / MathF.PI);
        }

        private static float Wrap(float angle) => (angle % 360 + 360) % 360;

        // gira v segun los angulos e en el orden de Unity (z, x, y); sign -1 deshace el giro
        private static Vector3 Turn(Vector3 e, Vector3 v, int sign)
        {
            if (sign > 0)
            {
                return AboutY(e.y, AboutX(e.x, AboutZ(e.z, v)));
            }
            return AboutZ(-e.z, AboutX(-e.x, AboutY(-e.y, v)));
        }

        private static Vector3 AboutX(float angle, Vector3 v)
        {
            var (y, z) = Spin(v.y, v.z, angle);
            return new Vector3(v.x, y, z);
        }

        private static Vector3 AboutY(float angle, Vector3 v)
        {
            var (z, x) = Spin(v.z, v.x, angle);
            return new Vector3(x, v.y, z);
        }

        private static Vector3 AboutZ(float angle, Vector3 v)
        {
            var (x, y) = Spin(v.x, v.y, angle);
            return new Vector3(x, y, v.z);
        }

        private static (float, float) Spin(float a, float b, float degrees)
        {
            float r = degrees * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
            return (a * c - b * s, a * s + b * c);
        }
    }
}
