// The start: does the calling program's part and no more. It reads calls, one a line,
//   Class[.Property].Method arg ...      (an argument @file is read from that file)
//   name = Class.Method arg ...          (keeps the object that comes back as "name" for later calls)
// creates each named COM class once with its public constructor, invokes the method by reflection
// (through the COM interface where the class implements it explicitly) and prints what comes back:
// strings as they are, other objects as XML. Lines starting with # are comments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Serialization;

static class Program
{
    static readonly Dictionary<string, object> instances = new Dictionary<string, object>();
    static string baseDir = ".";

    static int Main(string[] args)
    {
        var script = args.Length > 0 ? args[0] : "-";
        if (script != "-") baseDir = Path.GetDirectoryName(Path.GetFullPath(script));
        var reader = script == "-" ? Console.In : new StreamReader(script);
        int failures = 0;
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try
            {
                var words = Split(line);
                if (words.Count > 2 && words[1] == "=") instances[words[0]] = Call(words.Skip(2).ToList());
                else Print(Call(words));
            }
            catch (Exception e)
            {
                failures++;
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("! " + inner.GetType().Name + ": " + inner.Message);
            }
        }
        return failures == 0 ? 0 : 1;
    }

    static object Call(List<string> words)
    {
        var path = words[0].Split('.');
        object target = Instance(path[0]);
        for (int i = 1; i < path.Length - 1; i++)
            target = Find(target.GetType(), path[i], new string[0], true).Invoke(target, null);
        var args = words.Skip(1).ToArray();
        var method = Find(target.GetType(), path[path.Length - 1], args, false);
        var ps = method.GetParameters();
        var values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
            values[i] = ps[i].IsOut ? null : Convert(args[i], ps[i].ParameterType);
        var result = method.Invoke(target, values);
        for (int i = 0; i < ps.Length; i++)
            if (ps[i].ParameterType.IsByRef) { Console.Write(ps[i].Name + " = "); Print(values[i]); }
        return result;
    }

    static object Instance(string name)
    {
        if (instances.TryGetValue(name, out var o)) return o;
        var types = AppDomain.CurrentDomain.GetAssemblies().Concat(LoadLibraries()).Distinct()
            .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
            .Where(t => t.IsClass && t.IsPublic && !t.IsAbstract && (t.Name == name || t.FullName == name)).ToList();
        if (types.Count != 1) throw new ArgumentException(types.Count == 0 ? "no COM class " + name : "ambiguous class " + name);
        return instances[name] = Activator.CreateInstance(types[0]);
    }

    static IEnumerable<Assembly> LoadLibraries()
    {
        var dir = AppDomain.CurrentDomain.BaseDirectory;
        foreach (var f in new[] { "ADUtilsWrapper", "Bravinex.eHealthPlatform.IK", "KazalnikiKakovostiLib", "IKLib" })
            if (File.Exists(Path.Combine(dir, f + ".dll"))) yield return Assembly.LoadFrom(Path.Combine(dir, f + ".dll"));
    }

    // A public method of the class, or one of a COM interface it implements (explicitly too). Of overloads
    // taking as many arguments, the one whose enum parameters each get a member's name comes first, then the
    // one with the most string parameters.
    static MethodInfo Find(Type type, string name, string[] args, bool getter)
    {
        if (getter) name = "get_" + name;
        var candidates = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Concat(type.GetInterfaces().SelectMany(i => i.GetMethods()))
            .Where(m => m.Name == name && m.GetParameters().Count(p => !p.IsOut) == args.Length).ToList();
        if (candidates.Count == 0) throw new MissingMethodException(type.Name, name + "/" + args.Length);
        return candidates.OrderByDescending(m => EnumFit(m, args))
            .ThenBy(m => m.GetParameters().Count(p => p.ParameterType != typeof(string) && !p.IsOut)).First();
    }

    // -1 when an argument for an enum parameter names no member of that enum, else the number of enum parameters.
    static int EnumFit(MethodInfo method, string[] args)
    {
        var ps = method.GetParameters().Where(p => !p.IsOut).ToArray();
        int fit = 0;
        for (int i = 0; i < ps.Length; i++)
        {
            if (!ps[i].ParameterType.IsEnum) continue;
            if (!Enum.GetNames(ps[i].ParameterType).Contains(args[i])) return -1;
            fit++;
        }
        return fit;
    }

    static object Convert(string text, Type type)
    {
        if (type.IsByRef) type = type.GetElementType();
        if (text == "null") return null;
        if (type == typeof(X509Certificate2) && text.StartsWith("@"))
        {
            // @file.pfx[:password] (~/ is the home directory): a certificate with its key; password "test" by default.
            var parts = text.Substring(1).Split(new[] { ':' }, 2);
            var file = parts[0].StartsWith("~/") ? Path.Combine(Environment.GetEnvironmentVariable("HOME"), parts[0].Substring(2)) : Path.Combine(baseDir, parts[0]);
            return new X509Certificate2(file, parts.Length > 1 ? parts[1] : "test");
        }
        if (text.StartsWith("@"))
        {
            // @~/file: from the home directory (e.g. the test certificates of stubs/setup-10-certs.sh).
            var file = text.StartsWith("@~/") ? Path.Combine(Environment.GetEnvironmentVariable("HOME"), text.Substring(3)) : Path.Combine(baseDir, text.Substring(1));
            if (type == typeof(byte[])) return File.ReadAllBytes(file);
            text = File.ReadAllText(file);
        }
        if (type == typeof(string) || type == typeof(object)) return text;
        if (type == typeof(byte[])) return System.Convert.FromBase64String(text);
        if (type.IsEnum) return Enum.Parse(type, text);
        var underlying = Nullable.GetUnderlyingType(type) ?? type;
        if (underlying.IsPrimitive || underlying == typeof(decimal) || underlying == typeof(DateTime))
            return System.Convert.ChangeType(text, underlying, System.Globalization.CultureInfo.InvariantCulture);
        var serializer = new XmlSerializer(type);
        using (var r = new StringReader(text)) return serializer.Deserialize(r);
    }

    static void Print(object value)
    {
        if (value == null) { Console.WriteLine("(null)"); return; }
        if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) { Console.WriteLine(value); return; }
        if (value is byte[] bytes) { Console.WriteLine(System.Convert.ToBase64String(bytes)); return; }
        try
        {
            var serializer = new XmlSerializer(value.GetType());
            var sb = new StringBuilder();
            using (var w = new StringWriter(sb)) serializer.Serialize(w, value);
            Console.WriteLine(sb);
        }
        catch (Exception)
        {
            // Not serializable as XML: its public properties, one a line.
            Console.WriteLine(value.GetType().Name);
            foreach (var p in value.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                Console.WriteLine("  " + p.Name + " = " + p.GetValue(value));
        }
    }

    // Words separated by blanks; "double quotes" keep blanks inside a word.
    static List<string> Split(string line)
    {
        var words = new List<string>();
        var sb = new StringBuilder();
        bool quoted = false, any = false;
        foreach (var c in line)
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(c) && !quoted) { if (any) words.Add(sb.ToString()); sb.Clear(); any = false; }
            else { sb.Append(c); any = true; }
        }
        if (any) words.Add(sb.ToString());
        return words;
    }
}
