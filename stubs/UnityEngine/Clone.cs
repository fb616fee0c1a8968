// Stand-in for the Unity engine: Instantiate (copies a hierarchy with its serialized field values,
// references inside it remapped) and the blank placeholders that stand for missing scene data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal static class Cloner
        {
            const int MaxPlaceholderDepth = 3;
            static readonly object Skip = new object();
            static readonly Dictionary<Type, List<FieldInfo>> serialized = new Dictionary<Type, List<FieldInfo>>();

            /// <summary>Public or [SerializeField] instance fields, not [NonSerialized], readonly or delegates.</summary>
            static List<FieldInfo> Serialized(Type type)
            {
                List<FieldInfo> list;
                if (serialized.TryGetValue(type, out list)) return list;
                list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                            && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                            list.Add(f);
                serialized[type] = list;
                return list;
            }

            internal static Object Instantiate(Object original, Transform parent, bool worldStays, bool hasPose, Vector3 position, Quaternion rotation)
            {
                if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
                GameObject src = original as GameObject ?? (original as Component)?.gameObject;
                if (src == null)
                {
                    Object copy = original.CloneAsset();
                    copy.name = original.name + "(Clone)";
                    return copy;
                }
                var map = new Dictionary<Object, Object>();
                GameObject root = Build(src, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform)) Copy(pair.Key, pair.Value, map);
                root.name = src.name + "(Clone)";
                Transform t = root.transform;
                t.parentT = parent;
                if (parent != null) parent.children.Add(t);
                if (hasPose)
                {
                    t.position = position;
                    t.rotation = rotation;
                }
                else if (parent == null || worldStays)
                {
                    t.position = src.transform.position;
                    t.rotation = src.transform.rotation;
                }
                if (parent == null || !parent.go.template) Engine.MakeLive(root);
                return map[original];
            }

            static GameObject Build(GameObject src, Dictionary<Object, Object> map)
            {
                var go = new GameObject(src.name, true);
                go.layer = src.layer;
                go.activeSelfFlag = src.activeSelfFlag;
                map[src] = go;
                Transform st = src.transform, t = go.transform;
                t.localPos = st.localPos;
                t.localRot = st.localRot;
                t.localScl = st.localScl;
                ((RectTransform)t).size = ((RectTransform)st).size;
                map[st] = t;
                foreach (Component c in src.components)
                {
                    if (c is Transform) continue;
                    var k = (Component)Activator.CreateInstance(c.GetType(), true);
                    k.go = go;
                    go.components.Add(k);
                    map[c] = k;
                }
                foreach (Transform child in st.children)
                {
                    Transform ct = Build(child.go, map).transform;
                    ct.parentT = t;
                    t.children.Add(ct);
                }
                return go;
            }

            static void Copy(object src, object dst, Dictionary<Object, Object> map)
            {
                foreach (FieldInfo f in Serialized(src.GetType()))
                {
                    object v = Remap(f.GetValue(src), map, 0);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }

            /// <summary>The value a clone gets: engine objects inside the copied hierarchy are swapped for
            /// their copies, lists, arrays and [Serializable] game classes are copied; other classes are
            /// not serialized (Skip) at the top level and shared below it.</summary>
            static object Remap(object v, Dictionary<Object, Object> map, int depth)
            {
                // A null stays null here. Unity's serializer has no null for custom [Serializable]
                // classes and gives the copy a new default instance instead.
                if (v == null || v is string || v.GetType().IsValueType) return v;
                var o = v as Object;
                if (o != null)
                {
                    Object m;
                    return map.TryGetValue(o, out m) ? m : o;
                }
                var d = v as Delegate;
                if (d != null)
                {
                    Delegate result = null;
                    foreach (Delegate part in d.GetInvocationList())
                    {
                        Object target = part.Target as Object, m;
                        result = Delegate.Combine(result, target != null && map.TryGetValue(target, out m) ? Delegate.CreateDelegate(part.GetType(), m, part.Method) : part);
                    }
                    return result;
                }
                if (depth > 8) return v;
                Type type = v.GetType();
                var array = v as Array;
                if (array != null && array.Rank == 1)
                {
                    Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map, depth + 1), i);
                    return copy;
                }
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var copy = (IList)Activator.CreateInstance(type);
                    foreach (object e in (IList)v) copy.Add(Remap(e, map, depth + 1));
                    return copy;
                }
                if (type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
                {
                    object copy = Activator.CreateInstance(type, true);
                    // Every instance field is copied here, private and [NonSerialized] ones
                    // included. Unity copies only the public and [SerializeField] fields of a
                    // nested serializable class.
                    for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
                    return copy;
                }
                return depth == 0 ? Skip : v;
            }

            /// <summary>Gives each still-empty serialized reference of a game component a blank stand-in, as a
            /// scene would have filled it: a component of that type on the same object, else a new child
            /// carrying one (a child object for GameObject and Transform fields, a blank asset for assets).</summary>
            internal static void Fill(Component c)
            {
                if (c.filled) return;
                c.filled = true;
                if (c.go.placeholderDepth >= MaxPlaceholderDepth) return;
                foreach (FieldInfo f in Serialized(c.GetType()))
                {
                    string ns = f.DeclaringType.Namespace;
                    Type type = f.FieldType;
                    if ((ns != null && ns.StartsWith("UnityEngine")) || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract) continue;
                    if ((Object)f.GetValue(c) != null) continue;
                    Object value = Placeholder(c, f.Name, type);
                    if (value != null) f.SetValue(c, value);
                }
            }

            static Object Placeholder(Component owner, string name, Type type)
            {
                if (type == typeof(GameObject)) return Child(owner, name);
                if (typeof(Transform).IsAssignableFrom(type)) return Child(owner, name).transform;
                if (typeof(Component).IsAssignableFrom(type))
                    return owner.go.GetComponent(type) ?? Child(owner, name).AddComponent(type);
                string ns = type.Namespace;
                if (ns == null || !ns.StartsWith("UnityEngine") || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }

            static GameObject Child(Component owner, string name)
            {
                var go = new GameObject(name);
                go.placeholderDepth = owner.go.placeholderDepth + 1;
                go.transform.SetParent(owner.transform, false);
                return go;
            }
        }
    }
}
