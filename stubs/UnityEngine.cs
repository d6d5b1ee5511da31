// Stand-in for Unity's engine (UnityEngine) and the Il2Cpp asset bundle helper: plain objects,
// components and a transform tree, so that the mod's code runs outside the game.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Unity calls a MonoBehaviour's Awake, OnEnable, Start and Update itself, and AddComponent
    /// already runs Awake and OnEnable. Nothing in this stub calls them, so they and their patches
    /// run only when called directly.
    /// </summary>
    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        private readonly List<Transform> children = new();
        private Transform parent;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(child => child.name == name);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }
    }

    public class Font : Object { }

    /// <summary>
    /// A stand-in bundle file lists the names of its assets, one a line.
    /// </summary>
    public class Il2CppAssetBundle
    {
        private readonly string[] assetNames;

        internal Il2CppAssetBundle(string[] assetNames) => this.assetNames = assetNames;

        public Il2CppReferenceArray<Object> LoadAll() => new(assetNames.Select(assetName => new Object { name = assetName }).ToArray());

        public T Load<T>(string name) where T : Object, new() => assetNames.Contains(name) ? new T { name = name } : null;
    }

    public static class Il2CppAssetBundleManager
    {
        public static Il2CppAssetBundle LoadFromFile(string path) => File.Exists(path) ? new Il2CppAssetBundle(File.ReadAllLines(path)) : null;
    }
}
