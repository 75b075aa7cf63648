// Sustituto de Unity, no el motor: los miembros que se llaman y la parte del motor en cada fotograma (Motor.Paso).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    /// <summary>
    /// A zero vector gives NaN components here, while Unity returns the zero vector for a near-zero
    /// magnitude.
    /// </summary>
    public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public static class Mathf
{
    /// <summary>
    /// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
    /// </summary>
    public static float Clamp(float valor, float min, float max) => Math.Clamp(valor, min, max);
    public static float Abs(float valor) => Math.Abs(valor);
}

public static class Random
{
    static readonly System.Random azar = new System.Random();
    public static int Range(int min, int max) => azar.Next(min, max);
    public static float Range(float min, float max) => min + (float)azar.NextDouble() * (max - min);
}

public static class Debug
{
    public static void LogError(object mensaje) => Console.Error.WriteLine(mensaje);
}

public static class Time
{
    public static float timeScale = 1f, deltaTime;
}

public enum KeyCode { Escape }

// Lo que el anfitrión pone para el fotograma.
public static class Input
{
    public static Vector3 mousePosition;
    public static bool botonIzquierdo, teclaEscape;
    public static Dictionary<string, float> ejes = new();
    public static bool GetMouseButtonDown(int boton) => boton == 0 && botonIzquierdo;
    /// <summary>
    /// The key argument is ignored; only the Escape flag is returned.
    /// </summary>
    public static bool GetKeyDown(KeyCode tecla) => teclaEscape;
    public static float GetAxis(string nombre) => ejes.GetValueOrDefault(nombre);
}

public static class LayerMask
{
    public static List<string> capas = new List<string> { "Default" };
    public static int NameToLayer(string nombre) => capas.IndexOf(nombre);
}

public class ScriptableObject { }

public class Texture2D { }

public class GameObject
{
    public static List<GameObject> objetos = new();
    public string tag;
    public int layer;
    public bool activeSelf = true;
    public readonly Transform transform;
    public readonly List<Component> componentes = new();

    public GameObject(string name)
    {
        transform = AddComponent<Transform>();
        objetos.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T componente = new T { gameObject = this };
        componentes.Add(componente);
        return componente;
    }

    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    /// <summary>
    /// No OnEnable or OnDisable is called, unlike Unity.
    /// </summary>
    public void SetActive(bool valor) => activeSelf = valor;
    public bool CompareTag(string etiqueta) => tag == etiqueta;
    /// <summary>
    /// An undefined tag gives null here, whereas Unity throws.
    /// </summary>
    public static GameObject FindWithTag(string etiqueta) => objetos.Find(o => o.activeSelf && o.tag == etiqueta);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);
}

public class MonoBehaviour : Component
{
    internal bool iniciado;
}

public class BoxCollider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);

    // Si toca la caja de centro c y tamaño t.
    internal bool Toca(Vector3 c, Vector3 t)
    {
        Vector3 p = transform.position;
        return Math.Abs(p.x - c.x) * 2 <= size.x + t.x && Math.Abs(p.y - c.y) * 2 <= size.y + t.y && Math.Abs(p.z - c.z) * 2 <= size.z + t.z;
    }
}

public enum CollisionDetectionMode { Continuous }

public class Rigidbody : Component
{
    public CollisionDetectionMode collisionDetectionMode;
    public Vector3 linearVelocity;
    internal List<BoxCollider> tocando = new();
}

public class Collision
{
    public GameObject gameObject;
    public Vector3 relativeVelocity;
    public Transform transform => gameObject.transform;
}

public struct Ray
{
    public Vector3 origin;
}

public struct RaycastHit
{
    public Transform transform;
}

// Mira a lo largo de +z: el punto (x, y) de la pantalla es el punto (x, y) del mundo.
public class Camera
{
    public static Camera main = new Camera();
    public Ray ScreenPointToRay(Vector3 punto) => new Ray { origin = punto };
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        // The ray test ignores depth, so boxes behind the origin are hit too, unlike a Unity ray.
        BoxCollider caja = Motor.Activos<BoxCollider>(GameObject.objetos).Where(c => c.Toca(ray.origin, new Vector3(0, 0, float.MaxValue)))
            .OrderBy(c => c.transform.position.z - c.size.z / 2).FirstOrDefault();
        hit = new RaycastHit { transform = caja?.transform };
        return caja != null;
    }
}

public static class Motor
{
    public static void Paso(float segundos)
    {
        Time.deltaTime = segundos * Time.timeScale;
        List<GameObject> escena = GameObject.objetos;
        // Una escena cargada a mitad del fotograma termina el fotograma.
        foreach (MonoBehaviour script in Activos<MonoBehaviour>(escena).ToList().TakeWhile(s => GameObject.objetos == escena))
        {
            if (!script.iniciado)
            {
                script.iniciado = true;
                Llamar(script, "Start");
            }
            Llamar(script, "Update");
        }
        foreach (Rigidbody cuerpo in Activos<Rigidbody>(escena).TakeWhile(c => GameObject.objetos == escena))
        {
            // Only velocity moves the body; there is no gravity, though Unity's Rigidbody uses
            // gravity by default.
            cuerpo.transform.position = cuerpo.transform.position + cuerpo.linearVelocity * Time.deltaTime;
            BoxCollider caja = cuerpo.GetComponent<BoxCollider>();
            List<BoxCollider> antes = cuerpo.tocando;
            cuerpo.tocando = Activos<BoxCollider>(escena).Where(c => c != caja && c.Toca(caja.transform.position, caja.size)).ToList();
            List<BoxCollider> nuevas = cuerpo.tocando.Except(antes).ToList();
            Vector3 v = cuerpo.linearVelocity;
            // Unity resuelve los choques (sin rebote) antes de avisar.
            cuerpo.linearVelocity = nuevas.Select(c => c.size).Aggregate(v, (w, t) =>
                t.x < t.y && t.x < t.z ? new Vector3(0, w.y, w.z) : t.y < t.z ? new Vector3(w.x, 0, w.z) : new Vector3(w.x, w.y, 0));
            foreach (BoxCollider otra in nuevas)
            {
                foreach (MonoBehaviour script in cuerpo.gameObject.componentes.OfType<MonoBehaviour>())
                {
                    Llamar(script, "OnCollisionEnter", new Collision { gameObject = otra.gameObject, relativeVelocity = v * -1 });
                }
            }
        }
        Input.botonIzquierdo = Input.teclaEscape = false;
    }

    internal static IEnumerable<T> Activos<T>(List<GameObject> escena) => escena.Where(o => o.activeSelf).SelectMany(o => o.componentes.OfType<T>());

    static void Llamar(MonoBehaviour script, string metodo, params object[] argumentos) =>
        script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, argumentos);
}
