// Stand-in for the engine's prefab assets: Resources.Load reads a prefab view
// (<dataPath>/Resources/<path>.prefab, one line an object: `[child/path:] Type ... [field=value ...]`)
// and Instantiate builds a fresh copy of it, filling each serialized field the view leaves unset as
// the engine would from a saved prefab. An object or component field takes a prefab view path, or
// ./path for an object of the same view. Not the engine's asset format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class PrefabView
    {
        private sealed class Line
        {
            public string path;
            public readonly List<string> types = new List<string>();
            public readonly List<KeyValuePair<string, string>> sets = new List<KeyValuePair<string, string>>();
        }

        private static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private readonly List<Line> lines = new List<Line>();
        private string name;

        internal static GameObject Load(string path)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".prefab");
            if (loaded.TryGetValue(file, out GameObject template)) return template;
            if (!File.Exists(file)) return null;
            PrefabView view = new PrefabView { name = Path.GetFileName(path) };
            foreach (string raw in File.ReadAllLines(file))
            {
                string text = raw.Split('#')[0].Trim();
                if (text.Length == 0) continue;
                Line line = new Line();
                foreach (string token in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = token.IndexOf('=');
                    if (line.path == null && line.types.Count == 0 && line.sets.Count == 0 && token.EndsWith(":"))
                        line.path = token.TrimEnd(':');
                    else if (eq > 0) line.sets.Add(new KeyValuePair<string, string>(token.Substring(0, eq), token.Substring(eq + 1)));
                    else line.types.Add(token);
                }
                view.lines.Add(line);
            }
            template = new GameObject(view.name, true) { view = view };
            loaded[file] = template;
            return template;
        }

        internal static GameObject Build(GameObject source, Transform parent)
        {
            PrefabView view = source.view;
            // Only objects that came from Load carry a view, so any other source is refused here;
            // Unity's Instantiate copies any object it is given.
            if (view == null) throw new NotSupportedException(source.name + " was not made from a prefab view");
            GameObject root = new GameObject(view.name + "(Clone)", true) { view = view };
            Queue<Component> unfilled = new Queue<Component>();
            foreach (Line line in view.lines)
            {
                GameObject go = line.path == null ? root : Child(root, line.path);
                List<Component> added = new List<Component>();
                foreach (string typeName in line.types)
                {
                    Type type = Resolve(typeName);
                    Component c = go.GetComponent(type);
                    if (c == null || c.GetType() != type) c = go.AddComponentQuiet(type);
                    added.Add(c);
                    unfilled.Enqueue(c);
                }
                foreach (KeyValuePair<string, string> set in line.sets)
                {
                    string[] dotted = set.Key.Split('.');
                    if (dotted.Length == 3)
                    {
                        // field.N.member=value: a member of element N of an array field set above
                        Component owner = go.components.First(c => FieldOf(c, dotted[0]) != null);
                        object element = ((Array)FieldOf(owner, dotted[0]).GetValue(owner)).GetValue(int.Parse(dotted[1]));
                        FieldInfo member = element.GetType().GetField(dotted[2]);
                        member.SetValue(element, Parse(go, member, set.Value, unfilled));
                        continue;
                    }
                    Component target = added.Concat(go.components).FirstOrDefault(c => FieldOf(c, set.Key) != null)
                        ?? throw new InvalidDataException($"{view.name}: no component on {go.name} has a field {set.Key}");
                    FieldInfo f = FieldOf(target, set.Key);
                    f.SetValue(target, Parse(go, f, set.Value, unfilled));
                }
            }
            while (unfilled.Count > 0) Fill(unfilled.Dequeue(), unfilled);
            root.isTemplate = false;
            root.transform.SetParent(parent, false);
            if (root.activeInHierarchy) Engine.Activate(root);
            return root;
        }

        /// <summary>Fills the unset serialized fields of every script under root, as a saved scene holds them.</summary>
        internal static void FillScene(GameObject root)
        {
            Queue<Component> unfilled = new Queue<Component>(Engine.Walk(root, false).SelectMany(g => g.components));
            while (unfilled.Count > 0) Fill(unfilled.Dequeue(), unfilled);
        }

        private static GameObject Child(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part, true).transform;
                    next.gameObject.isTemplate = false;
                    next.SetParent(t, false);
                }
                t = next;
            }
            return t.gameObject;
        }

        private static Type Resolve(string typeName)
        {
            lock (types)
            {
                if (types.TryGetValue(typeName, out Type found)) return found;
                found = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                    .FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t))
                    ?? throw new InvalidDataException("no component type " + typeName);
                types[typeName] = found;
                return found;
            }
        }

        private static bool IsScript(Type t)
        {
            return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(PrefabView).Assembly;
        }

        private static FieldInfo FieldOf(Component c, string field)
        {
            return c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        private static object Parse(GameObject go, FieldInfo f, string value, Queue<Component> unfilled)
        {
            Type t = f.FieldType;
            if (t == typeof(string)) return value.Replace("\\s", " ");
            if (t.IsEnum) return Enum.Parse(t, value);
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                // ./path: an object of this view, from its root; else a prefab view
                GameObject target = value.StartsWith("./") ? Child(go.transform.root.gameObject, value.Substring(2))
                    : Load(value) ?? throw new InvalidDataException("no prefab view " + value);
                if (t == typeof(GameObject)) return target;
                return target.GetComponent(t) ?? target.AddComponentQuiet(t);
            }
            if (t == typeof(Color))
            {
                float[] c = value.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1);
            }
            if (t.IsArray)
            {
                int count = int.Parse(value, CultureInfo.InvariantCulture);
                Array array = Array.CreateInstance(t.GetElementType(), count);
                for (int i = 0; i < count; i++) array.SetValue(Named(go, f.Name + i, t.GetElementType(), unfilled), i);
                return array;
            }
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        /// <summary>The child named so (made if needed), as the type asks: the object, its transform or its component.</summary>
        private static object Named(GameObject owner, string childName, Type type, Queue<Component> unfilled)
        {
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                return type.IsValueType || type.IsDefined(typeof(SerializableAttribute)) ? Activator.CreateInstance(type) : null;
            GameObject child = Engine.Walk(owner, false).Skip(1).FirstOrDefault(g => g.name == childName) ?? Child(owner, childName);
            if (type == typeof(GameObject)) return child;
            Component c = child.GetComponent(type);
            if (c == null)
            {
                c = child.AddComponentQuiet(type);
                unfilled.Enqueue(c);
            }
            return c;
        }

        private static void Fill(Component c, Queue<Component> unfilled)
        {
            if (!IsScript(c.GetType())) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(HideInInspector)) || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                object value = null;
                // An unassigned script-type reference is looked up on this object and then its
                // parents, and other object fields get a child named after the field; in Unity, a
                // reference that the prefab does not hold stays null.
                if (IsScript(t))
                    for (Transform p = c.transform; p != null && value == null; p = p.parent)
                        value = p.gameObject.GetComponent(t);
                if (value != null) { }
                else if (t == typeof(string)) value = "";
                else if (t == typeof(Sprite)) value = new Sprite { name = f.Name };
                else if (t == typeof(Transform)) value = ((GameObject)Named(c.gameObject, f.Name, typeof(GameObject), unfilled)).transform;
                else if ((t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && !t.IsAbstract)
                    value = Named(c.gameObject, f.Name, t, unfilled);
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (typeof(IList).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) value = Activator.CreateInstance(t);
                else if (t.IsDefined(typeof(SerializableAttribute)) && t.GetConstructor(Type.EmptyTypes) != null) value = Activator.CreateInstance(t);
                if (value != null) f.SetValue(c, value);
            }
        }
    }
}
