// Stand-in for the Unity engine (UnityEngine): Resources read from the folder Player.ResourcesPath (prefab descriptors, text assets, blank art).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly HashSet<string> s_Building = new HashSet<string>();
        static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".sql", ".xml", ".csv", ".htm", ".html", ".yaml" };

        internal static void ClearCache() { s_Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            path = (path ?? "").Replace('\\', '/').Trim('/');
            Object asset = LoadFile(path);
            if (asset != null)
            {
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
                GameObject go = asset as GameObject;
                if (go != null && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
                if (asset is Texture2D && systemTypeInstance == typeof(Sprite)) return Sprite.Create((Texture2D)asset, new Rect(0, 0, ((Texture2D)asset).width, ((Texture2D)asset).height), new Vector2(0.5f, 0.5f));
            }
            return Placeholder(path, systemTypeInstance);
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = (path ?? "").Replace('\\', '/').Trim('/');
            string dir = Path.Combine(Player.ResourcesPath, path);
            List<Object> result = new List<Object>();
            IEnumerable<string> files = Directory.Exists(dir)
                ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                : Enumerable.Empty<string>();
            foreach (string file in files)
            {
                string rel = Path.GetRelativePath(Player.ResourcesPath, file).Replace('\\', '/');
                string ext = Path.GetExtension(rel);
                if (ext == ".meta") continue;
                Object o = LoadFile(rel.Substring(0, rel.Length - ext.Length));
                if (o != null && systemTypeInstance.IsInstanceOfType(o) && !result.Contains(o)) result.Add(o);
            }
            if (result.Count == 0)
            {
                Object single = LoadFile(path);
                if (single != null && systemTypeInstance.IsInstanceOfType(single)) result.Add(single);
            }
            return result.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (string key in s_Cache.Where(kv => kv.Value == (object)assetToUnload).Select(kv => kv.Key).ToArray()) s_Cache.Remove(key);
        }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Player.SceneObjects(type, true).Concat(s_Cache.Values.Where(type.IsInstanceOfType)).Distinct().ToArray();
        }

        // ---- files ----
        static Object LoadFile(string path)
        {
            Object cached;
            if (s_Cache.TryGetValue(path, out cached) && cached) return cached;
            // Unity's resource paths ignore case: the exact file first, then any casing (in every folder of that name: ui/ and UI/).
            IEnumerable<string> dirs = new[] { Player.ResourcesPath };
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                string part = parts[i];
                dirs = dirs.Where(Directory.Exists).SelectMany(d => Directory.GetDirectories(d)
                    .Where(x => string.Equals(Path.GetFileName(x), part, StringComparison.OrdinalIgnoreCase))).ToArray();
            }
            string name = parts[parts.Length - 1];
            string file = dirs.Where(Directory.Exists).SelectMany(Directory.GetFiles)
                .Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase) && Path.GetExtension(f) != ".meta")
                .OrderBy(f => f.Substring(Player.ResourcesPath.Length).Replace('\\', '/').TrimStart('/') == path + Path.GetExtension(f) ? 0 : 1)
                .ThenBy(f => Path.GetExtension(f) == ".prefab" ? 0 : 1).FirstOrDefault();
            if (file == null) return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset;
            if (ext == ".prefab")
            {
                if (!s_Building.Add(path)) { Debug.LogWarning("Prefab " + path + " refers to itself"); return null; }
                try { asset = Prefabs.Build(path, File.ReadAllLines(file)); }
                finally { s_Building.Remove(path); }
            }
            else if (s_TextExtensions.Contains(ext)) asset = new TextAsset(File.ReadAllBytes(file));
            else if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(File.ReadAllBytes(file));
                asset = tex;
            }
            else return null;
            asset.name = name;
            s_Cache[path] = asset;
            return asset;
        }

        /// <summary>Art that isn't there comes back blank, named after the path; other missing things are null.</summary>
        static Object Placeholder(string path, Type type)
        {
            if (type == typeof(Object) || typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type) || typeof(TextAsset).IsAssignableFrom(type))
                return null;
            string key = path + "\n" + type.FullName;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached) return cached;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object o;
            if (type.IsAssignableFrom(typeof(Texture2D))) o = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Material)) o = new Material(Shader.Find("Standard"));
            else if (!type.IsAbstract && Cloner.DefaultConstructor(type) != null)
                o = (Object)Activator.CreateInstance(type, true);
            else return null;
            o.name = name;
            s_Cache[key] = o;
            return o;
        }
    }

    /// <summary>
    /// Prefab descriptors (Resources/&lt;path&gt;.prefab), one directive a line, '#' starts a comment:
    /// <c>component Type</c> (on the root), <c>child A/B [Type...]</c>, <c>field [A/B:]name prefab Path</c>, <c>field [A/B:]name count N</c>, <c>field [A/B:]name ref C/D</c>,
    /// <c>button A/B Method [targetPath]</c> (a UIButton whose onClick calls Method on the first component of the root, or of
    /// the target, that has it), <c>set [A/B:]name value</c> (a field or settable property: number, bool, "string", enum name).
    /// Serialized GameObject/Component fields left unset get the object named after the field (a new child if there is none).
    /// </summary>
    internal static class Prefabs
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const int MaxDepth = 3;
        static Dictionary<string, Type> s_TypesByName;

        public static GameObject Build(string path, string[] lines)
        {
            GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
            List<string[]> fieldLines = new List<string[]>();
            List<GameObject> declared = new List<GameObject> { root };
            HashSet<string> set = new HashSet<string>();
            List<string[]> buttonLines = new List<string[]>(), setLines = new List<string[]>();
            foreach (string raw in lines)
            {
                string[] p = Tokens(raw);
                if (p.Length == 0) continue;
                switch (p[0])
                {
                    case "component":
                        foreach (string tn in p.Skip(1)) Add(root, tn, path);
                        break;
                    case "child":
                        if (p.Length < 2) break;
                        GameObject child = Child(root, p[1]);
                        declared.Add(child);
                        foreach (string tn in p.Skip(2)) Add(child, tn, path);
                        break;
                    case "field":
                        if (p.Length >= 4) { fieldLines.Add(p); set.Add(p[1]); }
                        else Debug.LogWarning("Prefab " + path + ": bad line '" + raw + "'");
                        break;
                    case "button":
                        if (p.Length < 3) { Debug.LogWarning("Prefab " + path + ": bad line '" + raw + "'"); break; }
                        GameObject button = Child(root, p[1]);
                        declared.Add(button);
                        if (button.GetComponent<UIButton>() == null && button.GetComponent<UIPopupList>() == null && button.GetComponent<UIProgressBar>() == null && button.GetComponent<UIInput>() == null) button.AddComponent<UIButton>();
                        buttonLines.Add(p);
                        break;
                    case "set":
                        if (p.Length == 3) setLines.Add(p);
                        else Debug.LogWarning("Prefab " + path + ": bad line '" + raw + "'");
                        break;
                    default:
                        Debug.LogWarning("Prefab " + path + ": unknown directive '" + raw + "'");
                        break;
                }
            }
            foreach (string[] p in fieldLines) SetField(root, p, path, declared);
            // References to declared objects first, so the auto-fill doesn't make objects of its own for those fields.
            foreach (string[] p in setLines) if (p[2].StartsWith("@")) SetValue(root, p, path);
            foreach (GameObject go in declared.Distinct().ToArray()) Fill(go, new List<Type>(), 0, go == root ? set : null);
            foreach (string[] p in buttonLines) Wire(root, p, path);
            foreach (string[] p in setLines) if (!p[2].StartsWith("@")) SetValue(root, p, path);
            return root;
        }

        // Splits a line on blanks; "..." keeps its blanks (\" \\ \n inside), '#' outside quotes starts a comment.
        static string[] Tokens(string raw)
        {
            List<string> tokens = new List<string>();
            System.Text.StringBuilder sb = null;
            for (int i = 0; i < raw.Length; i++)
            {
                char ch = raw[i];
                if (ch == '#') break;
                if (ch == ' ' || ch == '\t')
                {
                    if (sb != null) { tokens.Add(sb.ToString()); sb = null; }
                    continue;
                }
                if (sb == null) sb = new System.Text.StringBuilder();
                if (ch != '"') { sb.Append(ch); continue; }
                for (i++; i < raw.Length && raw[i] != '"'; i++)
                {
                    if (raw[i] == '\\' && i + 1 < raw.Length) { i++; sb.Append(raw[i] == 'n' ? '\n' : raw[i]); }
                    else sb.Append(raw[i]);
                }
            }
            if (sb != null) tokens.Add(sb.ToString());
            return tokens.ToArray();
        }

        // button <childPath> <Method> [<targetPath>] (a popup list's or slider's onChange, an input's onSubmit, else a button's onClick): the clone's delegate points at the clone's component (Cloner remaps mTarget).
        static void Wire(GameObject root, string[] p, string path)
        {
            Transform target = p.Length > 3 ? root.transform.Find(p[3]) : root.transform;
            MonoBehaviour handler = target == null ? null : target.m_GameObject.m_Components.OfType<MonoBehaviour>().FirstOrDefault(c => HasHandler(c.GetType(), p[2]));
            if (handler == null) { Debug.LogWarning("Prefab " + path + ": no component with " + p[2] + "() at " + (p.Length > 3 ? p[3] : "the root")); return; }
            int colon = p[1].LastIndexOf(':');
            UIPopupList popup = colon < 0 ? root.transform.Find(p[1]).GetComponent<UIPopupList>() : null;
            UIProgressBar bar = colon < 0 ? root.transform.Find(p[1]).GetComponent<UIProgressBar>() : null;
            UIInput input = colon < 0 ? root.transform.Find(p[1]).GetComponent<UIInput>() : null;
            List<EventDelegate> list = colon < 0 ? (popup != null ? popup.onChange : bar != null ? bar.onChange : input != null ? input.onSubmit : root.transform.Find(p[1]).GetComponent<UIButton>().onClick)
                : root.transform.Find(p[1].Substring(0, colon)).m_GameObject.m_Components.Select(c => FindField(c.GetType(), p[1].Substring(colon + 1)) is FieldInfo f
                    ? f.GetValue(c) as List<EventDelegate> : null).FirstOrDefault(l => l != null);
            if (list == null) { Debug.LogWarning("Prefab " + path + ": no event list " + p[1]); return; }
            EventDelegate.Add(list, new EventDelegate(handler, p[2]));
        }

        static bool HasHandler(Type type, string method)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(method, Fields, null, Type.EmptyTypes, null);
                if (mi != null && mi.ReturnType == typeof(void)) return true;
            }
            return false;
        }

        // Values given to properties, or to fields Instantiate doesn't copy: set again on each clone.
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Component, List<Action<Component>>> s_Reapply =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Component, List<Action<Component>>>();

        internal static void Reapply(Component src, Component clone)
        {
            List<Action<Component>> sets;
            if (s_Reapply.TryGetValue(src, out sets)) foreach (Action<Component> a in sets) a(clone);
        }

        // set [<childPath>:]<name> <value>: the first component (of the root or that child) with such a field or settable property,
        // else the object itself (layer, tag). <name> may go down serialized values as Unity's serialization holds them:
        // splines[0].knots[2].p (a list or array grows to the index with new elements). Vectors, quaternions (x,y,z,w)
        // and colors are written (1,0,2), without blanks; @<path> is a reference to the descriptor's object at that path
        // (@ alone: the root), or to its component of the member's type.
        static void SetValue(GameObject root, string[] p, string path)
        {
            int colon = p[1].LastIndexOf(':');
            string name = colon < 0 ? p[1] : p[1].Substring(colon + 1);
            Transform at = colon < 0 ? root.transform : root.transform.Find(p[1].Substring(0, colon));
            if (at == null) { Debug.LogWarning("Prefab " + path + ": no child " + p[1].Substring(0, colon)); return; }
            string[] steps = name.Split('.');
            string first = steps[0].Split('[')[0];
            foreach (object c in at.m_GameObject.m_Components.Cast<object>().Concat(new object[] { at.m_GameObject }))
            {
                FieldInfo f = c is GameObject ? null : FindField(c.GetType(), first);
                PropertyInfo prop = f != null ? null : FindProperty(c.GetType(), first);
                if (f == null && prop == null) continue;
                object v;
                try { v = Parse(MemberType(c.GetType(), steps), p[2], root); }
                catch (Exception) { Debug.LogWarning("Prefab " + path + ": " + p[2] + " is no value for " + p[1]); return; }
                Action<object> apply = o => Assign(o, steps, 0, v);
                apply(c);
                Component comp = c as Component;
                if (comp != null && (f == null || !Cloner.Copied(f)) && !(v is Object)) s_Reapply.GetOrCreateValue(comp).Add(o => apply(o));
                return;
            }
            Debug.LogWarning("Prefab " + path + ": no field or property " + name + " on " + at.name + " or its components");
        }

        // The type at the end of a member path (a list's or array's element type where the last step has an index).
        static Type MemberType(Type type, string[] steps)
        {
            foreach (string step in steps)
            {
                string member = step.Split('[')[0];
                FieldInfo f = FindField(type, member);
                type = f != null ? f.FieldType : FindProperty(type, member).PropertyType;
                if (step.Contains("[")) type = ElementType(type);
            }
            return type;
        }

        static Type ElementType(Type list) { return list.IsArray ? list.GetElementType() : list.GetGenericArguments()[0]; }

        // Sets steps[i..] of o to v: the step's member (the list element it indexes), then on down.
        static object Assign(object o, string[] steps, int i, object v)
        {
            string step = steps[i];
            int bracket = step.IndexOf('[');
            string member = bracket < 0 ? step : step.Substring(0, bracket);
            FieldInfo f = FindField(o.GetType(), member);
            PropertyInfo prop = f != null ? null : FindProperty(o.GetType(), member);
            Type type = f != null ? f.FieldType : prop.PropertyType;
            object cur = f != null ? f.GetValue(o) : prop.GetValue(o);
            if (bracket >= 0)
            {
                int index = int.Parse(step.Substring(bracket + 1, step.IndexOf(']') - bracket - 1), System.Globalization.CultureInfo.InvariantCulture);
                Type et = ElementType(type);
                IList list = cur as IList ?? (IList)(type.IsArray ? Array.CreateInstance(et, 0) : Activator.CreateInstance(type));
                if (list.Count <= index)
                {
                    List<object> items = list.Cast<object>().ToList();
                    while (items.Count <= index) items.Add(et.IsValueType ? Activator.CreateInstance(et) : et == typeof(string) ? "" : Cloner.DefaultConstructor(et) != null && !typeof(Object).IsAssignableFrom(et) ? Activator.CreateInstance(et, true) : null);
                    if (type.IsArray) { Array grown = Array.CreateInstance(et, items.Count); for (int k = 0; k < items.Count; k++) grown.SetValue(items[k], k); list = grown; }
                    else for (int k = list.Count; k < items.Count; k++) list.Add(items[k]);
                }
                list[index] = i + 1 < steps.Length ? Assign(list[index], steps, i + 1, v) : v;
                cur = list;
            }
            else cur = i + 1 < steps.Length ? Assign(cur, steps, i + 1, v) : v;
            if (f != null) f.SetValue(o, cur); else prop.SetValue(o, cur);
            return o;
        }

        static object Parse(Type type, string text, GameObject root)
        {
            if (text.StartsWith("@") && typeof(Object).IsAssignableFrom(type))
            {
                Transform t = text.Length == 1 ? root.transform : root.transform.Find(text.Substring(1));
                if (type == typeof(GameObject)) return t.m_GameObject;
                return type == typeof(Transform) ? t : t.GetComponent(type) ?? throw new ArgumentException(text);
            }
            // an asset the prefab refers to (a texture): the resource at the path, blank art when there is none
            if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                return Resources.Load(text, type) ?? throw new ArgumentException(text);
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(string)) return text;
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Quaternion) || type == typeof(Color))
            {
                float[] n = text.Trim('(', ')').Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
                if (type == typeof(Vector4)) return new Vector4(n[0], n[1], n[2], n[3]);
                if (type == typeof(Quaternion)) return new Quaternion(n[0], n[1], n[2], n[3]);
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            }
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        static PropertyInfo FindProperty(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                PropertyInfo prop = t.GetProperty(name, Fields);
                if (prop != null && prop.GetIndexParameters().Length == 0 && prop.GetSetMethod(true) != null) return prop;
            }
            return null;
        }

        static Type FindType(string name)
        {
            if (s_TypesByName == null)
            {
                s_TypesByName = new Dictionary<string, Type>();
                try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (Type t in types)
                    {
                        if (!typeof(Component).IsAssignableFrom(t)) continue;
                        s_TypesByName[t.FullName] = t;
                        if (!s_TypesByName.ContainsKey(t.Name)) s_TypesByName[t.Name] = t;
                    }
                }
            }
            Type found;
            if (!s_TypesByName.TryGetValue(name, out found))
            {
                s_TypesByName = null;
                found = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
            }
            return found;
        }

        static void Add(GameObject go, string typeName, string path)
        {
            Type t = FindType(typeName);
            if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract) { Debug.LogWarning("Prefab " + path + ": no component type " + typeName); return; }
            if (t != typeof(Transform)) go.AddComponent(t);
        }

        static GameObject Child(GameObject root, string childPath)
        {
            Transform t = root.transform;
            foreach (string part in childPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Transform next = t.Find(part);
                if (next == null) next = NewChild(t, part).transform;
                t = next;
            }
            return t.gameObject;
        }

        static GameObject NewChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name, true);
            go.transform.m_Parent = parent;
            parent.m_Children.Add(go.transform);
            return go;
        }

        static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Fields);
                if (f != null) return f;
            }
            return null;
        }

        static void SetField(GameObject root, string[] p, string path, List<GameObject> declared)
        {
            // field [<childPath>:]<name> ...: on the root's components or on that child's.
            int colon = p[1].LastIndexOf(':');
            Transform at = colon < 0 ? root.transform : root.transform.Find(p[1].Substring(0, colon));
            if (at == null) { Debug.LogWarning("Prefab " + path + ": no child " + p[1].Substring(0, colon)); return; }
            string name = p[1].Substring(colon + 1);
            foreach (Component c in at.m_GameObject.m_Components)
            {
                FieldInfo f = FindField(c.GetType(), name);
                if (f == null) continue;
                if (p[2] == "prefab")
                {
                    GameObject prefab = Resources.Load(p[3], typeof(GameObject)) as GameObject;
                    if (prefab == null) Debug.LogWarning("Prefab " + path + ": no prefab " + p[3]);
                    else if (f.FieldType.IsAssignableFrom(typeof(GameObject))) f.SetValue(c, prefab);
                    else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, prefab.GetComponent(f.FieldType));
                }
                else if (p[2] == "ref")
                {
                    // field <name> ref <childPath>: the object the descriptor declared there (several fields may share one)
                    Transform r = root.transform.Find(p[3]);
                    if (r == null) Debug.LogWarning("Prefab " + path + ": no child " + p[3]);
                    else if (f.FieldType.IsAssignableFrom(typeof(GameObject))) f.SetValue(c, r.m_GameObject);
                    else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, r.GetComponent(f.FieldType));
                }
                else if (p[2] == "count")
                {
                    int n = int.Parse(p[3]);
                    Type et = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : null;
                    if (et == null) { Debug.LogWarning("Prefab " + path + ": field " + p[1] + " is not an array or list"); return; }
                    IList list = f.FieldType.IsArray ? (IList)Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(f.FieldType);
                    for (int i = 0; i < n; i++)
                    {
                        // an element the descriptor declared (child, button) under the element's name is that element
                        Transform named = Named(at, name + "_" + i);
                        object e = named == null ? NewValue(et, at, name + "_" + i) : et == typeof(GameObject) ? named.m_GameObject
                            : (object)(named.GetComponent(et) ?? named.m_GameObject.AddComponent(et));
                        if (f.FieldType.IsArray) list[i] = e; else list.Add(e);
                        if (e is Component) declared.Add(((Component)e).gameObject);
                    }
                    f.SetValue(c, list);
                }
                return;
            }
            Debug.LogWarning("Prefab " + path + ": no field " + p[1] + " on " + at.name + "'s components");
        }

        static object NewValue(Type t, Transform parent, string name)
        {
            if (t == typeof(GameObject)) return NewChild(parent, name);
            if (t == typeof(Transform)) return NewChild(parent, name).transform;
            if (typeof(Component).IsAssignableFrom(t)) return t.IsAbstract ? null : NewChild(parent, name).AddComponent(t);
            if (t == typeof(string)) return "";
            if (t.IsValueType) return Activator.CreateInstance(t);
            if (typeof(Object).IsAssignableFrom(t) || t.IsAbstract || Cloner.DefaultConstructor(t) == null) return null;
            return Activator.CreateInstance(t, true);
        }

        // Gives unset serialized fields what Unity's deserialization would: child objects for scene references,
        // empty arrays/lists and strings, new instances of [Serializable] classes.
        static void Fill(GameObject go, List<Type> chain, int depth, HashSet<string> set)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                chain.Add(c.GetType());
                for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Fields))
                    {
                        if (!Cloner.IsSerialized(f) || (set != null && set.Contains(f.Name))) continue;
                        Type ft = f.FieldType;
                        object cur = f.GetValue(c);
                        IList list = cur as IList;
                        if (list != null && depth < MaxDepth)
                        {
                            Type et = ft.IsArray ? ft.GetElementType() : ft.IsGenericType ? ft.GetGenericArguments()[0] : null;
                            if (et != null && Fillable(et, chain))
                                for (int i = 0; i < list.Count; i++)
                                    if (list[i] == null) list[i] = NewFilled(et, go, f.Name + "_" + i, chain, depth);
                        }
                        if (cur != null) continue;
                        if (ft == typeof(string)) f.SetValue(c, "");
                        else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                        else if (Cloner.IsSerializableClass(ft) && Cloner.DefaultConstructor(ft) != null)
                            f.SetValue(c, Activator.CreateInstance(ft, true));
                        // a field the inspector hides was never wired in the editor: it stays null (UIMainCar.MyCar)
                        else if (depth < MaxDepth && Fillable(ft, chain) && !f.IsDefined(typeof(HideInInspector), false)) f.SetValue(c, NewFilled(ft, go, f.Name, chain, depth));
                    }
                chain.RemoveAt(chain.Count - 1);
            }
        }

        static Transform Named(Transform t, string name)
        {
            foreach (Transform c in t.m_Children) if (c.name == name) return c;
            foreach (Transform c in t.m_Children)
            {
                Transform found = Named(c, name);
                if (found != null) return found;
            }
            return null;
        }

        static bool Fillable(Type t, List<Type> chain)
        {
            return t == typeof(GameObject) || t == typeof(Transform) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !chain.Any(a => t.IsAssignableFrom(a));
        }

        static object NewFilled(Type t, GameObject go, string name, List<Type> chain, int depth)
        {
            // An object the descriptor declared under that name (child, button) is the one the field points at.
            Transform named = Named(go.transform, name);
            if (named != null)
            {
                if (t == typeof(GameObject)) return named.m_GameObject;
                return named.GetComponent(t) ?? (t.IsAbstract ? null : named.m_GameObject.AddComponent(t));
            }
            object v = NewValue(t, go.transform, name);
            Component vc = v as Component;
            if (vc != null && vc.m_GameObject.m_Components.Count > 1) Fill(vc.m_GameObject, chain, depth + 1, null);
            return v;
        }
    }
}
