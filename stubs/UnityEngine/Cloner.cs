// Stand-in for the Unity engine (UnityEngine): Instantiate's cloning (new components, serialized fields copied, references inside the clone remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly object Skip = new object();
        static readonly Assembly s_StandIns = typeof(Object).Assembly;

        public static Object Clone(Object original, Transform parent, bool worldSpace, Tuple<Vector3, Quaternion> at)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null)
            {
                Object copy = original is Material ? Material.Copy((Material)original) : (Object)CloneAsset(original);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = Build(srcRoot, null, map, sources);
            root.name = srcRoot.name + "(Clone)";
            foreach (Component src in sources)
            {
                CopyFields(src, (Component)map[src], map);
                Prefabs.Reapply(src, (Component)map[src]);
            }

            Transform t = root.transform;
            if (parent != null) t.SetParent(parent, worldSpace);
            if (at != null) { t.position = at.Item1; t.rotation = at.Item2; }
            ClearBuildFlag(root);
            if (root.activeInHierarchy) Player.Activate(root);
            return map[original];
        }

        static Object CloneAsset(Object o)
        {
            Object c = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
            c.m_InstanceID = new Object().m_InstanceID;
            c.m_Destroyed = false;
            return c;
        }

        static GameObject Build(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.isStatic = src.isStatic;
            Transform st = src.transform, dt = dst.transform;
            if (parent != null) { dt.m_Parent = parent; parent.m_Children.Add(dt); }
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            map[src] = dst; map[st] = dt;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = Component.Create(c.GetType(), dst);
                Behaviour b = n as Behaviour;
                if (b != null) b.m_Enabled = ((Behaviour)c).m_Enabled;
                dst.m_Components.Add(n);
                Player.ComponentAdded(n);
                map[c] = n;
                sources.Add(c);
            }
            foreach (Transform child in st.m_Children) Build(child.m_GameObject, dt, map, sources);
            return dst;
        }

        static void ClearBuildFlag(GameObject go)
        {
            go.m_NoLifecycle = false;
            foreach (Transform c in go.transform.m_Children) ClearBuildFlag(c.m_GameObject);
        }

        /// <summary>Copies the fields Unity would serialize (for the stand-ins' own components: every field not [NonSerialized]).</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!Copied(f)) continue;
                    object v = Copy(f.GetValue(src), map, 0);
                    if (v != Skip) f.SetValue(dst, v);
                }
        }

        internal static bool Copied(FieldInfo f)
        {
            return f.DeclaringType.Assembly == s_StandIns ? !f.IsDefined(typeof(NonSerializedAttribute), false) : IsSerialized(f);
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && t != typeof(string);
        }

        /// <summary>The parameterless constructor, public or not (null when there is none).</summary>
        internal static ConstructorInfo DefaultConstructor(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (depth > 7) return Skip;
            if (t.IsArray)
            {
                if (t.GetArrayRank() != 1) return Skip;
                Array a = (Array)v;
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = Copy(a.GetValue(i), map, depth + 1);
                    if (e == Skip) return Skip;
                    r.SetValue(e, i);
                }
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v)
                {
                    object e = Copy(x, map, depth + 1);
                    if (e == Skip) return Skip;
                    l.Add(e);
                }
                return l;
            }
            if (!(IsSerializableClass(t) || t.Assembly == s_StandIns && t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)) || t.Namespace != null && t.Namespace.StartsWith("System")) return Skip;
            object n = DefaultConstructor(t) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(Fields))
                {
                    if (!Copied(f)) continue;
                    object e = Copy(f.GetValue(v), map, depth + 1);
                    if (e != Skip) f.SetValue(n, e);
                }
            return n;
        }
    }
}
