// Stand-in for the Unity engine and its Addressables and networking modules: plain objects that the host builds and drives.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>
        /// Destruction is immediate here, while Unity defers it until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
            }
        }

        /// <summary>
        /// Unlike Unity, this stub does not run Awake on the clone.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            T clone = (T)original.MemberwiseClone();
            if (clone is GameObject copy)
            {
                List<Component> source = copy.components;
                copy.components = source.Select(component => (Component)component.MemberwiseClone()).ToList();
                foreach (Component component in copy.components)
                {
                    foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        object value = field.GetValue(component);
                        if (value == (object)original)
                        {
                            field.SetValue(component, copy);
                        }
                        else if (value is Component reference && source.Contains(reference))
                        {
                            field.SetValue(component, copy.components[source.IndexOf(reference)]);
                        }
                    }
                }
            }
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public enum TextureFormat { ARGB32 = 5 }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; }
    }

    public static class ImageConversion
    {
        static readonly byte[] pngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>
        /// Unlike Unity, which decodes PNG or JPG data into the texture, this stub only reads width
        /// and height from a PNG header.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data.Length < 24 || !data.Take(8).SequenceEqual(pngSignature))
            {
                return false;
            }
            tex.width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            tex.height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public class AssetBundle : Object
    {
        public List<Object> assets = new List<Object>();

        public T LoadAsset<T>(string name) where T : Object => assets.OfType<T>().FirstOrDefault(asset => asset.name == Path.GetFileNameWithoutExtension(name));
    }
}

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        public static bool active;
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<T>
    {
        public T Result;

        public bool IsDone => true;

        public T WaitForCompletion() => Result;
    }
}

namespace UnityEngine.AddressableAssets
{
    using UnityEngine.ResourceManagement.AsyncOperations;

    public static class Addressables
    {
        public static readonly Dictionary<object, Object> assets = new Dictionary<object, Object>();

        /// <summary>
        /// An unknown key gives a null result in this stub, whereas Addressables fails the
        /// operation with an invalid key error.
        /// </summary>
        public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key) where T : Object => new AsyncOperationHandle<T> { Result = assets.TryGetValue(key, out Object asset) ? asset as T : null };
    }
}
