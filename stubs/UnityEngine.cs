// Stand-in for the Unity engine: a scene of named GameObjects with components; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// Destroys the object and its children at once and accepts only GameObjects; Unity defers
    /// destruction to the end of the frame and also destroys components.
    /// </summary>
    public static void Destroy(Object obj)
    {
        var gameObject = (GameObject)obj;
        gameObject.transform.SetParent(null);
        gameObject.Unload();
    }
}

public class GameObject : Object
{
    private static readonly List<GameObject> scene = [];
    private readonly List<Component> components = [];

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public Transform transform { get; }

    /// <summary>
    /// Any created, undestroyed object matches here, while Unity finds only active ones.
    /// </summary>
    public static GameObject Find(string name) => scene.Find(o => o.name == name);

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal void Unload()
    {
        scene.Remove(this);
        transform.children.ForEach(c => c.gameObject.Unload());
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
}

public class MonoBehaviour : Component;

public class Transform : Component
{
    internal readonly List<Transform> children = [];
    private Transform parent;

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        parent?.children.Add(this);
    }

    public Transform Find(string childName) => children.Find(c => c.name == childName);

    public int GetChildCount() => children.Count;

    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// Does nothing in this stub, whereas Unity moves the transform.
    /// </summary>
    public void Translate(Vector2 translation)
    {
    }
}

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new(0, 0);
}

public record struct Color(float r, float g, float b)
{
    public static Color black => new(0, 0, 0);
}

public class Font : Object;
