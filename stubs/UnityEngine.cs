// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SocialPlatforms), which no registry
// serves: a scene of GameObjects and components, the messages and coroutines run by a game-time loop (Engine),
// Resources read from the Resources folder beside the build. No rendering, no physics, no sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destruido;

        public static implicit operator bool(Object objeto)
        {
            return objeto != null && !objeto.destruido;
        }

        internal Object Clonar()
        {
            return (Object)MemberwiseClone();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here; any other Object throws InvalidCastException,
            // unlike Unity, which also clones components and assets.
            GameObject copia = ((GameObject)original).Copiar(null);
            copia.name = original.name + "(Clone)";
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia;
        }

        /// <summary>
        /// Destruction is immediate here and needs a GameObject, unlike Unity, which also destroys
        /// a lone component and defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(Object objeto)
        {
            ((GameObject)objeto).Destruir();
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            // Components of inactive objects are returned too here, unlike Unity, which leaves
            // them out by default.
            return Engine.objetos.SelectMany(o => o.componentes.OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            // The routine runs at once up to its first yield, as in Unity; any yield other than
            // WaitForSeconds resumes one frame later.
            Engine.Avancar(new Engine.Rotina { dono = this, rotina = routine });
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> componentes = new List<Component>();
        private bool ativo = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objetos.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return ativo; }
        }

        public bool activeInHierarchy
        {
            get { return ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            ativo = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type tipo)
        {
            Component componente = (Component)Activator.CreateInstance(tipo);
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        // A component of the engine that the unwritten scene held is added on first use; a script never is.
        public T GetComponent<T>() where T : Component
        {
            T componente = componentes.OfType<T>().FirstOrDefault();
            if (componente == null && typeof(T).Assembly == typeof(GameObject).Assembly)
                componente = AddComponent<T>();
            return componente;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponentsInChildren<T>().FirstOrDefault() ?? GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return componentes.OfType<T>().Concat(transform.filhos.SelectMany(f => f.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component componente in componentes.ToList())
                Engine.Chamar(componente, methodName, value);
        }

        // By name, or by a path that ends the object's path in the hierarchy; as in Unity, switched-off objects are
        // not found (Transform.Find finds them among a parent's children).
        public static GameObject Find(string name)
        {
            string[] partes = name.Split('/');
            return Engine.objetos.FirstOrDefault(o => o.activeInHierarchy && o.Termina(partes));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Inactive objects are returned too, and an unknown tag gives an empty array, unlike
            // Unity, which returns only active objects and throws for an undefined tag.
            return Engine.objetos.Where(o => o.tag == tag).ToArray();
        }

        private bool Termina(string[] partes)
        {
            Transform t = transform;
            for (int i = partes.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != partes[i])
                    return false;
            return true;
        }

        internal GameObject Copiar(Transform pai)
        {
            GameObject copia = new GameObject(name) { tag = tag, ativo = ativo };
            copia.componentes.Clear();
            foreach (Component componente in componentes)
            {
                Component c = (Component)componente.Clonar();
                c.gameObject = copia;
                copia.componentes.Add(c);
            }
            copia.transform = copia.GetComponent<Transform>();
            copia.transform.filhos = new List<Transform>();
            copia.transform.parent = null;
            if (pai != null)
                copia.transform.SetParent(pai);
            foreach (Transform filho in transform.filhos)
                filho.gameObject.Copiar(copia.transform);
            return copia;
        }

        internal void Destruir()
        {
            destruido = true;
            Engine.objetos.Remove(this);
            foreach (Transform filho in transform.filhos)
                filho.gameObject.Destruir();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        internal List<Transform> filhos = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // World position here is the sum of the parents' local positions, ignoring their
            // rotation and scale, unlike Unity; rotation likewise is not combined with the
            // parent's.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform Find(string n)
        {
            // Only a direct child with exactly this name is found here; Unity's Transform.Find
            // also takes a path such as a/b.
            return filhos.FirstOrDefault(f => f.gameObject.name == n);
        }

        public void SetParent(Transform p)
        {
            if (parent != null)
                parent.filhos.Remove(this);
            parent = p;
            // Local position is kept, so the world position moves with the new parent, unlike
            // Unity, which keeps the world position by default; a null parent throws here, where
            // Unity detaches.
            p.filhos.Add(this);
        }
    }

    // The host's part of the engine: a new scene, prefabs kept out of it, and the loop that runs game time.
    public static class Engine
    {
        private const float frame = 0.05f;

        internal class Rotina
        {
            public MonoBehaviour dono;
            public IEnumerator rotina;
            public float quando;
        }

        internal static List<GameObject> objetos = new List<GameObject>();
        private static List<Rotina> rotinas = new List<Rotina>();
        private static HashSet<Component> iniciados = new HashSet<Component>();
        private static Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        public static void NewScene()
        {
            objetos.Clear();
            rotinas.Clear();
            iniciados.Clear();
        }

        public static GameObject Asset(GameObject gameObject)
        {
            objetos.Remove(gameObject);
            foreach (Transform filho in gameObject.transform.filhos)
                Asset(filho.gameObject);
            return gameObject;
        }

        public static void Run(float seconds)
        {
            for (float fim = Time.time + seconds; Time.time < fim - frame / 2;)
                Frame();
        }

        private static void Frame()
        {
            Time.time += frame;
            List<Component> ativos = objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes).ToList();
            List<Component> novos = ativos.Where(c => iniciados.Add(c)).ToList();
            foreach (Component c in novos)
                Chamar(c, "Awake", null);
            foreach (Component c in novos)
                Chamar(c, "Start", null);
            foreach (Component c in ativos)
                if (!(c is Behaviour) || ((Behaviour)c).enabled)
                    Chamar(c, "Update", null);
            foreach (Rotina r in rotinas.Where(r => r.quando <= Time.time).ToList())
            {
                rotinas.Remove(r);
                Avancar(r);
            }
        }

        internal static void Avancar(Rotina r)
        {
            if (r.dono.gameObject.destruido)
                return;
            try
            {
                if (!r.rotina.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            WaitForSeconds espera = r.rotina.Current as WaitForSeconds;
            r.quando = Time.time + (espera == null ? 0 : espera.segundos);
            rotinas.Add(r);
        }

        // A message, called by name as the engine does; an exception is printed and the loop goes on.
        internal static void Chamar(Component c, string metodo, object valor)
        {
            if (c.gameObject.destruido)
                return;
            MethodInfo m;
            if (!metodos.TryGetValue((c.GetType(), metodo), out m))
                metodos[(c.GetType(), metodo)] = m = c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (m != null)
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { valor });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get { return magnitude == 0 ? zero : this * (1 / magnitude); }
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return a + (b - a) * t;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// Equality is exact here, unlike Unity's ==, which treats vectors within a tiny distance
        /// as equal; a velocity of (1e-7, 0, 0) counts as moving here but not in Unity.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.Equals(b); }
        public static bool operator !=(Vector3 a, Vector3 b) { return !a.Equals(b); }
        public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Rotates the vector: v + 2w(q x v) + 2 q x (q x v).
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 t = Cruz(q, v) * 2;
            return v + t * q.w + Cruz(q, t);
        }

        private static Vector3 Cruz(Quaternion q, Vector3 v)
        {
            return new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Random
    {
        private static System.Random gerador = new System.Random();

        public static void InitState(int seed)
        {
            gerador = new System.Random(seed);
        }

        public static float value
        {
            get { return (float)gerador.NextDouble(); }
        }

        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }

        // Uniform over all orientations.
        public static Quaternion rotation
        {
            get
            {
                double u1 = gerador.NextDouble(), u2 = 2 * Math.PI * gerador.NextDouble(), u3 = 2 * Math.PI * gerador.NextDouble();
                double a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }
    }

    public class TextAsset : Object
    {
        internal string texto;

        public override string ToString()
        {
            return texto;
        }
    }

    public class Material : Object
    {
    }

    public static class Resources
    {
        // A .txt is a TextAsset, a .mat a Material; null when there is no such file.
        public static Object Load(string path)
        {
            string arquivo = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(arquivo) ? new TextAsset { texto = File.ReadAllText(arquivo) } : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string arquivo = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat");
            return systemTypeInstance == typeof(Material) && File.Exists(arquivo) ? new Material { name = Path.GetFileName(path) } : null;
        }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            // The force is added straight to velocity, ignoring mass and time step, unlike Unity's
            // default ForceMode.Force, which applies it over the next physics step.
            velocity = velocity + force;
        }

        // No physics: a body comes to rest at the next frame, where it was put.
        private void Update()
        {
            velocity = Vector3.zero;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Does nothing here, where Unity fires the trigger in the animator's state machine.
        /// </summary>
        public void SetTrigger(string name)
        {
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
        }
    }

    public class AudioClip : Object
    {
    }

    // No sound device: a clip played is printed.
    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Application
    {
        private static string pasta = Environment.GetEnvironmentVariable("YAM_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Yam");

        public static event Action quitting;

        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(pasta).FullName; }
            set { pasta = value; }
        }

        public static void Quit()
        {
            // Only raises quitting and returns; the process keeps running, unlike a Unity player,
            // which closes.
            if (quitting != null)
                quitting();
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLower(); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
    }
}
