// Stand-in for Unity's engine: Resources.Load from the folder EngineHost.ResourcesPath, the asset types
// (TextAsset, Texture2D, Sprite, Material, AudioClip, ScriptableObject, AssetBundle) and the reader of prefab text files.
//
// Prefab file format (a ".prefab" file; one GameObject a line, two spaces of indent a level deeper):
//     Name Component Component(field=value, field=value) ...
//   - A leading "-" before the name marks an inactive object. A name with spaces is written in quotes ("Scroll View").
//     "#" starts a comment line.
//   - The first line is the prefab root (one root only). Transform is implicit; "Transform(localPosition=(0,10,0))"
//     sets values on it.
//   - A component is any Component type found by its simple name in the loaded assemblies (Game, NGUI, UnityEngine).
//   - field: a public or private instance field, or a settable property, of the component or its base types.
//   - value: a number; true/false; "text" (\" \\ \n escapes); an enum member name (A|B for flags); (x,y[,z[,w]]) for a
//     Vector2/3/4, (r,g,b[,a]) for a Color; null; [v, v, ...] for arrays and lists; or, for a GameObject, Transform or
//     component field, a slash path to an object of the same file from the root's children ("Center/Btn_Back"; "."
//     is the root): the object, its Transform, or its component of the field's type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>The asset at Resources/&lt;path&gt;.* of the given type, or null when there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string full = Path.Combine(EngineHost.ResourcesPath, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full), leaf = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            var files = Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), leaf, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileNameWithoutExtension(f) == leaf ? 0 : 1);
            bool wantComponent = typeof(Component).IsAssignableFrom(systemTypeInstance);
            foreach (var f in files)
            {
                Type kind = KindOf(f);
                if (!systemTypeInstance.IsAssignableFrom(kind) && !(wantComponent && kind == typeof(GameObject))) continue;
                Object asset;
                lock (cache)
                    if (!cache.TryGetValue(f, out asset))
                    {
                        try { asset = Read(f, kind); }
                        catch (Exception e) { EngineHost.Report(new FormatException("Resources.Load(\"" + path + "\"): " + e.Message, e)); return null; }
                        cache[f] = asset;
                    }
                if (wantComponent) { var c = ((GameObject)asset).GetComponent(systemTypeInstance); if (c != null) return c; continue; }
                return asset;
            }
            return null;
        }

        static Type KindOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".prefab": return typeof(GameObject);
                case ".png": case ".jpg": case ".jpeg": return typeof(Texture2D);
                case ".mat": return typeof(Material);
                // Any extension not listed, audio files included, loads as a TextAsset, so
                // Load<AudioClip> and Load<Sprite> never find anything here, unlike Unity, which
                // imports sound files as AudioClip and images set up as sprites as Sprite.
                default: return typeof(TextAsset);
            }
        }

        static Object Read(string file, Type kind)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            if (kind == typeof(GameObject)) return PrefabReader.Read(File.ReadAllLines(file), file);
            if (kind == typeof(Material)) return new Material { name = name };
            if (kind == typeof(Texture2D)) return new Texture2D(File.ReadAllBytes(file)) { name = name };
            return new TextAsset(File.ReadAllText(file)) { name = name, bytes = File.ReadAllBytes(file) };
        }

        /// <summary>
        /// Does nothing here, whereas Unity's UnloadUnusedAssets frees assets no longer referenced,
        /// and the assets in the cache stay loaded.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        string mText;
        byte[] mBytes;
        public TextAsset(string text) { mText = text; }
        public string text => mText;
        public byte[] bytes { get => mBytes ?? Encoding.UTF8.GetBytes(mText); internal set => mBytes = value; }
        public override string ToString() => mText;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>A placeholder for an image file: it knows its size (from a PNG header), not its pixels.</summary>
    public class Texture2D : Texture
    {
        /// <summary>
        /// Only the width and height are read; for a JPEG, or any file without the PNG signature,
        /// both stay 0, unlike Unity, which reports the image's real size.
        /// </summary>
        internal Texture2D(byte[] png)
        {
            if (png.Length < 24 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G') return;
            // The PNG header stores the width big-endian in bytes 16 to 19: bytes 0, 0, 2, 128
            // give 2 × 256 + 128 = 640.
            width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
            height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
        }
    }

    public class Sprite : Object { }
    /// <summary>
    /// The constructor is internal, so game code cannot call new Material(shader) as it can in
    /// Unity; only Resources.Load makes one, from a .mat file, and its contents are not read.
    /// </summary>
    public class Material : Object { internal Material() { } }
    /// <summary>Sound data, never heard here: AudioClip.Create makes a clip of silence.</summary>
    public class AudioClip : Object
    {
        /// <summary>
        /// lengthSamples, channels, frequency and stream are ignored here, while Unity's Create
        /// uses them to size and set up the clip.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
    }
    public class ScriptableObject : Object { }

    /// <summary>No asset bundles are built here: a bundle has no assets.</summary>
    public class AssetBundle : Object
    {
        /// <summary>
        /// Every name gives null here, while Unity's LoadAsset returns the asset of that name held
        /// in the bundle.
        /// </summary>
        public Object LoadAsset(string name) => null;
    }

    /// <summary>Reads the prefab text format (see the top of this file) into an inactive template outside the scene.</summary>
    static class PrefabReader
    {
        static Dictionary<string, Type> types;
        static int assemblyCount;

        internal static GameObject Read(string[] lines, string file)
        {
            GameObject root = null;
            var stack = new List<GameObject>();
            var sets = new List<(Component comp, string key, string value, int line)>();
            for (int n = 0; n < lines.Length; n++)
            {
                string raw = lines[n].TrimEnd();
                string body = raw.TrimStart(' ');
                if (body.Length == 0 || body[0] == '#') continue;
                int indent = raw.Length - body.Length, level = indent / 2;
                string at = " (" + Path.GetFileName(file) + ":" + (n + 1) + ")";
                if (indent % 2 != 0 || body[0] == '\t' || level > stack.Count || (level == 0 && root != null) || (level > 0 && root == null))
                    throw new FormatException("bad indent" + at);
                bool inactive = body[0] == '-';
                if (inactive) body = body.Substring(1);
                int i = 0;
                bool quoted = body[0] == '"';   // a name with spaces is written in quotes: "Scroll View"
                if (quoted) { i = body.IndexOf('"', 1); if (i < 0) throw new FormatException("missing '\"'" + at); i++; }
                else while (i < body.Length && body[i] != ' ') i++;
                var go = new GameObject(quoted ? body.Substring(1, i - 2) : body.Substring(0, i), true);
                if (inactive) go.SetActive(false);
                if (level == 0) root = go; else go.transform.SetParentQuiet(stack[level - 1].transform, false);
                stack.RemoveRange(level, stack.Count - level);
                stack.Add(go);
                var auto = new List<Component>();
                while (true)
                {
                    while (i < body.Length && body[i] == ' ') i++;
                    if (i >= body.Length) break;
                    int s = i;
                    while (i < body.Length && (char.IsLetterOrDigit(body[i]) || body[i] == '_')) i++;
                    string typeName = body.Substring(s, i - s);
                    Type type = typeName.Length > 0 ? FindType(typeName) : null;
                    if (type == null) throw new FormatException("unknown component '" + typeName + "'" + at);
                    Component comp = auto.Find(c => c.GetType() == type);
                    if (comp != null) auto.Remove(comp);
                    else
                    {
                        var before = new List<Component>(go.components);
                        comp = go.AddComponent(type);
                        auto.AddRange(go.components.Where(c => c != comp && !before.Contains(c)));
                    }
                    if (i < body.Length && body[i] == '(')
                    {
                        int e = Closing(body, i);
                        if (e < 0) throw new FormatException("missing ')'" + at);
                        foreach (var arg in Split(body.Substring(i + 1, e - i - 1), ','))
                        {
                            int eq = arg.IndexOf('=');
                            if (eq <= 0) throw new FormatException("expected field=value in '" + arg + "'" + at);
                            sets.Add((comp, arg.Substring(0, eq).Trim(), arg.Substring(eq + 1).Trim(), n + 1));
                        }
                        i = e + 1;
                    }
                }
            }
            if (root == null) throw new FormatException("empty prefab " + file);
            foreach (var (comp, key, value, line) in sets)
            {
                string at = " (" + Path.GetFileName(file) + ":" + line + ")";
                try { Assign(comp, key, value, root); }
                catch (Exception e) { throw new FormatException(comp.GetType().Name + "." + key + "=" + value + ": " + e.Message + at, e); }
            }
            return root;
        }

        static Type FindType(string name)
        {
            for (int attempt = 0; attempt < 2; attempt++)
            {
                var asms = AppDomain.CurrentDomain.GetAssemblies();
                if (types == null || asms.Length != assemblyCount)
                {
                    assemblyCount = asms.Length;
                    types = new Dictionary<string, Type>();
                    foreach (var a in asms)
                    {
                        Type[] ts;
                        try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
                        foreach (var t in ts)
                            if (!t.IsAbstract && !t.IsGenericTypeDefinition && typeof(Component).IsAssignableFrom(t) && !types.ContainsKey(t.Name)) types[t.Name] = t;
                    }
                }
                if (types.TryGetValue(name, out var found)) return found;
                // Maybe in an assembly not loaded yet: load what the loaded ones reference, then look again.
                foreach (var a in asms)
                    foreach (var r in a.GetReferencedAssemblies())
                        if (!asms.Any(x => x.GetName().Name == r.Name)) { try { Assembly.Load(r); } catch { } }
            }
            return null;
        }

        static int Closing(string s, int open)
        {
            int depth = 0; bool quoted = false;
            for (int i = open; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted) { if (c == '\\') i++; else if (c == '"') quoted = false; }
                else if (c == '"') quoted = true;
                else if (c == '(' || c == '[') depth++;
                else if ((c == ')' || c == ']') && --depth == 0) return i;
            }
            return -1;
        }

        /// <summary>Splits at separators outside quotes, parentheses and brackets.</summary>
        static List<string> Split(string s, char sep)
        {
            var parts = new List<string>();
            int depth = 0, start = 0; bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted) { if (c == '\\') i++; else if (c == '"') quoted = false; }
                else if (c == '"') quoted = true;
                else if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (c == sep && depth == 0) { parts.Add(s.Substring(start, i - start).Trim()); start = i + 1; }
            }
            string last = s.Substring(start).Trim();
            if (last.Length > 0 || parts.Count > 0) parts.Add(last);
            return parts;
        }

        static void Assign(Component comp, string key, string value, GameObject root)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = comp.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(key, all);
                if (f != null) { f.SetValue(comp, Parse(value, f.FieldType, root)); return; }
                var p = t.GetProperty(key, all);
                if (p != null && p.GetSetMethod(true) != null) { p.SetValue(comp, Parse(value, p.PropertyType, root)); return; }
            }
            throw new MissingMemberException("no such field or property");
        }

        static float F(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

        static object Parse(string s, Type t, GameObject root)
        {
            if (s == "null" && !t.IsValueType) return null;
            if (t == typeof(string))
            {
                if (s.Length < 2 || s[0] != '"' || s[s.Length - 1] != '"') return s;
                var b = new StringBuilder();
                for (int i = 1; i < s.Length - 1; i++)
                {
                    if (s[i] == '\\' && i + 1 < s.Length - 1) { char c = s[++i]; b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c); }
                    else b.Append(s[i]);
                }
                return b.ToString();
            }
            if (t.IsEnum) return Enum.Parse(t, s.Replace('|', ','), true);
            if (t == typeof(bool)) return bool.Parse(s);
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color))
            {
                if (s.Length < 2 || s[0] != '(' || s[s.Length - 1] != ')') throw new FormatException("expected (x,y,...)");
                float[] v = s.Substring(1, s.Length - 2).Split(',').Select(F).ToArray();
                float At(int i, float d) => i < v.Length ? v[i] : d;
                if (t == typeof(Vector2)) return new Vector2(At(0, 0), At(1, 0));
                if (t == typeof(Vector3)) return new Vector3(At(0, 0), At(1, 0), At(2, 0));
                if (t == typeof(Vector4)) return new Vector4(At(0, 0), At(1, 0), At(2, 0), At(3, 0));
                return new Color(At(0, 0), At(1, 0), At(2, 0), At(3, 1));
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                if (s.Length < 2 || s[0] != '[' || s[s.Length - 1] != ']') throw new FormatException("expected [a, b, ...]");
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = Split(s.Substring(1, s.Length - 2), ',').Select(x => Parse(x, et, root)).ToList();
                IList r = t.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++) if (t.IsArray) r[i] = items[i]; else r.Add(items[i]);
                return r;
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                Transform target = s == "." ? root.transform : root.transform.Find(s);
                if (target == null) throw new FormatException("no object at path '" + s + "'");
                if (t == typeof(GameObject)) return target.gameObject;
                return target.GetComponent(t) ?? throw new FormatException("no " + t.Name + " on '" + s + "'");
            }
            throw new FormatException("values of type " + t.Name + " are not supported");
        }
    }
}
